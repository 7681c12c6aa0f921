/*
 * Moves the garage camera between two anchors. It is reparented under one container, glides to
 * that container's origin and rotation, and switches itself off on arrival.
 */
using UnityEngine;

public class GarageCamera : MonoBehaviour
{
    public static GarageCamera Instance;
    public Transform CameraConiner1;
    public Transform CameraConiner2;

    private void Awake()
    {

        Instance = this;
        transform.parent = CameraConiner2;
        
    }

    private void Update()
    {
        // Compares world positions but eases local ones. The 2 × deltaTime rate slows near the
        // end, and once the camera is within 0.02, Update is disabled.
        if (Vector3.Distance(transform.position, transform.parent.position) > 0.02f)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, Time.deltaTime * 2);
            transform.rotation = Quaternion.Lerp(transform.rotation, transform.parent.rotation, Time.deltaTime * 2);
        }
        else
        {
            enabled = false;
        }
    }
    /// <summary>
    /// 切换跟随父对象
    /// </summary>
    public void SetParent()
    {
        // Toggles between the two containers and re-enables Update. With any other parent, nothing
        // happens.
        if (transform.parent == CameraConiner2)
        {
            transform.parent = CameraConiner1;
            enabled = true;
        }
        else if (transform.parent == CameraConiner1)
        {
            transform.parent = CameraConiner2;
            enabled = true;
        }
    }
}
