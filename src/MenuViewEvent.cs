/// <summary>
/// The names MenuView sends, for MenuViewPresenter to parse.
/// </summary>
public enum MenuViewEvent
{
    MoreGame,
    Play,
    Cars,
    Exit,
    Rate,
    Share,
    FreeCoins,
    Rank,
    Level,
    Set,
    Game1
}
