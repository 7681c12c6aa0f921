/// <summary>
/// The names ShareView sends, for ShareViewPresenter to parse.
/// </summary>
public enum ShareViewEvent
{
    Left,
    Right,
    Close,
    Yes,
    No
}
