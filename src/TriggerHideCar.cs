using UnityEngine;

/// <summary>
/// 挂载到GenerateParent物体的一个碰撞器
/// 用于隐藏超出相机可视区域
/// 自动过去的物体
/// </summary>
public class TriggerHideCar : MonoBehaviour {

    //当碰撞到具有 子物体所带碰撞器的物体后 消除该物体
    void OnTriggerEnter(Collider col) {
        if (col.tag == "AI") {
            // AI cars go back to the pool, while pickups are only deactivated so SpawnTime can
            // reuse them.
            PoolManager.Instance.HideObjet(col.gameObject, true);
        }
        if (col.tag == "AddTime") {
            col.gameObject.SetActive(false);
        }
    }
}
