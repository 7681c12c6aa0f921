/*
 * Drives the car selection screen: it turns button clicks into CarsViewEvent messages for its
 * presenter, shows the chosen car model under CarPos, and fills in the price, stat texts, upgrade
 * costs and stat bars from a Car. OnBtnShowColor and OnBtnShowUp keep the colour panel imgColor
 * and the upgrade panel imgUp from being open together. btnColor and btnUp, the buttons that open
 * those panels, are hidden while a panel is open and while the car is locked. Only one car model
 * exists at a time, because ShowCar and HidePanel both destroy the previous one first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarsView : ViewMono<CarsViewPresenter> {

    /// <summary>
    /// Parent for the spawned car model; ActiveDown and DisActiveDown also show and hide it.
    /// </summary>
    [SerializeField]
    private Transform CarPos;
    [HideInInspector]
    public GameObject CurrCarObj;//链接生成的车体

    [SerializeField]
    private GameObject objLock;
    /// <summary>
    /// Write-only: true shows the lock overlay and hides the colour and upgrade entry buttons, and
    /// false does the reverse, so a locked car cannot be painted or upgraded from this screen.
    /// </summary>
    public bool Lock
    {
        set
        {
            objLock.SetActive(value);
            ButtonDict["btnColor"].gameObject.SetActive(!value);
            ButtonDict["btnUp"].gameObject.SetActive(!value);
        }
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))//判断HandButton（来自于母类）如果是true （委托为空）则直接返回
        {
            return true;
        }
        // Each case sends the event named after the button; names not listed are ignored but are
        // still reported as handled by the return below.
        switch (btn.name)
        {
            case "btnBack":
                OnSendMessage(CarsViewEvent.Back.ToString());
                break;
            case "btnNext":
                OnSendMessage(CarsViewEvent.Next.ToString());
                break;
            case "btnNextCar":
                OnSendMessage(CarsViewEvent.NextCar.ToString());
                break;
            case "btnPreCar":
                OnSendMessage(CarsViewEvent.PreCar.ToString());
                break;
            case "btnBuyCar":
                OnSendMessage(CarsViewEvent.BuyCar.ToString());
                break;
            case "btnGetFree":
                OnSendMessage(CarsViewEvent.FreeCoins.ToString());  // 发送免费金币事件
                break;
            // Closing the colour panel brings back the two entry buttons, then OnBtnShowColor
            // finds imgColor open and hides it.
            case "btnColorClose":
                ButtonDict["btnColor"].gameObject.SetActive(true);
                ButtonDict["btnUp"].gameObject.SetActive(true);
                OnSendMessage(CarsViewEvent.ColorClose.ToString());
                OnBtnShowColor();
                break;
            case "btnUpSpeed":
                OnSendMessage(CarsViewEvent.UpSpeed.ToString());
                break;
            case "btnUpBrake":
                OnSendMessage(CarsViewEvent.UpBrake.ToString());
                break;
            case "btnUpFuel":
                OnSendMessage(CarsViewEvent.UpFuel.ToString());
                break;
            case "btnUpAcc":
                OnSendMessage(CarsViewEvent.UpAcc.ToString());
                break;
            // The entry buttons are hidden before the panel opens; OnBtnShowColor then opens
            // imgColor and closes imgUp.
            case "btnColor":
                ButtonDict["btnColor"].gameObject.SetActive(false);
                ButtonDict["btnUp"].gameObject.SetActive(false);
                OnSendMessage(CarsViewEvent.ShowColor.ToString());
                OnBtnShowColor();
                break;
            case "btnUp":
                ButtonDict["btnColor"].gameObject.SetActive(false);
                ButtonDict["btnUp"].gameObject.SetActive(false);
                OnSendMessage(CarsViewEvent.ShowUp.ToString());
                OnBtnShowUp();
                break;
            case "btnRate":
                OnSendMessage(MenuViewEvent.Rate.ToString());
                break;
            case "btnShare":
                OnSendMessage(CarsViewEvent.Share.ToString());
                break;
            case "btnRank":
                OnSendMessage(CarsViewEvent.Rank.ToString());
                break;
            case "btnLevel":
                OnSendMessage(CarsViewEvent.Level.ToString());
                break;
            case "btnSet":
                OnSendMessage(CarsViewEvent.Set.ToString());
                break;
            case "btnMore":
                OnSendMessage(CarsViewEvent.MoreGame.ToString());
                break;
            case "btnGooglePlay":
                OnSendMessage(CarsViewEvent.GooglePlay.ToString());
                break;
            // Each swatch sends its own Image colour as the argument, so the colour chosen is
            // whatever tint that button has in the scene.
            case "btnColor1":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor1"].GetComponent<Image>().color);
                break;
            case "btnColor2":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor2"].GetComponent<Image>().color);
                break;
            case "btnColor3":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor3"].GetComponent<Image>().color);
                break;
            case "btnColor4":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor4"].GetComponent<Image>().color);
                break;
            case "btnColor5":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor5"].GetComponent<Image>().color);
                break;
            case "btnColor6":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor6"].GetComponent<Image>().color);
                break;
            case "btnColor7":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor7"].GetComponent<Image>().color);
                break;
            case "btnColor8":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor8"].GetComponent<Image>().color);
                break;
            case "btnColor9":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor9"].GetComponent<Image>().color);
                break;
            case "btnColor10":
                OnSendMessage(CarsViewEvent.ChangeColor.ToString(), ButtonDict["btnColor10"].GetComponent<Image>().color);
                break;
            case "btnApplyColor":
                OnSendMessage(CarsViewEvent.ApplyColor.ToString());
                break;
            case "btnGame":
                OnSendMessage(CarsViewEvent.Game.ToString());
                break;
        }
        return true;
    }

    public void UpdatePlayerCoin(int coin)
    {
        UpdateText("txtPlayerCoin", coin);
    }
    
    public void ShowCar(string carName) 
    {
        // Removing the old model first keeps at most one car under CarPos.
        DestroyCar();
        GameObject goHero = ResManager.Instance.LoadPrefab(carName) as GameObject; //从全局资源加载嵌入CarName的预设体
       CurrCarObj = GameObject.Instantiate<GameObject>(goHero);  //复制一份
        // Kinematic so that physics does not move the showroom model; the prefab must carry a
        // Rigidbody or this line throws.
        CurrCarObj.GetComponent<Rigidbody>().isKinematic = true;
        // With worldPositionStays false the model keeps its prefab local values, which the next
        // two lines then overwrite so it sits 0.1 above CarPos at unit scale.
        CurrCarObj.transform.SetParent(CarPos, false);
        CurrCarObj.transform.localPosition = new Vector3(0, 0.1f, 0);
        CurrCarObj.transform.localScale = Vector3.one;
    }
    public void ActiveDown()
    {
        // ActiveDown and DisActiveDown call SetActive only when the state actually changes.
        if (!CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(true);
        }
    }

    public void DisActiveDown()
    {
        if (CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(false);
        }
    }

    public void UpdateInfo(Car car) {
        UpdateText("txtCarCoin", car.price);
        UpdateText("txtMaxSpeed", car.MaxSpeed); //父类调用底层
        UpdateText("txtMaxFuel", car.Fuel);
        UpdateText("txtBrake", car.Brake);
        UpdateText("txtAcc", car.Acc);  //倍速  
        // An upgrade cost of 0 means that stat cannot be raised any further, so Max is shown
        // instead of a price; the three blocks below follow the same rule.
        if (car.NextSpeedCoins != 0)
        {
            TextDict["txtSpeedUpCoins"].text = car.NextSpeedCoins.ToString();
        }
        else {
            TextDict["txtSpeedUpCoins"].text = "Max";
        }

        if (car.NextBrakeCoins != 0) {
            TextDict["txtBrakeUpCoins"].text = car.NextBrakeCoins.ToString();
        }
        else
        {
            TextDict["txtBrakeUpCoins"].text = "Max";
        }

        if (car.NextFuelCoins != 0)
        {
            TextDict["txtFuelUpCoins"].text = car.NextFuelCoins.ToString();
        }
        else
        {
            TextDict["txtFuelUpCoins"].text = "Max";
        }

        if (car.NextAccCoins != 0)
        {
            TextDict["txtAccUpCoins"].text = car.NextAccCoins.ToString();
        }
        else
        {
            TextDict["txtAccUpCoins"].text = "Max";
        }

        // Each bar fills as the stat divided by its full-scale value: a float MaxSpeed of 150
        // gives 150 / 200 = 0.75, and Unity clamps fillAmount to 0..1.
        ImgDict["imgSpeed"].fillAmount = car.MaxSpeed / 200; //进度条 要为fload类型
        ImgDict["imgBrake"].fillAmount = car.Brake / 20;
        ImgDict["imgFuel"].fillAmount = car.Fuel / 10;
        ImgDict["imgAcc"].fillAmount = car.Acc / 10;

        // Both panels close whenever a car's info is shown, so switching cars starts with neither
        // panel open.
        ImgDict["imgUp"].gameObject.SetActive(false);
        ImgDict["imgColor"].gameObject.SetActive(false);

        // btnUp is shown here and Lock is set last, so for a locked car the setter hides btnUp and
        // btnColor again.
        ButtonDict["btnUp"].gameObject.SetActive(true);
        Lock = car.Locked;

    }

	public void DestroyCar()
    {
        if (null != CurrCarObj)
        {
            GameObject.Destroy(CurrCarObj);
            CurrCarObj = null;
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
    }

    public override void HidePanel()
    {
        // The model is destroyed before the base hides the panel, so reopening the screen needs a
        // new ShowCar call.
        DestroyCar();
        base.HidePanel();
    }

    /// <summary>
    /// Unlike OnBtnShowColor, these two toggles flip one panel without closing the other.
    /// </summary>
    public void ShowOrHideColor() {
        ImgDict["imgColor"].gameObject.SetActive(!ImgDict["imgColor"].gameObject.activeSelf);
    }

    public void ShowOrHideUp() {
        ImgDict["imgUp"].gameObject.SetActive(!ImgDict["imgUp"].gameObject.activeSelf);
    }

    /// <summary>
    /// Each of the four UpdateUp methods enables or disables clicks on one upgrade button and
    /// leaves that button visible.
    /// </summary>
    public void UpdateUpSpeed(bool b) {
        GetButton("btnUpSpeed").interactable = b;
    }

    public void UpdateUpFuel(bool b)
    {
        GetButton("btnUpFuel").interactable = b;
    }

    public void UpdateUpAcc(bool b)
    {
        GetButton("btnUpAcc").interactable = b;
    }

    public void UpdateUpBrake(bool b)
    {
        GetButton("btnUpBrake").interactable = b;
    }
    //地下升级栏
    void OnBtnShowUp() {
        // Opening the upgrade panel closes the colour panel; closing it leaves the colour panel as
        // it is.
        if (ImgDict["imgUp"].gameObject.activeSelf)
        {
            ImgDict["imgUp"].gameObject.SetActive(false);
        }
        else {
            ImgDict["imgUp"].gameObject.SetActive(true);
            ImgDict["imgColor"].gameObject.SetActive(false);
        }
    }

    void OnBtnShowColor() {
        // Mirror of OnBtnShowUp: opening the colour panel closes the upgrade panel.
        if (ImgDict["imgColor"].gameObject.activeSelf)
        {
            ImgDict["imgColor"].gameObject.SetActive(false);
        }
        else {
            ImgDict["imgColor"].gameObject.SetActive(true);
            ImgDict["imgUp"].gameObject.SetActive(false);
        }
    }
}
