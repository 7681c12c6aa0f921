/*
 * Shows one level entry, with its number, name, stars and lock, from a Level, and reports clicks
 * on the background button through OnClickLevel with that level's index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UILevel : MonoBehaviour {

    [SerializeField]
    private Button btnBg;
    [SerializeField]
    private Image imgLock;
    [SerializeField]
    private Image[] imgStars;
    [SerializeField]
    private Text txtLevel;
    [SerializeField]
    private Text txtName;
    public Action<int> OnClickLevel;//创建一个带int参数无返回值 的委托
    public int Star
    {
        set
        {
            foreach (var v in imgStars)
            {
                v.gameObject.SetActive(false);
            }
            // All stars are hidden first. A value from 1 up to the image count then shows that
            // many, so 2 out of 3 shows the first two, and any other value leaves all of them
            // hidden.
            if (value > 0 && value <= imgStars.Length)
            {
                for (int i = 0; i < imgStars.Length; i++)
                {
                    imgStars[i].gameObject.SetActive(value > i);
                }
            }
        }
    }

    public bool Lock
    {
        set
        {
            imgLock.gameObject.SetActive(value);
        }
    }

    public string Name
    {
        set
        {
            txtName.text = value;
        }
    }

    public int Level
    {
        set
        {
            // Values of 0 or less keep the previous text.
            if (value > 0)
            {
                txtLevel.text = value.ToString();
            }
        }
    }

    public void UpdateInfo(Level lev)
    {
        Level = lev.Index;
        Name = lev.Name;
        Star = lev.Star;
        Lock = lev.Lock;

        // Replaces the listener of an earlier call, so a click fires OnClickLevel once.
        btnBg.onClick.RemoveAllListeners();
        // The listener reads lev.Index at click time and does nothing when OnClickLevel has no
        // subscriber.
        btnBg.onClick.AddListener(() => {
            if (OnClickLevel != null)
            {
                OnClickLevel(lev.Index); //调用委托
            }
        });
    }
}
