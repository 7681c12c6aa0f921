/*
 * Runs one race session as a shared singleton. InitPlayer copies the current car's stats into the
 * LineCarControl and sets up the mirrors, the three camera anchors and the input hook. GameUpdate
 * then does the per-frame work: scoring high-speed time, draining boost fuel, moving the third
 * anchor and easing the camera toward the chosen anchor. CarCollision ends a run, CotinueGame
 * resumes after it, and StartGame reloads the scene with cleared counters. lineCarControl and
 * triggerScoreCar are assigned from outside and must be set before InitPlayer runs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class GameMgr
{
	public static GameMgr Instance;
    

	public bool gameBack;
	public bool start = false;
    public string Day_Car = "map3";
    public string garageName = "Garage";
	public float currentSpeed =0;
	/// <summary>
	/// HighSpeedOnce adds one point for every 0.2 s spent at a speed of 80 or more.
	/// </summary>
	public int score;
	/// <summary>
	/// Kept in thousandths of world units along z from the GamePlay origin, e.g. 2500 units gives
	/// 2.5.
	/// </summary>
	public float distance;
    public int miss ;
    /// <summary>
    /// Total seconds at 80 or more this run. Unlike highSpeedOnce, it isn't reset when speed drops.
    /// </summary>
    public float highSpeedAll=0;
    private float highSpeedOnce = 0;
    private float scoretimer;
    public  int gear;

   /// <summary>
   /// Coins already paid for this run, which CarCollision subtracts from its total.
   /// </summary>
   public int coins;
		

	public LineCarControl lineCarControl;
   

    public GameObject triggerScoreCar;
	public Transform tran;
    public List<Transform> cameraParent;
    public int currentCameraParentIndex;
    /// <summary>
    /// A copy of GamePlay.follow taken in InitPlayer; only its z is rewritten each frame.
    /// </summary>
    private Vector3 follow3;
   
    float fuel;
    /// <summary>
    /// 最大速度
    /// </summary>
    private float maxSpeed;
    /// <summary>
    /// 是否用氮气
    /// </summary>
    public bool useFull = false;

    public float startPlayTime;
   

	public GameMgr()
	{
		Instance = this;
	}
    public GameState GameState { get; set; }

    public bool over = false;

	public void LoadMaps()
	{
	}
   

    public void InitPlayer()
    {

        
        gameBack =true;
        start = false;
        
        // Stats are read at the current upgrade levels, so upgrades bought later take effect at
        // the next InitPlayer.
        lineCarControl.MaxSpeed = CarManager.Instance.currentCar.MaxSpeed;
        lineCarControl.Brake = CarManager.Instance.currentCar.Brake;
        lineCarControl.Acc = CarManager.Instance.currentCar.Acc;
        lineCarControl.Fuel = CarManager.Instance.currentCar.Fuel;


        SetManager.Instance.mirrorList.Clear();
        SetManager.Instance.mirrorList.Add(lineCarControl.backCamera);
        SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);

        // The list order defines camera indices 0, 1 and 2, which SetCarBodyRotate and the saved
        // CameraPoint follow. The saved index must be below 3.
        cameraParent = new List<Transform>();
        cameraParent.Add(lineCarControl.cameraFollow1);
        cameraParent.Add(lineCarControl.cameraFollow2);
        cameraParent.Add(GamePlay.Instance.CameraFollow3);
        currentCameraParentIndex = SetManager.Instance.CameraPoint;
        tran = cameraParent[currentCameraParentIndex];
        SetCarBodyRotate(currentCameraParentIndex);
        follow3 = GamePlay.Instance.follow;

        SingleMono<GameViewPresenter>.Instance.UpdateFull(lineCarControl.Fuel);

        SingleMono<PauseViewPresenter>.Instance.SetDefController();
        InputSystem.inputSystem.lineCarControl = lineCarControl;
       
    }
    public void GameUpdate()
    {
        currentSpeed = lineCarControl.CurrentSpeed;
        HighSpeedOnce();
        triggerScoreCar.transform.position = lineCarControl.transform.position;

        // This checks GameMgr.useFull, not the LineCarControl.useFull that CarFull sets. Fuel
        // drops by one unit per second.
        if (useFull && lineCarControl.Fuel > 0)
        {
            lineCarControl.Fuel -= Time.deltaTime;
            SingleMono<GameViewPresenter>.Instance.UpdateFull(lineCarControl.Fuel);
            
            
        }

        UpdateCurrentSpeed();

        // Only z follows the car, keeping the third anchor follow.z behind it, while x and y keep
        // their InitPlayer values.
        follow3.z = lineCarControl.transform.position.z - GamePlay.Instance.follow.z;
        GamePlay.Instance.CameraFollow3.position = follow3;

        distance = lineCarControl.transform.position.z - GamePlay.Instance.transform.position.z;

        distance *= 0.001f;

        ChangeCameraPosition();
    }
    public void StartGame()
    {
        // The counters are cleared right after LoadScene is requested. The scene itself is swapped
        // on a later frame, so these values carry into the reloaded scene.
        startPlayTime = Time.time;
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        SingleMono<PauseViewPresenter>.Instance.SetDefController();
        score = 0;
        coins = 0;
        distance = 0;
        miss = 0;
        highSpeedAll = 0;
        highSpeedOnce = 0;
        scoretimer = 0;
        over = false;
    }
    public void GameOver()
    {
       
       
    }
    
    public void UpdateScore(bool isMove)
    {
        SingleMono<GameInfoViewPresenter>.Instance.UpdateScore(score, isMove);
    }
    public void UpdateCurrentSpeed()
    {
        SingleMono<GameInfoViewPresenter>.Instance.UpdateCurrentSpeed(currentSpeed);
        SingleMono<GameInfoViewPresenter>.Instance.UpdateGear(lineCarControl.m_GearNum);
        SingleMono<GameInfoViewPresenter>.Instance.UpdateDistance(distance);
    }
    public void CarCollision()
    {
        // Picks the over-panel image by car id, so GamePlay.sprites needs an entry for each car.
        Sprite img = GamePlay.Instance.sprites[CarManager.Instance.currentCar.id];
        // Only a higher score replaces the saved best, and the Score setter writes and flushes it.
        if (score > PlayerManager.Instance.player.Score)
        {
            PlayerManager.Instance.player.Score = score;
        }
        // The cast applies to distance before multiplying. For example, distance 2.7, miss 3 and
        // 4.6 s at high speed give 20 + 75 + 40 = 135 for the run. After a continue, the player is
        // paid only what the run earned since the last crash.
        int earned = (int)distance * 10 + miss * 25 + (int)highSpeedAll*10 - coins;
        coins += earned;
        PlayerManager.Instance.AddCoins(earned);

        SingleMono<OverViewPresenter>.Instance.ShowPanel();
        SingleMono<OverViewPresenter>.Instance.
            UpdateOverInfo(img, score, coins, PlayerManager.Instance.player.Score, distance, miss,highSpeedAll);
        SingleMono<GameViewPresenter>.Instance.HidePanel();
        SingleMono<GameInfoViewPresenter>.Instance.HidePanel();
        GameManager.GameOver();
    }
    /// <summary>
    /// Boost adds 20 to MaxSpeed only when there is fuel, and switching it off takes the 20 back
    /// only while fuel remains. E.g. with fuel 0, a request to boost just resets useFull.
    /// </summary>
    public void CarFull(bool b)
    {
        lineCarControl.useFull = b;

        if (b == true)
        {
            if (lineCarControl.Fuel > 0)
            {
                lineCarControl.fullAudioSource.Play();
                lineCarControl.MaxSpeed += 20;
                lineCarControl.flame.SetActive(true);
            }
            else
            {
                lineCarControl.useFull = false;
            }
        }
        else
        {
            lineCarControl.fullAudioSource.Stop();
           
            lineCarControl.flame.SetActive(false);
            if (lineCarControl.Fuel > 0)
            {
                lineCarControl.MaxSpeed -= 20;
            }
        }
    }
    /// <summary>
    /// Nothing is reset here, so the run's totals keep growing after the continue.
    /// </summary>
    public void CotinueGame()
    {
        Time.timeScale = 1;
        over = false;
        lineCarControl.Body.transform.localPosition = Vector3.zero;
        lineCarControl.lineCarAudio.source.Play();
        SingleMono<GameViewPresenter>.Instance.ShowPanel();
        SingleMono<GameInfoViewPresenter>.Instance.ShowPanel();
    }
    /// <summary>
    /// While the container has another parent, it is only reparented, which keeps its world pose.
    /// On later frames it eases toward the anchor's origin and rotation at 10 × deltaTime until it
    /// is within 0.001.
    /// </summary>
    private void ChangeCameraPosition()
    {
        if (lineCarControl.cameraContnier.parent != tran)
        {
            lineCarControl.cameraContnier.parent = tran;
        }
        else if (Vector3.Distance(lineCarControl.cameraContnier.localPosition, Vector3.zero) > 0.001f)
        {
            lineCarControl.cameraContnier.localPosition = Vector3.Lerp(lineCarControl.cameraContnier.transform.localPosition, Vector3.zero, Time.deltaTime * 10);
            lineCarControl.cameraContnier.rotation = Quaternion.Lerp(lineCarControl.cameraContnier.rotation, tran.rotation, Time.deltaTime * 10);
        }
    }
    /// <summary>
    /// Cycles the anchors 0 → 1 → 2 → 0. The choice is not written to the settings here.
    /// </summary>
    public void SetCameraParent()
    {
        currentCameraParentIndex++;
        if (currentCameraParentIndex == cameraParent.Count)
        {
            currentCameraParentIndex = 0;
        }
        tran = cameraParent[currentCameraParentIndex];
       
       SetCarBodyRotate(currentCameraParentIndex);
    }
    /// <summary>
    /// index must be below cameraParent.Count, or the list throws. currentCameraParentIndex is left
    /// unchanged, so a later cycle continues from the old index.
    /// </summary>
    public void SetCameraParent(int index)
    {
        
        tran = cameraParent[index];
        
        SetCarBodyRotate(index);
    }
    /// <summary>
    /// Sets how far the car body sways for each camera. An index outside 0–2 keeps the previous
    /// values.
    /// </summary>
    private void SetCarBodyRotate(int index)
    {
        switch (index)
        {
            case 0:
                lineCarControl.bodyRotationY = 3;
                lineCarControl.bodyRotationX = 0;
                lineCarControl.bodyRotationZ = 1.5f;
                break ;

            case 1:
                lineCarControl.bodyRotationY = 4;
                lineCarControl.bodyRotationX = 2;
                lineCarControl.bodyRotationZ = 4;
                break;
            case 2:
                lineCarControl.bodyRotationY = 5;
                lineCarControl.bodyRotationX = 2;
                lineCarControl.bodyRotationZ = 4;
                break;
            default: break;

        }
    }
    public void SetCarRearLight(bool b)
    {
        lineCarControl.rearLight.SetActive(b);
    }

    public void HighSpeedOnce()
    {
        // E.g. one second at 80 or more adds 5 points: scoretimer passes 0.2 five times, and the
        // remainder is kept toward the next point. At most one point is added per frame.
        if (currentSpeed >= 80)
        {
            highSpeedOnce += Time.deltaTime;
            scoretimer += Time.deltaTime;
            SingleMono<GameInfoViewPresenter>.Instance.UpdateHighSpeed(highSpeedOnce);
            SingleMono<GameInfoViewPresenter>.Instance.ShowOrHideHighSpeed(true);
            highSpeedAll += Time.deltaTime;
            if (scoretimer > 0.2f)
            {
                scoretimer -= 0.2f;
                score++;
                UpdateScore(false);
            }
        }
        else
        {
            // Dropping below 80 ends the on-screen streak but leaves highSpeedAll and scoretimer
            // as they are.
            highSpeedOnce = 0;
            SingleMono<GameInfoViewPresenter>.Instance.ShowOrHideHighSpeed(false);
        }
    }
	
}
