/*
 * Builds a list of level entries from a prefab, keeps them indexed by position, and forwards level
 * clicks and its own button presses to the presenter through OnSendMessage as LevelViewEvent
 * names. InitLevel always clears the previous entries first, and HidePanel clears them too, so
 * entries exist only while the panel is shown with data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelView : ViewMono<LevelViewPresenter>
{
  
    [SerializeField]
    private Transform LevelParent;

    /// <summary>
    /// Entries are keyed by their index in the list given to InitLevel, so keys run from 0 to
    /// Count-1. ClearLevel must empty it before a refill because Add throws on a repeated key.
    /// </summary>
    private readonly Dictionary<int, UILevel> AllUILevel = new Dictionary<int, UILevel>();

    public void UpdatePlayerCoin(int coin)
    {
        this.UpdateText("txtPlayerCoin", coin);
    }

    public void InitLevel(List<Level> list)
    {
        ClearLevel();

        // Level 预设
        GameObject oLevel = Resources.Load<GameObject>("Level");

        for (int i = 0; i < list.Count; i++)
        {
            var g = GameObject.Instantiate(oLevel);
            UILevel ui = g.GetComponent<UILevel>();
            ui.UpdateInfo(list[i]);
            ui.OnClickLevel = this.OnClickLevel;
            this.AllUILevel.Add(i, ui);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the new parent.
            g.transform.SetParent(this.LevelParent, false);
        }
    }
    public override void HidePanel()
    {
        base.HidePanel();
        this.ClearLevel();
    }
   
    public void ClearLevel()
    {
        foreach (KeyValuePair<int, UILevel> v in AllUILevel)
        {
            // The callback is unhooked before the destroy, so a click arriving before the object
            // is gone no longer reaches this view.
            v.Value.OnClickLevel = null;
            GameObject.DestroyObject(v.Value.gameObject);
        }
        AllUILevel.Clear();
    }

    private void OnClickLevel(int level)
    {
        if (OnSendMessage != null)
        {
            OnSendMessage(LevelViewEvent.Level.ToString(), level);
        }
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;

        switch (btn.name)
        {
            case "btnPre":
                OnSendMessage(LevelViewEvent.Pre.ToString());
                break;
            case "btnNext":
                OnSendMessage(LevelViewEvent.Next.ToString());
                break;
            case "btnBack":
                OnSendMessage(LevelViewEvent.Back.ToString());
                break;

            case "btnPlay":
                OnSendMessage(LevelViewEvent.Play.ToString());
                break;

            case "btnRate":
                OnSendMessage(LevelViewEvent.Rate.ToString());
                break;
            case "btnShare":
                OnSendMessage(LevelViewEvent.Share.ToString());
                break;
        }
        return true;
    }
}
