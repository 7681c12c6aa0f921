/*
 * Runs map selection. Maps are addressed by their index in MapManager.mapList, which matches the
 * view's slots. Selecting a map or buying an unlock updates currentMap, and Play loads the scene
 * named after that map. Unlike most other presenters, it plays no click sound.
 */
using System;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (MapViewEvent) Enum.Parse(typeof(MapViewEvent), vv);

        switch (viewEvent)
        {
            case MapViewEvent.Play:
                // The scene name is "Play" followed by the map's Id. For example, Id 2 loads
                // "Play2".
                SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.Id);
                GameManager.LoadGame();
                break;
            case MapViewEvent.Back:
                HidePanel();
                SingleMono<CarsViewPresenter>.Instance.ShowPanel();
                break;
            case MapViewEvent.Selected:
                // The index payload must be a boxed int, or the cast throws. The same applies to
                // Locked.
                SelectedMap((int)o);
                break;
            case MapViewEvent.Locked:
                UnLockedMap((int)o);
                break;
            case MapViewEvent.Free:
                GameManager.GetFreeCoint();
                break;
        }
    }

    #endregion

    private void UnLockedMap(int i)
    {
        // The unlock depends on GetCoins returning true for that map's price. When it does, the
        // map also becomes the current map.
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            ViewComponent.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            UpdateCoins();
        }
        else
        {
            SingleMono<TipViewPresenter>.Instance.UpdateTipMessage( "NOT Enough Coins");
        }
    }

    private void SelectedMap(int i)
    {
        // A locked map leaves the selection and the background as they are.
        if (MapManager.Instance.mapList[i].Locked)
        {
        }
        else
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            ViewComponent.SetMapBgPos(i);
        }
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.UpdatePlayCoins(PlayerManager.Instance.player.coins);
        // Each map slot's lock image and price label is redrawn from mapList by index.
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            ViewComponent.UpdateImgLocked(i, MapManager.Instance.mapList[i].Locked);
            ViewComponent.UpdateTextPrice(i, MapManager.Instance.mapList[i].Price);
        }
    }

    public void UpdateCoins()
    {
        ViewComponent.UpdatePlayCoins(PlayerManager.Instance.player.coins);
    }
}
