/// <summary>
/// The names FailView sends, for FailViewPresenter to parse.
/// </summary>
public enum FailViewEvent
{
    Menu,
    Restart
}
