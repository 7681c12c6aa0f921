/*
 * Runs a three-step start countdown that shows g1, g2 and g3 for one second each, then sets
 * GameMgr's start flag and hides its own panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂载到场景的UI面板上
/// </summary>
public class UIGameStart : MonoBehaviour {
    public GameObject g1;
    public GameObject g2;
    public GameObject g3;
    // Use this for initialization
    void Start () {
        // WaitForSeconds uses scaled time, so a timeScale of 0 left over from earlier would stall
        // the countdown.
        Time.timeScale = 1;//避免时间停止
        StartCoroutine(StartGame());       
	}

    /// <summary>
    /// 时间3两1一进行游戏
    /// </summary>
    IEnumerator StartGame() {
        float time = 0;
        g1.SetActive(true);
        g2.SetActive(false);
        g3.SetActive(false);
        yield return new WaitForSeconds(1);

        g1.SetActive(false);
        g2.SetActive(true);
        g3.SetActive(false);
        yield return new WaitForSeconds(1);

        g1.SetActive(false);
        g2.SetActive(false);
        g3.SetActive(true);
        yield return new WaitForSeconds(1);

        GameMgr.Instance.start = true;
        gameObject.SetActive(false);
    }
}
