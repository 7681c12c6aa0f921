/// <summary>
/// The names MapView sends, for MapViewPresenter to parse.
/// </summary>
public enum MapViewEvent
{
    Selected,
    Play,
    Back,
    Locked,
    Free
}
