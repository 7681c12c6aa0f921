/*
 * Game-over screen that forwards its buttons as OverViewEvent names and fills in the run's results
 * along with derived coin bonuses. One second after being shown, it reveals the crash image and
 * freezes game time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OverView : ViewMono<OverViewPresenter>
{
	protected override bool HandButton(GameObject btn)
	{
		if (base.HandButton(btn))  return true;
		switch (btn.name)
		{
        case "btnCancel":
            OnSendMessage(OverViewEvent.Cancel.ToString());
            break;
        case "btnFree":
            OnSendMessage(OverViewEvent.Free.ToString());
            break;
        case "btnRank":
			OnSendMessage(OverViewEvent.Rank.ToString());
			break;
        case "btnMenu":
            OnSendMessage(OverViewEvent.Menu.ToString());
            break;
		case "btnRestart":
			OnSendMessage(OverViewEvent.Restart.ToString());
			break;
        case "btnLevel":
            // The btnLevel button reports Achievement, not a level event.
            OnSendMessage(OverViewEvent.Achievement.ToString());
            break;
        case "btnRate":
            OnSendMessage(OverViewEvent.Rate.ToString());
            break;
        case "btnShare":
            OnSendMessage(OverViewEvent.Share.ToString());
            break;
		}
		return true;
	}

    public void btnCancelActive()
    {
        // Swaps the crash image for the summary image.
        this.ImgDict["imgCrashed"].gameObject.SetActive(false);
        this.ImgDict["imgOver"].gameObject.SetActive(true);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // Invoke counts scaled time, so the game keeps running for this second before Show sets
        // timeScale to 0.
        this.Invoke("Show", 1f);

    }

    void Show()
    {
        this.ImgDict["imgCrashed"].gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    public void UpdateOverInfo(Sprite sp, int score, int coins, int hightScore, float dis, float miss, float highSpeed)
    {
        this.ImgDict["imgCar"].sprite = sp;
        this.TextDict["txtScore"].text = score + string.Empty;
        this.TextDict["txtCoins"].text = coins + string.Empty;
        this.TextDict["txtHightScore"].text = hightScore + string.Empty;
        this.TextDict["txtDistance"].text = Math.Round(dis, 1) + string.Empty;
        // The cast applies before the multiply: a dis of 3.7 truncates to 3 and shows 30.
        this.TextDict["txtDistanceCoins"].text = (int)dis * 10 + string.Empty;
        this.TextDict["txtMiss"].text = miss + string.Empty;
        this.TextDict["txtHighSpeed"].text = Math.Round(highSpeed, 1) + string.Empty;
        // miss stays a float, so 2 misses show 50. highSpeed on the next line truncates first:
        // 12.9 becomes 12 and shows 120.
        this.TextDict["txtMissCoins"].text = miss * 25 + string.Empty;
        this.TextDict["txtHighSpeedCoins"].text = (int)highSpeed * 10 + string.Empty;
    }

}
