/*
 * Holds two maps, with map 0 as the current one. Each Map keeps its locked flag in
 * PreviewLabs.PlayerPrefs under STR_MAPLOCKED plus its id, defaulting to locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManager
{
	public static MapManager Instance;
	/// <summary>
	/// 记录当前所在图
	/// </summary>
	public Map currentMap;

	public List<Map> mapList = new List<Map>();

	public MapManager()
	{
		Instance = this;
        Map map = new Map(0);
        // Map 0 is unlocked at every start, while map 1 keeps its saved state.
        map.Locked = false;
        mapList.Add(map);
 		map = new Map(1);
        mapList.Add(map);
        currentMap = mapList[0];
	}
}
public class Map
{
	public const string STR_MAPLOCKED = "STR_MAPLOCKED";
    private int id;
	/// <summary>
	/// 个关卡消耗时间
	/// </summary>
	public float time;
	/// <summary>
	/// 使用时间
	/// </summary>
	public float useTime;
	/// <summary>
	/// 个關卡可獲得金幣數量
	/// </summary>
	public int awardCoins;

	public int num;

    int price;
    bool locked;

	public string name;


	public Map(int id)
    {
        this.id = id;
        locked = PreviewLabs.PlayerPrefs.GetBool(STR_MAPLOCKED + id, true);
        // Every map gets the same fixed price of 20000.
        price = 20000;
    }
	
    public bool Locked
    {
        get { return locked; }
        set
        {
            locked = value;
            // No Flush is called here, unlike Car.Locked.
            PreviewLabs.PlayerPrefs.SetBool(STR_MAPLOCKED + Id, value);            
        }
    }

    public int Price
    {
        get { return price; }        
    }

    public int Id
    {
        get { return id; }
    }
}
