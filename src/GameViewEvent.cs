/// <summary>
/// The names GameView sends, for GameViewPresenter to parse.
/// </summary>
public enum GameViewEvent
{
    Left,
    Right,
    Full,
    Brake,
    Throttle,
    Horn,
    ChangeCamera,
    NextCam,
    Pause,
    ToggleReversing
}
