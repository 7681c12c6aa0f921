/*
 * Keeps one add-time sign and, whenever it is inactive after 5 seconds, places it again at a
 * random lane from roadWay at this object's y and z.
 */
using UnityEngine;

/// <summary>
/// 挂载到SpawnTime 上
/// 用于生成 增加时间的牌子
/// </summary>
public class SpawnTime : MonoBehaviour {
    private float timer;
    [SerializeField]
    private GameObject AddTime;
    private float restartime = 5;
    [HideInInspector]
    public GameObject go;
    private float[] roadWay;

	void Start () {
        go = GameObject.Instantiate(AddTime);
        go.SetActive(false);
        roadWay = RoadSetting.Instance.roadWay;
    }
	
	void Update () {
        timer += Time.deltaTime;
        // timer is reset only on placement, so once 5 seconds have passed, a sign that gets hidden
        // elsewhere reappears on the next frame.
        if (timer > restartime && go.activeSelf == false)
        {
            go.SetActive(true);
            go.transform.position = new Vector3(roadWay[Random.Range(0, 4)], transform.position.y, transform.position.z);
            timer = 0;
        }
    }
}
