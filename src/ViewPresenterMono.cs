using UnityEngine;

/// <summary>
/// Base for a panel presenter: it sits on the same GameObject as its view, handles the view's messages
/// and shows and hides the view's panel. The panel twin of ObjPresenterMono.
/// </summary>
public class ViewPresenterMono<Mediator, View> : SingleMono<Mediator> where View : ViewMono<Mediator> where Mediator : MonoBehaviour
{
    protected View ViewComponent;

    protected virtual void Start()
    {
        // The view must be on this same GameObject; ViewMono.Awake adds this presenter to it.
        ViewComponent = GetComponent<View>();
        InitPanel();
    }

    protected virtual void InitPanel()
    {
        // Every string the view sends lands in Execute; subclasses override Execute to act on it.
        ViewComponent.OnSendMessage += Execute;
    }

    protected virtual void Execute(string vv, object o)
    {
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }

    public void ShowTipMessage(string message)
    {
        SingleMono<TipViewPresenter>.Instance.UpdateTipMessage(message);
    }
}
