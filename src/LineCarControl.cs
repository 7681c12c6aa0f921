using UnityEngine;

/// <summary>
/// The player's car, on every "CarOK" prefab. It drives only as the run's car, after the countdown and
/// before a crash, by the throttle, brake and steering that InputSystem hands it each frame. Speeds are
/// in km/h and the car moves along z in metres.
/// </summary>
public class LineCarControl : MonoBehaviour
{
    public float MaxSpeed;
    public float Brake;
    public float Acc;
    public float Fuel;
    public float CurrentSpeed;
    public int m_GearNum;
    public bool useFull;
    public bool wheelControl;
    public float bodyRotationX;
    public float bodyRotationY;
    public float bodyRotationZ;
    public Transform Body;
    public Camera backCamera;
    public Transform cameraFollow1;
    public Transform cameraFollow2;
    public Transform cameraContnier;
    public GameObject flame;
    public GameObject rearLight;
    public AudioSource fullAudioSource;
    public LineCarAudio lineCarAudio;
    public Material bodyMaterial;
    /// <summary>
    /// Sideways metres per second at full steering.
    /// </summary>
    public float steerSpeed = 10;

    private float steer;
    private float throttle;
    private bool braking;

    /// <summary>
    /// steer -1 (left) to 1 (right); throttle 1 forward, -1 reverse, 0 off.
    /// </summary>
    public void Move(float steer, float throttle, bool braking)
    {
        this.steer = steer;
        this.throttle = throttle;
        this.braking = braking;
    }

    void Update()
    {
        if (GameMgr.Instance.lineCarControl != this || !GameMgr.Instance.start || GameMgr.Instance.over)
        {
            return;
        }
        // A boost held until its fuel is gone ends here; the button's release then takes nothing more back.
        if (useFull && Fuel <= 0)
        {
            useFull = false;
            MaxSpeed -= 20;
            flame.SetActive(false);
            fullAudioSource.Stop();
        }
        // Throttle pulls toward the top speed (a fifth of it in reverse) at Acc × 10 km/h a second,
        // the brake toward 0 at Brake × 10; otherwise the speed falls by 5 km/h a second.
        float target = 0;
        float rate = 5;
        if (braking)
        {
            rate = Brake * 10;
        }
        else if (throttle != 0)
        {
            target = throttle > 0 ? MaxSpeed : -MaxSpeed / 5;
            if (throttle * (target - CurrentSpeed) > 0)
            {
                rate = Acc * 10;
            }
        }
        CurrentSpeed = Mathf.MoveTowards(CurrentSpeed, target, rate * Time.deltaTime);
        m_GearNum = (int)Mathf.Min(Mathf.Abs(CurrentSpeed) / 40, 4);

        Vector3 pos = transform.position;
        pos.z += CurrentSpeed / 3.6f * Time.deltaTime;
        if (CurrentSpeed != 0)
        {
            // Stays between the outer lanes; roadWay runs from the left lane to the right one.
            float[] lanes = RoadSetting.Instance.roadWay;
            pos.x = Mathf.Clamp(pos.x + steer * steerSpeed * Time.deltaTime, lanes[0], lanes[lanes.Length - 1]);
        }
        transform.position = pos;
        Body.localEulerAngles = new Vector3(-bodyRotationX * Mathf.Abs(steer), bodyRotationY * steer, -bodyRotationZ * steer);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Hitting traffic ends the run once.
        if (collision.gameObject.tag == "AI" && GameMgr.Instance.lineCarControl == this && !GameMgr.Instance.over)
        {
            GameMgr.Instance.over = true;
            CurrentSpeed = 0;
            GameMgr.Instance.CarCollision();
        }
    }
}
