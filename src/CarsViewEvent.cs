/// <summary>
/// The names CarsView sends, MenuViewEvent.Rate's among them, for CarsViewPresenter to parse.
/// </summary>
public enum CarsViewEvent
{
    Back,
    Next,
    NextCar,
    PreCar,
    BuyCar,
    FreeCoins,
    ColorClose,
    UpSpeed,
    UpBrake,
    UpFuel,
    UpAcc,
    ShowColor,
    ShowUp,
    Rate,
    Share,
    Rank,
    Level,
    Set,
    MoreGame,
    GooglePlay,
    ChangeColor,
    ApplyColor,
    Game
}
