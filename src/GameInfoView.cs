/*
 * Write-only properties push in-game values into the HUD texts and images each time they are set;
 * this class itself keeps none of them.
 */
using UnityEngine;
using System;

/// <summary>
/// 只是存储 属性值
/// 作用：该脚本作用为使其他的类作为属性 将值传入该类所带脚本中的
/// </summary>
public class GameInfoView : ViewMono<GameInfoViewPresenter> {

    public int Score
    {
        set
        {
            TextDict["txtScore"].text = value.ToString();
        }
    }
    public void ScoreTransform()
    {
        // Deactivating and then reactivating txtPassScore in the same call re-runs its OnEnable,
        // so anything it plays on enable starts again.
        TextDict["txtPassScore"].gameObject.SetActive(false);
        TextDict["txtPassScore"].gameObject.SetActive(true);
    }
    public float CurrentSpeed
    {
        set
        {
            // The cast truncates, so 87.9 shows as 87.
            UpdateText("txtCurrentSpeed", (int)value);
        }
    }
    public float Distance
    {
        set
        {
            // Rounded to one decimal, so 12.34 shows as 12.3.
            TextDict["txtDistance"].text = Math.Round(value, 1) + string.Empty;
        }
    }
    public int Gear
    {
        set
        {
            // Gear is zero-based, so 0 shows as 1.
            UpdateText("txtCurrentGear", value + 1);
        }
    }
    public float HighSpeedOnce
    {
        set
        {
            UpdateText("txtHighSpeed", Math.Round(value, 1));
        }
    }

    public void ShowOrHideHighSpeed(bool b)
    {
        // SetActive is called only when the image's state differs from b.
        if (b)
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf == false)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(true);
            }
        }
        else
        {
            if (ImgDict["imgHighSpeed"].gameObject.activeSelf)
            {
                ImgDict["imgHighSpeed"].gameObject.SetActive(false);
            }
        }
    }
}
