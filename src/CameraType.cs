/// <summary>
/// The run's cameras, one each in CameraManager, in this order.
/// </summary>
public enum CameraType
{
    Left,
    Right,
    Center,
    Back,
    Forward
}
