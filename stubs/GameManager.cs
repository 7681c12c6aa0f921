// Stand-in for the platform SDK (ads, store pages, share, leaderboards, achievements): each call only
// logs its name and arguments. No ad is watched here, so GetFreeCoint grants nothing.
using UnityEngine;

public static class GameManager
{
    static void Log(string call) => Debug.Log("GameManager." + call);

    public static void SetPackage(string package) => Log("SetPackage(\"" + package + "\")");
    public static void GameStart() => Log("GameStart()");
    public static void GamePause() => Log("GamePause()");
    public static void GameOver() => Log("GameOver()");
    public static void LoadGame() => Log("LoadGame()");
    public static void ExitGame() => Log("ExitGame()");
    public static void ExitMenu() => Log("ExitMenu()");
    public static void RateGame() => Log("RateGame()");
    public static void ShareOther() => Log("ShareOther()");
    public static void GetFreeCoint() => Log("GetFreeCoint()");
    public static void OpenDownload(string package) => Log("OpenDownload(\"" + package + "\")");
    public static void ShowLeaderboardsRequested(int score, int board) => Log("ShowLeaderboardsRequested(" + score + ", " + board + ")");
    public static void ShowAchievementsRequested(int score) => Log("ShowAchievementsRequested(" + score + ")");
}

/// <summary>The SDK's callback interface: the game hands its own object in through SetInterface.</summary>
public abstract class GameInterface
{
    internal static GameInterface callback;

    public void SetInterface(GameInterface imp) => callback = imp;
}
