/// <summary>
/// Tip panel: shows a short message and hides it again after a short while.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    private const float showTime = 1.5f;

    public void UpdateTipMessage(string message)
    {
        ShowPanel();
        ViewComponent.UpdateTipMess(message);
        // A new tip gets the whole time again.
        CancelInvoke("HidePanel");
        Invoke("HidePanel", showTime);
    }
}
