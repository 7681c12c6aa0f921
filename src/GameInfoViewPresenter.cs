/// <summary>
/// Passes in-game HUD values (score, current speed, gear, distance, the high-speed bonus and its
/// visibility) straight to the view. UpdateScore also starts the view's score animation, but only
/// when isMove is true.
/// </summary>
public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{
    public void ShowOrHideHighSpeed(bool b)
    {
        ViewComponent.ShowOrHideHighSpeed(b);
    }

    public void UpdateHighSpeed(float f)
    {
        ViewComponent.HighSpeedOnce = f;
    }

    public void UpdateScore(int score, bool isMove)
    {
        ViewComponent.Score = score;
        if (isMove)
        {
            ViewComponent.ScoreTransform();
        }
    }

    public void UpdateCurrentSpeed(float speed)
    {
        ViewComponent.CurrentSpeed = speed;
    }

    public void UpdateGear(int gear)
    {
        ViewComponent.Gear = gear;
    }

    public void UpdateDistance(float dis)
    {
        ViewComponent.Distance = dis;
    }
}
