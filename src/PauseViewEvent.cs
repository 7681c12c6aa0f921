/// <summary>
/// The names PauseView sends, for PauseViewPresenter to parse.
/// </summary>
public enum PauseViewEvent
{
    Resume,
    Menu,
    Restart,
    Mirrors,
    Sound,
    ControlChange,
    CameraChange
}
