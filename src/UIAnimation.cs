using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI tweens: each sets the start value at once, then tweens to the end value after the delay.
/// </summary>
public class UIAnimation : Single<UIAnimation>
{
    public void TransfromPosition(RectTransform rect, Vector3 from, Vector3 to, float duration, float delay)
    {
        rect.position = from;
        rect.DOMove(to, duration).SetDelay(delay);
    }

    public void TransfromColor(Image image, Color from, Color to, float duration, float delay)
    {
        image.color = from;
        image.DOColor(to, duration).SetDelay(delay);
    }
}
