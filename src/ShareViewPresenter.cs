/*
 * Runs the share and exit panel. The plain ShowPanel keeps its yes/no quit prompt, used when
 * leaving from the menu, while ShowPanelAndMore hides that prompt to leave only the two download
 * links and close. Execute sends each button to a download page, to hiding the panel, or to
 * quitting the application.
 */
using System;
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    public void ShowPanelAndMore()
    {
        ShowPanel();
        // The panel is shown first and the prompt hidden afterwards, so what ShowPanel displays
        // does not bring the prompt back.
        ViewComponent.HideYesNo();
    }

    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (ShareViewEvent) Enum.Parse(typeof(ShareViewEvent), vv);

        switch (viewEvent)
        {
            case ShareViewEvent.Left:
                GameManager.OpenDownload("com.example.shootergame");
                break;
            case ShareViewEvent.Right:
                GameManager.OpenDownload("com.example.chasegame");

                break;
            case ShareViewEvent.Close:
                HidePanel();
                break;
            case ShareViewEvent.Yes:

                QuitGame();

                break;
            case ShareViewEvent.No:
                HidePanel();
                break;
            default:
                // Any other event throws here, before the click sound plays.
                throw new ArgumentOutOfRangeException();
        }
        SoundManager.Instance.PlayAudio("click");
    }
    

    #endregion

    private void QuitGame()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
}
