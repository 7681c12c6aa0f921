/*
 * Runs the car-select screen: it shows the current car, previews and buys paint colours, unlocks
 * cars and buys stat upgrades. The view sends button names to Execute, which parses them into
 * CarsViewEvent and either changes the shared CarManager/PlayerManager state or opens another
 * presenter's panel. ShowCar must run before any colour call, because it is the only place
 * lineCarControl is refreshed from the car object the view is showing. Colour edits go through
 * currentColor as a preview, and only ApplyColor writes them into the car.
 */
using System;
using UnityEngine;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    /// <summary>
    /// Set by ShowCar from the car object the view currently shows. ChangeColor, ShowCarColor and
    /// SetViewPresenter use its body material, so it must be assigned before any of them run.
    /// </summary>
    public LineCarControl lineCarControl;

    #region Base

    public override void ShowPanel()
    {
        base.ShowPanel();
        // The game state is set before the car is drawn, so the rest of the game sees CARSSELECT
        // from the moment the panel is open.
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
    }

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        // Enum.Parse throws if the string is not a CarsViewEvent name, so an unknown button name
        // stops here and no click sound plays.
        var viewEvent = (CarsViewEvent)Enum.Parse(typeof(CarsViewEvent), vv);
        switch (viewEvent)
        {
            case CarsViewEvent.Back:
                HidePanel();
                SingleMono<MenuViewPresenter>.Instance.ShowPanel();
                break;
            case CarsViewEvent.Next:
                // A locked car cannot go on to map selection. The player gets a tip message
                // instead, and this panel stays open in both cases.
                if ( !CarManager.Instance.currentCar.Locked)
                {
                   SingleMono<MapViewPresenter>.Instance.ShowPanel(); 
                }
                else
                {
                    SingleMono<ShareViewPresenter>.Instance.ShowTipMessage("UNLOCKED");
                }
                
                break;
            case CarsViewEvent.PreCar:
                ShowPreCar();
                break;
            case CarsViewEvent.NextCar:
                ShowNextCar();
                break;
            case CarsViewEvent.BuyCar:
                BuyCar();
                break;

            case CarsViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            // ShowColor does nothing here, but it still reaches the click sound below.
            case CarsViewEvent.ShowColor:
                break;
            // Closing the colour picker and ShowUp both call ShowCarColor, which repaints the
            // stored car colour and drops any colour that was previewed but not applied.
            case CarsViewEvent.ColorClose:
                ShowCarColor();
                break;
            case CarsViewEvent.ShowUp:
                ShowCarColor();
                break;
            case CarsViewEvent.ChangeColor:
                // The payload must be a boxed Color, or the cast throws. Only the material and
                // currentColor change here; currentCar.color stays the same until ApplyColor
                // succeeds.
                var c = (Color)o;
                lineCarControl.bodyMaterial.SetColor("_DiffuseColor", c);
                CarManager.Instance.currentColor = c;

                break;
            case CarsViewEvent.ApplyColor:
                ApplyColor();
                break;
            case CarsViewEvent.UpSpeed:
                UpSpeed();
                break;
            case CarsViewEvent.UpBrake:
                UpBrake();
                break;
            case CarsViewEvent.UpFuel:
                UpFuel();
                break;
            case CarsViewEvent.UpAcc:
                UpAcc();
                break;
            case CarsViewEvent.Rate:
                GameManager.RateGame();
                break;
            case CarsViewEvent.Share:
                GameManager.ShareOther();
                break;
            case CarsViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.player.Score, 1);
                break;
            case CarsViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.player.Score);
                break;

            case CarsViewEvent.Set:
                SingleMono<SetViewPresenter>.Instance.ShowSeting();
                break;
            case CarsViewEvent.MoreGame:
                SingleMono<ShareViewPresenter>.Instance.ShowPanelAndMore();
                break;
            case CarsViewEvent.GooglePlay:
                SingleMono<MenuViewPresenter>.Instance.GooglePlayShow();
                break;
            case CarsViewEvent.Game:
                GameManager.OpenDownload("com.example.shootergame");
                break;
        }

        // Every event that parses plays the click, including the ones that do nothing.
        SoundManager.Instance.PlayAudio("click");
    }

    #endregion

    public void ShowCurrCar()
    {
        // currentColor is reset to the car's saved colour so that a preview left from an earlier
        // visit cannot be applied by mistake.
        ShowCar(CarManager.Instance.currentCar.name     , CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    private void ShowNextCar()
    {
        // C# evaluates arguments left to right, so GetNextCar runs before currentCar is read for
        // the info panel. The same holds for ShowPreCar.
        ShowCar(CarManager.Instance.GetNextCar().name     , CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    private void ShowPreCar()
    {
        ShowCar(CarManager.Instance.GetPreCar().name     , CarManager.Instance.currentCar);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    private void ShowCar(string carName, Car carInfo)
    {
        // The view builds or switches the car object first. CurrCarObj is read only after that, so
        // lineCarControl points at the car that was just shown.
        ViewComponent.ShowCar(carName);
        lineCarControl = ViewComponent.CurrCarObj.GetComponent<LineCarControl>();
        // The car's audio source and back camera are turned off, so the car on display stays
        // silent and the showroom camera is used.
        lineCarControl.lineCarAudio.source.enabled = false;
        ShowCarColor();
        ViewComponent.UpdateInfo(carInfo);
        lineCarControl.backCamera.gameObject.SetActive(false);
    }

    public void ShowCarColor()
    {
        // Repaints the body with the car's stored colour and syncs currentColor to it. This
        // reverts any preview made by ChangeColor or by the settings colour picker.
        lineCarControl.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
        CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
    }

    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
    }

    private void UpdateCurrLock()
    {
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }

    private void BuyCar()
    {
        // The price is checked and subtracted here directly. Example: with 1500 coins and a price
        // of 1200, the car unlocks and 300 coins remain. With exactly 1000 coins and a price of
        // 1000, the check is not "less than", so the purchase succeeds and leaves 0.
        if (PlayerManager.Instance.player.coins < CarManager.Instance.currentCar.price)
        {
            ShowTipMessage("NOT Enough Coins");
            return;
        }

        // The lock flag is cleared before the view and coins are updated, so UpdateCurrLock reads
        // the new unlocked state.
        CarManager.Instance.currentCar.Locked = false;

        UpdateCurrLock();
        PlayerManager.Instance.player.coins -= CarManager.Instance.currentCar.price;

        UpdateCoin();
        ShowTipMessage("Unlock Success");
    }

    private void ShowUp()
    {
    }

    public void UpSpeed()
    {
        // Level 3 is treated as the top. At that level no coin check is made and nothing changes.
        if (CarManager.Instance.currentCar.SpeedLevel == 3)
        {
            ShowTipMessage("Highest Level");
            return;
        }

        // The upgrade depends only on GetCoins(1000) returning true. The coin label is then
        // redrawn from player.coins. UpBrake, UpFuel and UpAcc follow the same pattern for their
        // own stat.
        if (PlayerManager.Instance.GetCoins(1000))
        {
            CarManager.Instance.currentCar.SpeedLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
            ShowTipMessage("Upgrade Success");
        }
        else
        {
            ShowTipMessage("NOT Enough Coins");
        }
    }

    public void UpBrake()
    {
        if (CarManager.Instance.currentCar.BrakeLevel == 3)
        {
            ShowTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(1000))
        {
            CarManager.Instance.currentCar.BrakeLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
            ShowTipMessage("Upgrade Success");
        }
        else
        {
            ShowTipMessage("NOT Enough Coins");
        }
    }

    public void UpFuel()
    {
        if (CarManager.Instance.currentCar.FuelLevel == 3)
        {
            ShowTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(1000))
        {
            CarManager.Instance.currentCar.FuelLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
            ShowTipMessage("Upgrade Success");
        }
        else
        {
            ShowTipMessage("NOT Enough Coins");
        }
    }

    public void UpAcc()
    {
        if (CarManager.Instance.currentCar.AccLevel == 3)
        {
            ShowTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(1000))
        {
            CarManager.Instance.currentCar.AccLevel++;

            ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
            ShowTipMessage("Upgrade Success");
        }
        else
        {
            ShowTipMessage("NOT Enough Coins");
        }
    }

    /// <summary>
    /// Each upgrade button is enabled unless its stat is at level 3. Example: AccLevel 3 and
    /// SpeedLevel 1 give a disabled acceleration button and an enabled speed button.
    /// </summary>
    private void UpdateBtnUpgrade()
    {
        if (CarManager.Instance.currentCar.AccLevel == 3)
        {
            ViewComponent.UpdateUpAcc(false);
        }
        else
        {
            ViewComponent.UpdateUpAcc(true);
        }

        if (CarManager.Instance.currentCar.FuelLevel == 3)
        {
            ViewComponent.UpdateUpFuel(false);
        }
        else
        {
            ViewComponent.UpdateUpFuel(true);
        }

        if (CarManager.Instance.currentCar.BrakeLevel == 3)
        {
            ViewComponent.UpdateUpBrake(false);
        }
        else
        {
            ViewComponent.UpdateUpBrake(true);
        }

        if (CarManager.Instance.currentCar.SpeedLevel == 3)
        {
            ViewComponent.UpdateUpSpeed(false);
        }
        else
        {
            ViewComponent.UpdateUpSpeed(true);
        }
    }

    public void ApplyColor()
    {
        // Applying a colour depends on GetCoins(500). On failure the preview stays on the
        // material, but currentCar.color does not change.
        if (PlayerManager.Instance.GetCoins(500))
        {
            // The colour is saved under the car's name, so each car keeps its own paint.
            PreviewLabs.PlayerPrefs.SetColor(CarManager.Instance.currentCar.name, CarManager.Instance.currentColor);
            UpdateCoin();
            CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
            ShowTipMessage("Success");
        }
        else
        {
            ShowTipMessage("NOT Enough Coins");
        }
    }
}
