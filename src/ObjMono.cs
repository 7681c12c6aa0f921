/*
 * Base behaviour for UI objects. In Awake it remembers its own GameObject, attaches a Mediator
 * component of the given type and calls InitObj for subclass setup. Once InitButton runs, clicks
 * on child buttons whose names start with btn are routed to HandButton, which returns true when
 * OnSendMessage has no listener.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 脚本继承该类 使其可以自动匹配自身所带的脚本 
/// 用于初始化  对界面里的子物体做操作
/// 等等
/// </summary>
public class ObjMono<Mediator> : MonoBehaviour where Mediator : MonoBehaviour {

    public delegate void ViewDelegate(string v, object o = null);
    public ViewDelegate OnSendMessage;

    //在Obj中 主要 工作是 让系统物体的变量进来
    [HideInInspector]
    protected GameObject ViewObject;
	// Use this for initialization
    protected virtual void Awake()
    {
        ViewObject = gameObject;
        // AddComponent adds a new Mediator every time it runs, even when one is already attached.
        gameObject.AddComponent<Mediator>();  //哪个对象挂载了 ObjMono  就通过此行代码 让挂载了ObjMono脚本（泛型    Mediator（类似于
        InitObj();
    }
    protected virtual void InitObj()
    {

    }
    protected virtual void InitButton()
    {
        // Awake does not call InitButton, so a subclass has to. GetComponentsInChildren without
        // includeInactive skips buttons on objects that are inactive at that moment.
        Button[] btns = ViewObject.transform.GetComponentsInChildren<Button>();
        foreach (var v in btns)
        {
            if (v.name.StartsWith("btn"))
            {
                // vv gives each listener its own copy of the loop variable.
                Button vv = v;
                v.onClick.AddListener(() =>
                {
                    HandButton(vv.gameObject);
                });
            }
        }
    }
    protected virtual bool HandButton(GameObject btn)
    {
        if (OnSendMessage == null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public virtual void ShowObj()
    {
        if (!ViewObject.activeSelf) {
            ViewObject.SetActive(true);
        } 
    }
    public virtual void HideObj()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }
}
