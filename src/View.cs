/*
 * Base for every screen here. On Awake it attaches the presenter type as a component, indexes the
 * child Buttons, Texts and Images under ViewObject by name prefix, and routes each button click to
 * the overridable HandButton. Subclasses read the dictionaries by name and send events upward
 * through OnSendMessage, and HandButton reports whether a listener is attached. ShowPanel and
 * HidePanel toggle ViewObject.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class View
{

}

/// <summary>
/// 继承MonoBehavior的扩展类,所有的View类继承此类
/// </summary>
public class ViewMono<Mediator> : MonoBehaviour where Mediator : MonoBehaviour
{
    //接受传来的信息
    public ViewDelegate OnSendMessage;

    //分装好的Button
    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    //分装好的Text
    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    //分装好的Image
    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    //初始化的游戏物体
    [SerializeField]
    protected GameObject ViewObject;
    //Awake
    protected virtual void Awake()
    {
        // When the object is active, AddComponent runs the presenter's Awake at once, before the
        // dictionaries below are filled.
        this.gameObject.AddComponent<Mediator>();
        this.InitButton();
        this.InitText();
        this.InitImg();
        this.InitPanel();
    }
    //初始化面板
    protected virtual void InitPanel()
    {
    }
    //初始化按钮
    protected virtual void InitButton()
    {
        // Passing true includes inactive children, so buttons inside hidden popups are indexed
        // too. Only names starting with btn count.
        Button[] btns = this.ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach(Button btn in btns)
        {
            if(btn.name.StartsWith("btn"))
            {

                if(ButtonDict.ContainsKey(btn.name))
                {
                    // Duplicate names are logged; the last button of that name is kept under it.
                    Debug.LogError(" Button has key : " + btn.name);
                }
                // Each listener captures its own button. A duplicate-named button still gets a
                // listener, and because HandButton switches on the name, both copies reach the
                // same case.
                Button item = btn;
                btn.onClick.AddListener(()=>
                {
                    this.HandButton(item.gameObject);
                });
                ButtonDict[btn.name] = item;
            }
        }
    }
    //得到Button
    protected virtual Button GetButton(string key)
    {
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        // Returns null for an unknown key rather than throwing, unlike the direct dictionary
        // indexing used in subclasses.
        return null;
    }
    //初始化Text
    protected virtual void InitText()
    {
        Text[] texts = this.ViewObject.transform.GetComponentsInChildren<Text>(true);
        foreach(Text text in texts)
        {
            if(text.name.StartsWith("txt"))
            {
                if(TextDict.ContainsKey(text.name))
                {
                    Debug.LogError(" TextDict has key : " + text.name);
                }
                TextDict[text.name] = text;
            }
        }
    }

    //初始化Image
     protected virtual void InitImg() 
     {
        Image[] images = this.ViewObject.transform.GetComponentsInChildren<Image>(true);
        foreach(Image image in images)
        {
            if(image.name.StartsWith("img"))
            {
                if(ImgDict.ContainsKey(image.name))
                {
                    Debug.LogError(" ImgDict has key : " + image.name);
                }
                this.ImgDict[image.name] = image;
            }
        }
     }

     //更新Text文本
    protected virtual void UpdateText(string key,object val)
    {
        if (TextDict.ContainsKey(key))
        {
            // Unknown keys are skipped; a null val would throw on ToString.
            this.TextDict[key].text = val.ToString();
        }
    }

    /// <summary>
    /// 处理按钮事件
    /// </summary>
    protected virtual bool HandButton(GameObject btn)
    {
        // The result is inverted: false means a listener is set and the subclass goes on to its
        // switch, while true means nobody is listening and subclasses return early.
        if (OnSendMessage != null)
        {
            return false;
        }
        return true;
    }
    //设置Button可交互性
    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }
    //隐藏or展示Button
    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }
    //隐藏or展示Image
    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }
    }

    //展示Panel
    public virtual void ShowPanel()
    {
        // Only ViewObject's active state changes, and the check skips a redundant SetActive.
        if (!this.ViewObject.activeSelf) this.ViewObject.SetActive(true);
    }

    //隐藏Panel
    public virtual void HidePanel()
    {
        if (this.ViewObject.activeSelf) this.ViewObject.SetActive(false);
    }

    //得到Image
     protected virtual Image GetImage(string key)
    {
        if (ImgDict.ContainsKey(key))
        {
            return ImgDict[key];
        }
        return null;
    }
    //接受信息回调
    public delegate void ViewDelegate(string v, object o = null);

}
