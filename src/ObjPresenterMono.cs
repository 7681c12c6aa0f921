/*
 * Base for object presenters. Start fetches the View component on the same GameObject and
 * subscribes Execute to its OnSendMessage, so ViewComponent is null until Start has run, and
 * ShowObj or HideObj called earlier would throw.
 */
using UnityEngine;

public class ObjPresenterMono<Mediator, View> : SingleMono<Mediator> where View : ObjMono<Mediator> where Mediator : MonoBehaviour
{
    protected View ViewComponent;

    protected virtual void Start()
    {
        ViewComponent = GetComponent<View>();
        InitObj();
    }

    protected virtual void Execute(string vv,object o)
    {
    }

    protected virtual void InitObj()
    {
        ViewComponent.OnSendMessage += Execute;
    }

    protected virtual void CleartObj()
    {
        
    }

    public virtual void ShowObj()
    {
        ViewComponent.ShowObj();
    }

    public virtual void HideObj()
    {
        ViewComponent.HideObj();
    }
    
}
