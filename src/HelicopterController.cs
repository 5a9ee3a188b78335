using UnityEngine;

/// <summary>
/// The player's helicopter, on the root of each helicopter prefab. TouchControls lift, land and
/// turn it, VirtualJoystick moves it along its heading, and the level scripts set its flags.
/// </summary>
public class HelicopterController : MonoBehaviour
{
    public static HelicopterController Instance;
    public float EngineForce;
    public float ForwardForce;
    public float MaxEngineForce = 100f;
    public float EngineAcceleration = 20f;
    public float LiftSpeed = 5f;
    public float MoveSpeed = 10f;
    public float TurnSpeed = 60f;
    public bool IsOnGround = true;
    public bool IsRopOn;
    public bool IsWaterRopOn;
    public bool IsHeavyLoadRopOn;
    public GameObject Rop;
    public GameObject WaterRop;
    public GameObject HeavyLoadRop;
    public bool IsHeliLanded;
    public bool IsHeliDestroyed;
    Rigidbody HeliBody;
    bool IsLadderDown;

    void Awake()
    {
        Instance = this;
        HeliBody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // A destroyed helicopter, or one holding still for the ladder, does not answer the controls.
        if (IsHeliDestroyed || IsLadderDown)
        {
            ForwardForce = 0;
            HeliBody.velocity = Vector3.zero;
            return;
        }
        // Lift (1) raises EngineForce and climbs, land (-1) lowers it and descends, 0 holds the height.
        EngineForce = Mathf.Clamp(EngineForce + TouchControls.HeliLift * EngineAcceleration * Time.deltaTime, 0, MaxEngineForce);
        // Left is 1; a positive angle about up turns to the right.
        transform.Rotate(0, -TouchControls.RotateHeli * TurnSpeed * Time.deltaTime, 0);
        // The joystick's z drives forward along the heading and its x sideways.
        Vector3 input = VirtualJoystick.InputDirection;
        ForwardForce = input.z * MoveSpeed;
        HeliBody.velocity = transform.rotation * new Vector3(input.x * MoveSpeed, 0, ForwardForce) + Vector3.up * (TouchControls.HeliLift * LiftSpeed);
    }

    void Update()
    {
        Rop.SetActive(IsRopOn);
        WaterRop.SetActive(IsWaterRopOn);
        HeavyLoadRop.SetActive(IsHeavyLoadRopOn);
        UIGameController.Instance.EngineForceView.text = Mathf.RoundToInt(EngineForce).ToString();
        UIGameController.Instance.HeliForwardSpeed.text = Mathf.RoundToInt(ForwardForce).ToString();
        if (IsHeliLanded)
        {
            UIGameController.Instance.LevelComplete = true;
        }
        if (IsHeliDestroyed)
        {
            UIGameController.Instance.GameOver = true;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        IsOnGround = true;
    }

    void OnCollisionExit(Collision col)
    {
        IsOnGround = false;
    }

    public void LadderDown()
    {
        IsLadderDown = true;
    }

    public void LadderUp()
    {
        IsLadderDown = false;
    }
}
