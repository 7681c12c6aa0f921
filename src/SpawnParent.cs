/*
 * Keeps the car spawners 200 units ahead of the player along z on each physics step while keeping
 * its starting x and y. Awake prepares the pool, and SpawnCar switches on the spawner objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂载到 GenerateParent物体上面
/// 当Play前进的时候 不断的调整生成车辆的位置
/// 防止车辆生成时离主角过近的bug ---或者主角离车辆过近的
/// </summary>
public class SpawnParent : MonoBehaviour {
    [HideInInspector]
    public GameObject play;

    public GameObject[] spawnCars; //设置 当开始时需要激活的生成车的父类
    private Vector3 temp;
    private float timer;
    private float restartime;
    public GameObject weather; //雪天 树

	void Awake () {
        PoolManager.Instance.InitAllPool();
        PoolManager.Instance.carAIactive = new List<GameObject>(); //场景上所在得 自动车
    }

    void Start() {
        temp.x = transform.position.x;
        temp.y = transform.position.y;
        temp.z = transform.position.z;
        int random = Random.Range(0, 10);
        // Range(0, 10) gives 0..9, so the values 5..9, half of the outcomes, hide the weather
        // object when one is assigned.
        if(random>4&&weather)//当随机到的数大于4时 使雪天树失效
        weather.SetActive(false);
    }

    void FixedUpdate () {
        // play must be set before the first FixedUpdate.
        temp.z = play.transform.position.z + 200;
        transform.position = temp;
	}

    //开始游戏时 激活所有会生成的物体的父物体
    public void SpawnCar() {
        for (int i = 0; i < spawnCars.Length; i++)
        {
           spawnCars[i].SetActive(true);
        }
    }
}
