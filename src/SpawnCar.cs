/*
 * Periodically takes a random AI car from the pool and places it at this spawner. It does so only
 * while no AI car is inside its trigger and fewer than 15 are active.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂载到 CarGameObject上物体
/// 用于 生成车辆
/// </summary>
public class SpawnCar : MonoBehaviour {

    private float timer;
    private float restime;
    private bool can = true;
    private int[] carAINumbers = { 0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19};
    private List<GameObject> aiList = new List<GameObject>();
	void Start () {
        // The first spawn comes after 2 to 6 seconds; later ones come after 10 to 15 seconds, or
        // after 1 to 2 seconds once the trigger clears.
        restime = Random.Range(2f, 6f);
    }
	
	void Update () {
        timer += Time.deltaTime;        
        if (timer > restime && can) {
            //判断敌方车辆个数
            if (PoolManager.Instance.carAIactive.Count < 15)
            {
                // The int overload of Random.Range excludes its upper bound, so an index from 0 to
                // 19 is picked.
                GameObject go = PoolManager.Instance.GetObject("CarAI" + carAINumbers[Random.Range(0, carAINumbers.Length)], true);
                go.transform.position = transform.position;
                go.transform.rotation = transform.rotation;
                go.SendMessage("BeforeGetObject", SendMessageOptions.DontRequireReceiver);
            }                   
            // The timer resets even when the cap blocked the spawn.
            timer = 0;
            restime = Random.Range(10f, 15f);
        }
	}

    void OnTriggerEnter(Collider col) {
        if (col.tag == "AI") {
            can = false;
            aiList.Add(col.gameObject);
        }
    }

    //当碰撞退出的时候 判断是否已经消除这个物体带碰撞器
    void OnTriggerExit(Collider col) {
        if (col.tag == "AI") {
            aiList.Remove(col.gameObject);
            // Spawning resumes only when the last AI car has left.
            if (aiList.Count == 0) {
                can = true;
                timer = 0;
                restime = Random.Range(1f, 2f);
            }
        }
    }
}
