/*
 * Data for one entry in LevelManager's list; a locked entry keeps Star and BestTime at zero.
 */
using System;
using UnityEngine;

public class Level {
	public float BestTime;
	public int Index;
	public bool Lock;
	public string Name;
	public int Star;
}
