/*
 * Rewards a near miss: when an AI car leaves this trigger while the player drives at 80 or faster
 * and the game is not over, the score rises by 5 and miss by 1. The score UI then updates and a
 * sound plays.
 */
using UnityEngine;
/// <summary>
/// 挂载到TriggerScore物体上
/// 设置该碰撞器 加入主角身体的正背面
/// 正面和背面都会触发碰撞 离开时 执行相应事件
/// 作用： 当体主角没碰撞到AI车 而直接离开时 判断为车技
/// 则给人体和词条添加金钱和统计数据 更新UI界面
/// </summary>
public class TriggerScore : MonoBehaviour
{
    private AudioSource audioSource;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        GameMgr.Instance.triggerScoreCar = gameObject;
        audioSource.clip = ResManager.Instance.LoadPrefab("Audio/CC") as AudioClip;
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "AI"&& GameMgr.Instance.currentSpeed >= 80 && !GameMgr.Instance.over)
        {
            GameMgr.Instance.score = GameMgr.Instance.score + 5;
            GameMgr.Instance.miss = GameMgr.Instance.miss + 1;
            GameMgr.Instance.UpdateScore(true);
            audioSource.Play();
        }
    }
}
