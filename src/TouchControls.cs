/*
 * Holds the player's lift and rotate input as static values of -1, 0 or 1, written by UI pointer
 * handlers and readable by any script without a reference; Start clears both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchControls : MonoBehaviour
{
    public static int HeliLift = 0;
    public static int RotateHeli =0;
    // Start is called before the first frame update
    void Start()
    {
        TouchControls.HeliLift = 0;
        TouchControls.RotateHeli = 0;
    }
    public void playerLiftPointerDown()
    {
        TouchControls.HeliLift = 1;
    }
    public void playerLiftPointerUp()
    {
        TouchControls.HeliLift = 0;
    }
    public void playerLandPointerDown()
    {
        TouchControls.HeliLift = -1;
    }

    public void playerRightUIPointerUp()
    {
        TouchControls.HeliLift = 0;
    }

    public void PlayerRotateLeft()
    {
        // Left rotation is stored as 1 and right as -1.
        TouchControls.RotateHeli = 1;
    }
    public void PlayerReleaseRoate()
    {
        TouchControls.RotateHeli = 0;
    }
    public void PlayerRotateRight()
    {
        TouchControls.RotateHeli = -1;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
