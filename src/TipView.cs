/*
 * Shows a message string in the tip panel's txtMessage text.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class TipView : ViewMono<TipViewPresenter>
{
    public void UpdateTipMess(string message)
    {
        UpdateText("txtMessage", message);
    }


}
