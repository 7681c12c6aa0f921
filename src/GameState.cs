/// <summary>
/// The screen the game is on, kept in GameMgr.GameState.
/// </summary>
public enum GameState
{
    HOME,
    CARSSELECT,
    LEVEL,
    PLAY,
    PAUSE
}
