using UnityEngine;

/// <summary>
/// The run's cameras, one per CameraType in the enum's order; only the chosen one is on.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public static CameraManager cameraManager;

    public Camera[] cameras;

    void Awake()
    {
        cameraManager = this;
    }

    public void ActivateCam(CameraType type)
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].gameObject.SetActive(i == (int)type);
        }
    }
}
