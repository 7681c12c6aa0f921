/*
 * Map-selection screen that turns its button names into MapViewEvent messages, sending map index 0
 * or 1 for selection and lock buttons. It also exposes setters the presenter calls to move the
 * selection highlight, show coins, toggle lock buttons and show prices.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapView : ViewMono<MapViewPresenter>
{
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))  return true;
        switch (btn.name)
        {
            case "btnMap0":
                OnSendMessage(MapViewEvent.Selected.ToString(), 0);
                break;
            case "btnMap1":
                OnSendMessage(MapViewEvent.Selected.ToString(), 1);
                break;
            case "btnPlay":
                OnSendMessage(MapViewEvent.Play.ToString());
                break;
            case "btnBack":
                OnSendMessage(MapViewEvent.Back.ToString());
                break;
            case "btnLocked0":
                OnSendMessage(MapViewEvent.Locked.ToString(),0);
                break;
            case "btnLocked1":
                OnSendMessage(MapViewEvent.Locked.ToString(),1);
                break;
            case "btnGetFree":
                OnSendMessage(MapViewEvent.Free.ToString());
                break;
        }
        return true;
    }

    public void SetMapBgPos(int i)
    {
        // Moves the highlight image onto btnMap{i}. i must match a button name such as btnMap0 or
        // btnMap1, or the dictionary lookup throws.
        this.ImgDict["imgMapbg"].rectTransform.position = this.ButtonDict["btnMap" + i].GetComponent<RectTransform>().position;
    }

    public void UpdatePlayCoins(int coins)
    {
        this.TextDict["txtPlayerCoin"].text = coins.ToString();
    }

    public void UpdateImgLocked(int id,bool b)
    {
        // The lock overlay is a button, so hiding it also stops it from sending Locked.
        this.ButtonDict["btnLocked" + id].gameObject.SetActive(b);
    }

    public void UpdateTextPrice(int id,int price)
    {
        this.TextDict["txtMapPrice" + id].text = price.ToString();
    }




}
