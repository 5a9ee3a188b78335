/*
 * Sets up the level on Start: it becomes the static Instance, zeroes two effect keys in
 * PlayerPrefs, spawns the helicopter prefab picked by a stored index at InstanPosition, and turns
 * on each rope mode whose inspector flag is set. In heavy-load mode it shows a removed/total wood
 * counter, which WoodRemove advances until UIGameController is told the level is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManger : MonoBehaviour
{
    public static GameManger Instance;
    public GameObject[] Helicpters;
    public bool isRop;
    public bool isWaterRop;
    public bool IsHeavyLoadRopeOn;
    public Transform InstanPosition;
    public int TotalWoodtoRemove;
    public Text TextTotalWoodtoRemove;
    int NoOfWoodRemoved;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        PlayerPrefs.SetInt("WaterEffect", 0);
        PlayerPrefs.SetInt("FireEffect", 0);
        // GetInt gives 0 for a missing key, so the first prefab spawns by default; an index past
        // the array end throws here.
        int ActiveHeliIndex = PlayerPrefs.GetInt("AtiveHeliIndex");
        GameObject Heli = Instantiate(Helicpters[ActiveHeliIndex], InstanPosition.position, InstanPosition.rotation);
        if(isRop)
        {
            Heli.GetComponent<HelicopterController>().IsRopOn = true;
        }
        if(isWaterRop)
        {
            Heli.GetComponent<HelicopterController>().IsWaterRopOn = true;
        }
        if(IsHeavyLoadRopeOn)
        {
            Heli.GetComponent<HelicopterController>().IsHeavyLoadRopOn = true;
            TextTotalWoodtoRemove.text = NoOfWoodRemoved.ToString() + "/" + TotalWoodtoRemove.ToString();
        }
    }

  IEnumerator GetRope()
    {
        yield return new WaitForSeconds(2f);
    }
    public void TakedownHeavyload()
    {
        if(!HelicopterController.Instance.IsOnGround)
        {
            HelicopterController.Instance.IsHeavyLoadRopOn = true;
        }
 
    }
    public void WoodRemove()
    {
        NoOfWoodRemoved += 1;
        TextTotalWoodtoRemove.text = NoOfWoodRemoved.ToString() + "/" + TotalWoodtoRemove.ToString();
        // Completes only on exact equality, so with a total of 3 the third call sets
        // LevelComplete.
        if(NoOfWoodRemoved == TotalWoodtoRemove)
        {
            UIGameController.Instance.LevelComplete = true;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
