/*
 * Builds the ten-entry level list from the player's progress and serves it in pages of twelve,
 * tracking the current page. SetLevel picks which unlocked level is played.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : Single<LevelManager> {
	private readonly int m_Level_Max = 10;
	private readonly int m_PageNum = 12;
	private int m_CurrPage = 1;

	private List<Level> list = new List<Level>();
	/// <summary>
	/// InitLevel reads PlayerManager.Instance, so the player manager must exist first.
	/// </summary>
	public LevelManager () {
		InitLevel ();
	}

	public List<Level> PageLevels(){
		if (list.Count > m_PageNum) {
			// GetRange starts at page 1's offset here, so both branches only fit the first page.
			return list.GetRange ((m_CurrPage - 1) * m_PageNum, m_PageNum);
		} else {
			return list.GetRange ((m_CurrPage - 1) * m_PageNum, list.Count);
		}
	}
	public List<Level> PrePageLevels(){
		if (m_CurrPage - 1 <= 0) {
			return null;
		} else {
			m_CurrPage--;
			return list.GetRange((m_CurrPage-1)*m_PageNum, m_PageNum);
		}
	}
	public List<Level> NextPageLevels(){
		// With ten levels, 10 / 12 is 0, so page 1 returns null. With 25 levels, page 2 would
		// return 12 entries and page 3 the last one.
		if (m_CurrPage > list.Count / m_PageNum) {
			return null;
		} else {
			m_CurrPage++;
			if(m_CurrPage*m_PageNum >= list.Count){
				return list.GetRange((m_CurrPage-1)*m_PageNum, list.Count-(m_CurrPage-1)*m_PageNum);
			}else{
				return list.GetRange((m_CurrPage-1)*m_PageNum, m_PageNum);
			}
		}
	}

	public void InitLevel(){
		list.Clear ();

		int playerLevel = PlayerManager.Instance.player.level;

		for (int i = 1; i <= m_Level_Max; i++) {
			Level l = new Level();
			l.Index = i;
			l.Name = "Level"+i;

			if(i > playerLevel){
				l.Lock = true;
			}else{
				l.Lock = false;
				l.Star = PlayerManager.Instance.player.GetStars(l.Index);
				l.BestTime = PlayerManager.Instance.player.GetBestTime(l.Index);
			}
			list.Add(l);
		}
	}

	/// <summary>
	/// 0 means the highest level reached. E.g. with player level 4, SetLevel(0) selects 4, and
	/// SetLevel(5) returns false.
	/// </summary>
	public bool SetLevel(int lev){
		if (lev == 0) {
			lev = PlayerManager.Instance.player.level;
		}
		if (lev > 0 && lev <= list.Count && PlayerManager.Instance.player.level >= lev) {
			PlayerManager.Instance.player.curLevel = lev;
			return true;
		} else {
			return false;
		}
	}
}
