/*
 * Runs one fire-fighting spot. When the Player enters the trigger, a button appears whose
 * WaterDrop call releases water, and the drop drains the shared PickWater.WaterFillAmount. With
 * multiRescue off, emptying a tank that was full switches on LevelCollider. With it on,
 * LevelCollider appears on the third drop, counted in the RescueCount preference that Start resets
 * to zero. The fire object is hidden two seconds after each drop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RescueFire : MonoBehaviour
{
    [SerializeField]
    bool IsWaterDrop;
    public GameObject RescueFireButton;
    public GameObject Water, LevelCollider, Fire , MessageFillWater;
    public bool multiRescue;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("RescueCount", 0);
        RescueFireButton.SetActive(false);
        LevelCollider.SetActive(false);
        StartCoroutine(GetWater());
    }
    IEnumerator GetWater()
    {
        // Waits half a second before the lookup, so the object tagged DropWater must exist by
        // then.
        yield return new WaitForSeconds(0.5f);
        Water = GameObject.FindGameObjectWithTag("DropWater");
    }

    // Update is called once per frame
    void Update()
    {
        // PickWater sets WaterFull once the tank reaches half, so this branch needs a tank filled
        // at least once; it runs every frame while the amount stays at or below zero.
        if(PickWater.WaterFillAmount <= 0 && PickWater.WaterFull && !multiRescue)
        {
            Water.transform.GetChild(0).gameObject.SetActive(false);
            IsWaterDrop = false;
            LevelCollider.SetActive(true);
        }
        if (PickWater.WaterFillAmount <= 0 && PickWater.WaterFull && multiRescue)
        {
            Water.transform.GetChild(0).gameObject.SetActive(false);
            IsWaterDrop = false;
        }

        if (IsWaterDrop)
        {
            // Drains 0.02 per frame, so a tank at 0.5 empties in about 25 frames, and the amount
            // can end slightly below zero.
            PickWater.WaterFillAmount -= 0.02f;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        
        if(col.gameObject.tag == "Player")
        {
            RescueFireButton.SetActive(true);
        }

    }
    private void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            RescueFireButton.SetActive(false);
        }
    }

    public void WaterDrop()
    {

        // An empty tank only shows the fill-water message for two seconds and drops nothing.
        if (PickWater.WaterFillAmount <= 0)
        {
           
            MessageFillWater.SetActive(true);
            StartCoroutine(MessageHide());
        }
        

        else {


            Water.SetActive(true);
            Water.transform.GetChild(0).gameObject.SetActive(true);
            
            IsWaterDrop = true;
            if (multiRescue)
            {
                int Rescue = PlayerPrefs.GetInt("RescueCount", 0);
                Rescue++;
                PlayerPrefs.SetInt("RescueCount", Rescue);
                // Counts every press made with water left, so three presses at the same fire also
                // reach 3.
                if(Rescue == 3)
                {
                    LevelCollider.SetActive(true);
                }
            }
        
        
            StartCoroutine(DestroyFire());
            
        }
        
    }

    IEnumerator MessageHide()
    {
        yield return new WaitForSeconds(2f);
        MessageFillWater.SetActive(false);
    }

    IEnumerator DestroyFire()
    {
        yield return new WaitForSeconds(2f);
        Fire.SetActive(false);
    }
}
