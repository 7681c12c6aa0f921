using UnityEngine;

/// <summary>
/// The run's controls: keeps the pedals and steering buttons pressed and hands throttle, brake and
/// steering to the car each frame. Steering is the device's sideways tilt unless the car uses
/// wheelControl (buttons or wheel), which steer with left and right.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;

    public LineCarControl lineCarControl;
    public bool left;
    public bool right;
    /// <summary>
    /// The control buttons of each type: 0 tilt, 1 buttons, 2 wheel.
    /// </summary>
    public GameObject[] controllers;
    /// <summary>
    /// The steering buttons, shown with every type but tilt.
    /// </summary>
    public GameObject steering;

    private bool accel;
    private bool brake;
    private bool reversing;

    void Awake()
    {
        inputSystem = this;
    }

    public void Accel(bool b)
    {
        accel = b;
    }

    public void Brake(bool b)
    {
        brake = b;
        GameMgr.Instance.SetCarRearLight(b);
    }

    public void ToggleReversing()
    {
        reversing = !reversing;
    }

    public void SwitchController(int type)
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].SetActive(i == type);
        }
        steering.SetActive(type != 0);
    }

    void Update()
    {
        if (lineCarControl == null)
        {
            return;
        }
        float steer = lineCarControl.wheelControl ? (right ? 1 : 0) - (left ? 1 : 0) : Mathf.Clamp(Input.acceleration.x, -1, 1);
        lineCarControl.Move(steer, accel ? (reversing ? -1 : 1) : 0, brake);
    }
}
