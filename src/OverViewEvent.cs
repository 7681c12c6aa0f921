/// <summary>
/// The names OverView sends, for OverViewPresenter to parse.
/// </summary>
public enum OverViewEvent
{
    Cancel,
    Free,
    Rank,
    Menu,
    Restart,
    Achievement,
    Rate,
    Share
}
