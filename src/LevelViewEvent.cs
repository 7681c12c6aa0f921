/// <summary>
/// The names LevelView sends, for LevelViewPresenter to parse.
/// </summary>
public enum LevelViewEvent
{
    Pre,
    Next,
    Back,
    Play,
    Rate,
    Share,
    Level
}
