/// <summary>
/// The names SetView sends, for SetViewPresenter to parse.
/// </summary>
public enum SetViewEvent
{
    Sound,
    Mirrors,
    Transmission,
    SetClose,
    ControlChange,
    CameraChange,
    Color,
    ColorClose
}
