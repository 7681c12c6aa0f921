/*
 * Keeps one Player whose coins and best score live in PreviewLabs.PlayerPrefs. The Player
 * constructor loads them, and each property set writes and flushes at once. Level progress, best
 * times and per-level stars are read and written straight through prefs, while PlayerManager adds
 * and spends coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerManager
{
	public static PlayerManager Instance;

    public Player player = new Player();
    public PlayerManager()
    {
        Instance = this;
        Init();
    }


    /// <summary>
    /// There is no sign check, so a negative num takes coins away.
    /// </summary>
    public void AddCoins(int num)
    {
        player.coins += num;
    }

    /// <summary>
    /// Spends only when enough coins are held. E.g. with 1000 coins, num 1200 returns false and the
    /// 1000 are kept.
    /// </summary>
    public bool GetCoins(int num)
    {
        if (num <= player.coins)
        {
            player.coins -= num;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Init()
    {
    }
  
}

public class Player
{
	public const string STR_LEVEL = "STR_LEVEL";
	public const string STR_BESTTIME = "STR_BESTTIME";
	public const string STR_STAR = "STR_STAR";
	public const string STR_COINS = "STR_COINS";
	public const string STR_SCORES = "STR_SCORE";
	/// <summary>
	/// The car.
	/// </summary>
	public Car car;
	/// <summary>
	/// The life
	/// </summary>
	public int life;
	/// <summary>
	/// 当前正在玩的关卡
	/// </summary>
	public int curLevel = 1;

    private int tCoins;
    private int tScore;

	/// <summary>
	/// -1 means not yet loaded. level reads prefs once on first use, defaulting to 1.
	/// </summary>
	private int tLevel = -1;
	public Player()
	{
        // These go through the properties, so startup writes the loaded values back and flushes
        // them.
        coins = PreviewLabs.PlayerPrefs.GetInt(STR_COINS, 1000);
        Score = PreviewLabs.PlayerPrefs.GetInt(STR_SCORES, 0);
    }
    public int Score
    {
        get { return tScore; }
        set { tScore = value;
             PreviewLabs.PlayerPrefs.SetInt(STR_SCORES, value);
             PreviewLabs.PlayerPrefs.Flush();
        }
    }

    public int coins
    {
        get { return tCoins; }
        set
        {
            tCoins = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_COINS, value);    
            PreviewLabs.PlayerPrefs.Flush();
        }
    }

	public int level {
		get {
			if(tLevel == -1){
				tLevel = PreviewLabs.PlayerPrefs.GetInt (STR_LEVEL, 1);
			}
			return tLevel;
		}
		set {
			tLevel = value;
			// No Flush here, unlike coins and Score.
			PreviewLabs.PlayerPrefs.SetInt(STR_LEVEL, value);
		}
	}
	public void SetBestTime(float t, int level){
		// A missing entry reads as float.MaxValue, so the first time is saved, and after that only
		// faster times replace it.
		float f = PreviewLabs.PlayerPrefs.GetFloat (STR_BESTTIME + level, float.MaxValue);
		if (t < f) {
			PreviewLabs.PlayerPrefs.SetFloat(STR_BESTTIME + level, t);
		}
	}
	public float GetBestTime(int level){
		// Returns 0 when no time has been saved.
		return PreviewLabs.PlayerPrefs.GetFloat (STR_BESTTIME + level, 0);
	} 
	public void SetStars(int star, int level){
		// Keeps the highest count. A missing entry reads as 0, so a zero-star result saves
		// nothing.
		int s = PreviewLabs.PlayerPrefs.GetInt (STR_STAR + level, 0);
		if (star > s) {
			PreviewLabs.PlayerPrefs.SetInt(STR_STAR + level, star);
		}
	}
	public int GetStars(int level){
		return PreviewLabs.PlayerPrefs.GetInt (STR_STAR + level, 0);
	}
}
