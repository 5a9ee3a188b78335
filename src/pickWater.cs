/*
 * Fills the shared water tank while this object is inside a trigger tagged Water; other scripts
 * read and drain the static WaterFillAmount and WaterFull. The gauge image is found half a second
 * after Start and from then on mirrors WaterFillAmount each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PickWater : MonoBehaviour
{
    bool IsInWater;
    public static float WaterFillAmount;
    public static bool WaterFull;
    public Image FillWaterAmountImage;
    
     void Start()
    {
        StartCoroutine(GetFillAmount());
    }
    IEnumerator GetFillAmount()
    {
        yield return new WaitForSeconds(0.5f);
        FillWaterAmountImage = GameObject.FindGameObjectWithTag("FillAmount").GetComponent<Image>();
        FillWaterAmountImage.fillAmount = 0;
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Water")
        {
            IsInWater = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Water")
        {
            IsInWater = false;
        }
    }

    private void Update()
    {
        // Filling and the WaterFull check both wait for the gauge, so nothing happens during the
        // first half second.
        if(FillWaterAmountImage != null)
        {
            FillWaterAmountImage.fillAmount = WaterFillAmount;
            // WaterFull is only set here and never cleared, so once the gauge reaches 0.5 it stays
            // true.
            if (FillWaterAmountImage.fillAmount >= 0.5f)
            {
                WaterFull = true;
            }

            if (IsInWater)
            {
                // Adds 0.01 per frame with no cap, so 50 frames in water reach the half mark; the
                // gauge's fillAmount is clamped to 0..1 by the Image, but the static value is not.
                WaterFillAmount += 0.01f;
            }
        }
        
        
    }
}
