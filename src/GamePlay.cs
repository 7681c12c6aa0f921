using UnityEngine;

/// <summary>
/// The run's scene object. It places the current car at its own position, starts the run's panels, lets
/// the traffic out when the countdown ends and updates the run each frame until the crash.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    public Transform CameraFollow3;
    /// <summary>
    /// The fixed view's offset: its x and y, and how far behind the car it stays.
    /// </summary>
    public Vector3 follow;
    /// <summary>
    /// One per car id, for the over panel.
    /// </summary>
    public Sprite[] sprites;
    public SpawnParent spawnParent;

    private bool spawned;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Car car = CarManager.Instance.currentCar;
        GameObject go = GameObject.Instantiate(ResManager.Instance.LoadPrefab(car.name) as GameObject);
        go.transform.position = transform.position;
        LineCarControl lineCarControl = go.GetComponent<LineCarControl>();
        lineCarControl.bodyMaterial.SetColor("_DiffuseColor", car.color);
        GameMgr.Instance.lineCarControl = lineCarControl;
        spawnParent.play = go;

        // GameMgr outlives the scene, so a run begun from the garage or a reload starts its counters here.
        GameMgr.Instance.startPlayTime = Time.time;
        GameMgr.Instance.over = false;
        GameMgr.Instance.score = 0;
        GameMgr.Instance.coins = 0;
        GameMgr.Instance.miss = 0;
        GameMgr.Instance.distance = 0;
        GameMgr.Instance.highSpeedAll = 0;

        GameMgr.Instance.InitPlayer();
        SingleMono<GameViewPresenter>.Instance.ShowPanel();
        SingleMono<GameInfoViewPresenter>.Instance.ShowPanel();
    }

    void Update()
    {
        if (!GameMgr.Instance.start || GameMgr.Instance.over)
        {
            return;
        }
        if (!spawned)
        {
            spawned = true;
            spawnParent.SpawnCar();
        }
        GameMgr.Instance.GameUpdate();
    }
}
