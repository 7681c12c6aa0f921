/*
 * Level-complete screen with write-only properties that put the best and used times into their
 * text fields. Its buttons are forwarded as SuccessViewEvent names.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessView : ViewMono<SuccessViewPresenter>
{
    public int BestTime
    {
        set
        {
            // Does nothing if no txtBestTime text exists under ViewObject.
            this.UpdateText("txtBestTime", value);
        }
    }

    public int UseTime
    {
        set
        {
            this.UpdateText("txtUseTime", value);
        }
    }

	protected override bool HandButton(GameObject btn)
	{
		if (base.HandButton(btn))  return true;
		switch (btn.name)
		{
			case "btnNext":
				OnSendMessage(SuccessViewEvent.Next.ToString());
				break;
			case "btnMenu":
				OnSendMessage(SuccessViewEvent.Menu.ToString());
				break;
			case "btnRestart":
				OnSendMessage(SuccessViewEvent.Restart.ToString());
				break;
		}
		return true;
	}
}
