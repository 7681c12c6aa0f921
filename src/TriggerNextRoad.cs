using UnityEngine;

/// <summary>
/// 间距车辆的碰撞器 用于 当player通过改碰撞器的时候 道路前进 并返回至原来的位置
/// </summary>
public class TriggerNextRoad : MonoBehaviour {

    //碰撞事件
    void OnTriggerEnter(Collider col) {
        if (col.tag == "Player") {
            // Each crossing by the player moves the next road piece forward by one slot.
            RoadSetting.Instance.SetNextRoad();
        }
    }
}
