/*
 * Turns a camera rig by mouse drag, with coasting. Horizontal drag spins this transform about Y
 * and vertical drag tilts son about X, and both ease off after release. The tilt is clamped to
 * [min, max] degrees, and CameraConiner1 is pulled in along local z as the yaw turns sideways.
 */
using UnityEngine;

public class CarmeraContainerRotate : MonoBehaviour
{

    public Transform son;
    public Transform CameraConiner1;
    public float changeZ;
    public float maxZ;

    [Range(5, 20)]
    public float min;
    [Range(60, 80)]
    public float max;

    [Range(0, 1)]
    public float f;
    /// <summary>
    /// The speeds only grow with drag size. Direction is kept separately in rotateY and rotateX, so
    /// a zero drag on an axis keeps that axis's last direction.
    /// </summary>
    float spinSpeed;
    float tiltSpeed;
    float dragX;
    float dragY;
    Vector3 nowPos;
    Vector3 lastPos;
    Vector3 rotateY;
    Vector3 rotateX;
    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            nowPos = Input.mousePosition;
            // Zero marks the first frame of a press, so no jump is measured from where the
            // previous press ended.
            if (lastPos != Vector3.zero)
            {
                dragX = nowPos.x - lastPos.x;
                dragY = nowPos.y - lastPos.y;
                if (dragX > 0)
                {
                    rotateY = Vector3.up;
                }
                if (dragX < 0)
                {
                    rotateY = -Vector3.up;
                }
                if (dragY > 0)
                {
                    rotateX = -Vector3.right;
                }
                if (dragY < 0)
                {
                    rotateX = Vector3.right;
                }

                spinSpeed += Mathf.Abs(dragX * 0.3f);
                tiltSpeed += Mathf.Abs(dragY * 0.1f);
            }

            lastPos = Input.mousePosition;

        }
        if (Input.GetMouseButtonUp(0))
        {
            lastPos = Vector3.zero;
        }
        // Both speeds decay by 1% per frame, so the rig coasts to a stop after release.
        spinSpeed *= 0.99f;
        tiltSpeed *= 0.99f;
        transform.Rotate(rotateY * Time.deltaTime * spinSpeed);
        son.Rotate(rotateX * Time.deltaTime * tiltSpeed);

        Vector3 v = son.transform.localEulerAngles;
        Vector3 v2;
        if (son.transform.localEulerAngles.x < min)
        {
            v.x = min;
        }
        if (son.transform.localEulerAngles.x > max)
        {
            v.x = max;
        }
        son.transform.localEulerAngles=v;
        v2.x= v2.y = 0;
        // E.g. with maxZ 10, changeZ 4 and f 0.5, z is -10 at yaw 0 and -10 + 2 = -8 at yaw 90.
        v2.z = -maxZ +Mathf.Abs (changeZ* f * Mathf.Sin(transform.eulerAngles.y*Mathf.Deg2Rad));
        CameraConiner1.localPosition = v2;
    }

    /// <summary>
    /// Wraps the angle by one turn when it is beyond ±360, then clamps it. E.g. 370 with range 0–60
    /// becomes 10.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
