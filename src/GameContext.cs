/*
 * Starts the game once. It keeps the screen awake, registers the platform interface, creates each
 * manager singleton that doesn't exist yet, then resets the time scale to 1.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{
	public static GameContext gameContext;
	
	public GameContext()
	{

	}
	private void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// A second GameContext destroys its own GameObject. Once the first one is destroyed,
		// Unity's null check on the static field turns false, and a new one takes over.
		if (gameContext) {
						GameObject.Destroy (gameObject);
						return;
				}
        gameContext = this;
        GameManager.SetPackage("com.fun.car.road.race");
        GameInterface imp=new GameInterfaceImp();
        imp.SetInterface(imp);
		// The managers are plain objects on static fields, so later Awakes keep the existing
		// instances and their state.
		if (CarManager.Instance == null)
		{
			new CarManager();
		}

        if (PlayerManager.Instance == null)
        {
            new PlayerManager();
        }

        if (SetManager.Instance == null)
        {
            new SetManager();
        }

        if (MapManager.Instance == null)
        {
            new MapManager();
        }
		if (GameMgr.Instance == null)
		{
			new GameMgr();
		}
        if (ResManager.Instance == null)
        {
            new ResManager();
        }
        Time.timeScale = 1;


		

    }
		
	
}
