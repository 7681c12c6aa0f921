/*
 * Turns touch input on the driving screen into GameViewEvent messages. Every button in ButtonDict
 * gets press and release handlers, so held controls such as steering, throttle, brake, horn and
 * fire send one message with true on press and another with false on release. HandButton maps the
 * camera, pause and reversing buttons instead. The presenter refreshes the HUD through
 * SetCamState, SetMissonNumber and UpdateImgFull.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 从ui界面上获取所有带按钮的物体
/// </summary>
public class GameView : ViewMono<GameViewPresenter>
{
    // 射击条
    Image imgFull;

    /// <summary>
    /// 初始化面板 为按钮添加按下与释放事件
    /// </summary>
    protected override void InitPanel()
    {
        base.InitPanel();
        // The listener is added to every button, including those BTN does not list, which fall to
        // its default case.
        foreach (var v in ButtonDict.Values)
        {
            EventTriggerListener eve = v.gameObject.AddComponent<EventTriggerListener>();
            eve.onDown = OnDown;
            eve.onUp = OnUp;
        }
        // Cached once here, so UpdateImgFull does no lookup on each call.
        imgFull = GetImage("imgFull");    
    }

    //按钮事件初始化
    void BTN(GameObject go, bool b)
    {
        // b is true on press and false on release; the W, G and A variants of throttle and brake
        // send identical messages.
        switch (go.name)
        {
            case "btnSteerLeft":
                // Unlike HandButton, each case checks for a listener itself, because this path
                // does not go through the base check.
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Left.ToString(), b);
                }
                break;

            case "btnSteerRight":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Right.ToString(), b);
                }
                break;
            //射击
            case "btnFull":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Full.ToString(), b);
                }
                break;
            case "btnBrakeW":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Brake.ToString(), b);
                }
                break;
            case "btnThrottleW":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Throttle.ToString(), b);
                }
                break;

            case "btnBrakeG":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Brake.ToString(), b);
                }
                break;
            case "btnThrottleG":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Throttle.ToString(), b);
                }
                break;

            case "btnThrottleA":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Throttle.ToString(), b);
                }
                break;
            case "btnBrakeA":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Brake.ToString(), b);
                }
                break;
            //喇叭
            case "btnHorn":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.Horn.ToString(), b);
                }
                break;

            //跟随摄像机
            case "btnCamera":
                if (OnSendMessage != null)
                {
                    OnSendMessage(GameViewEvent.ChangeCamera.ToString(), b);
                }
                break;

            default: break;
        }
    }


    /// <summary>
    /// 释放触发
    /// </summary>
    /// <param name="go"></param>
    void OnUp(GameObject go)
    {
        // Release and press share BTN; only the flag differs.
        BTN(go, false);
    }

    /// <summary>
    /// 按下触发
    /// </summary>
    /// <param name="go"></param>
    void OnDown(GameObject go)
    {
        BTN(go, true);
    }

    /// <summary>
    /// 设置摄像机状态
    /// </summary>
    public void SetCamState(CameraType camId)
    {
        // Passes true only for the image that matches camId and false for the other four.
        SetImageState("imgNextCamLeft", camId == CameraType.Left);
        SetImageState("imgNextCamRight", camId == CameraType.Right);
        SetImageState("imgNextCamCenter", camId == CameraType.Center);
        SetImageState("imgNextCamBack", camId == CameraType.Back);
        SetImageState("imgNextCamForward", camId == CameraType.Forward);
    }

    //更新ui界面上的任务
    public void SetMissonNumber(int num)
    {
        // A num of 3 shows as MISSION 3.
        UpdateText("txtMisson", string.Format("MISSION {0}", num));
    }


    /// <summary>
    /// 射击条
    /// </summary>
    public void UpdateImgFull(float f)
    {
        // Input is on a 0..10 scale: 5 fills half the bar, and 10 or more fills it completely
        // because fillAmount is clamped to 0..1.
        imgFull.fillAmount = f * 0.1f;
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))//委托为空时直接返回
        {
            return true;
        }//来自UI界面的场景按钮
        // Every camera button sends NextCam with its own CameraType as the argument; unlisted
        // names are ignored but reported as handled.
        switch (btn.name)
        {
            case "btnNextCamLeft":
                OnSendMessage(GameViewEvent.NextCam.ToString(), CameraType.Left);
                break;
            case "btnNextCamRight":
                OnSendMessage(GameViewEvent.NextCam.ToString(), CameraType.Right);
                break;
            case "btnNextCamCenter":
                OnSendMessage(GameViewEvent.NextCam.ToString(), CameraType.Center);
                break;
            case "btnNextCamBack":
                OnSendMessage(GameViewEvent.NextCam.ToString(), CameraType.Back);
                break;
            case "btnNextCamForward":
                OnSendMessage(GameViewEvent.NextCam.ToString(), CameraType.Forward);
                break;
            case "btnPause":
                OnSendMessage(GameViewEvent.Pause.ToString());
                break;
            //倒车设置
            case "btnToggleReversing":
                OnSendMessage(GameViewEvent.ToggleReversing.ToString());
                break;
            default: break;
        }
        return true;
    }
}
