/// <summary>
/// The names SuccessView sends, for SuccessViewPresenter to parse.
/// </summary>
public enum SuccessViewEvent
{
    Next,
    Menu,
    Restart
}
