/*
 * Recycles a fixed set of road pieces. Each SetNextRoad call moves the piece at currentRoad by
 * distance along z and then advances the index cyclically, so the pieces leapfrog one another.
 */
using UnityEngine;

/// <summary>
/// 将整个游戏场景的道路放入数组中 挂载到RoadParent中
/// 当player进入一个道路碰撞时 触发一个ColliderBox
/// 调用该函数 使道路延长并且切回原始点
/// 并且可以通过设置孩子数量 来设置场景的道路分配
/// </summary>
public class RoadSetting : MonoBehaviour {
    public static RoadSetting Instance;
    public GameObject[] roads; 
    public float[] roadWay;
    private float temp;

    private int currentRoad = -1;
    public float distance; //最近两个道路的距离
    private GameObject map1;
    private GameObject map2;
    private Vector3 v;
    public bool b;
    void Awake()
    {
        Instance = this;
        v = Vector3.zero;
    }

    public void SetNextRoad() {
        // The first call only moves the index from -1 to 0 and moves no road.
        if (currentRoad == -1)
        {
            currentRoad++;
            return;
        }
        // With more than four pieces, all of them are shown except the one about to move and the
        // one before it, wrapping to the last piece when currentRoad is 0.
        if (roads.Length > 4) {
            for (int i = 0; i < roads.Length; i++)
            {
                roads[i].gameObject.SetActive(true);
            }
            roads[currentRoad].gameObject.SetActive(false);
            if (currentRoad - 1 < 0)
            {
                roads[roads.Length - 1].gameObject.SetActive(false);
            }
            else {
                roads[currentRoad - 1].gameObject.SetActive(false);
            }
        }   
        //在道路设置中 可以通过设置不同的b 来决定道路移动的方向
        if (b)
        {
            // v keeps x and y at zero, so the moved piece also returns to local x and y of 0; a
            // piece at z 0 with distance 300 and b false goes to z 300.
            v.z = roads[currentRoad].transform.localPosition.z - distance;
        }
        else {
            v.z = roads[currentRoad].transform.localPosition.z + distance;
        }
        roads[currentRoad].transform.localPosition = v; //设置当前道路的位置       
        currentRoad++;
       
        if (currentRoad > roads.Length-1) //得到下一个道路的位置
        {
            currentRoad = 0;
        } 
    }
}
