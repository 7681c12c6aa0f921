/*
 * Builds and holds the roster of cars and tracks which one is current. Each Car loads its lock
 * state, upgrade levels, colour and colour locks from PreviewLabs.PlayerPrefs under keys that end
 * in its id, and writes changes back through its properties. The number of cars comes from the
 * length of GameData.carSpeed, and every per-car GameData table is indexed by the same id, so
 * those tables must stay equally long. Stats are looked up as table[id][level], and the Next*Coins
 * properties price the next upgrade from GameData's cost tables, indexed by the current level.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarManager
{
	/// <summary>
	/// Set by the constructor, so the last CarManager built replaces any earlier one.
	/// </summary>
	public static CarManager Instance;
	public List<Car> carList = new List<Car>();
	public Car currentCar;
	/// <summary>
	/// The colour being previewed in the garage; ApplyColor saves it as the car's colour.
	/// </summary>
	public Color currentColor;

	public CarManager ()
	{
		Instance = this;

		// Car 0 is unlocked at every start, and the Locked setter writes and flushes that to prefs
		// each time.
		Car car = new Car (0);
		car.Locked = false;
		carList.Add (car );
		// Ids run from 0 to carSpeed.Length - 1, which gives six cars with the current tables.
		for (int i = 1; i < GameData.carSpeed.Length; i++) {
			car = new Car (i);
			carList.Add (car );
		}
		currentCar = carList [0]; 
	}

	/// <summary>
	/// Makes the next car of carList current, wrapping round to the first after the last.
	/// </summary>
	public Car GetNextCar ()
	{
		// If currentCar isn't in the list, IndexOf gives -1 and this picks the first car.
		int i = carList.IndexOf (currentCar) + 1;
		currentCar = carList [i < carList.Count ? i : 0];
		return currentCar;
	}

	/// <summary>
	/// Makes the previous car of carList current, wrapping round to the last before the first.
	/// </summary>
	public Car GetPreCar ()
	{
		// If currentCar isn't in the list, -1 - 1 = -2, so the last car is picked.
		int i = carList.IndexOf (currentCar) - 1;
		currentCar = carList [i >= 0 ? i : carList.Count - 1];
		return currentCar;
	}

}
public class Car{

	public const string STR_CARACTIVE = "C.active";
    /// <summary>
    /// One flag per colour slot, where true means the colour is locked.
    /// </summary>
    public bool[] colorLocked = new bool[10];

	public const string INT_SPEEDLEVEL = "INT_SPEEDLEVEL";
	public const string INT_BRAKELEVEL = "INT_BRAKELEVEL";
	public const string INT_FUELLEVEL = "INT_FUELLEVEL";
    public const string INT_ACCLEVEL = "INT_ACCLEVEL";
    public const string STR_COLOR="STR_COLOR";
	public float brakePower;
	public CarLevel carLevel;
	public float currentFuel;
	public float currentSpeed;
	public float enginePower;
	public int id;
	bool locked;
	//油耗等级
	private int fuelLevel;
	//速度等级
	private int speedLevel;
	//刹车等级
	private int brakeLevel;
    //加速等级
    private int accLevel;
	/// <summary>
	/// 最大转向角
	/// </summary>
	public  float maxSteerAngle;
	public Color color;
	public string name;
	public int price;
	public Transform carTransform;
	public Car(int id){
		this.id = id;
		name = "CarOK" + id;
		// A missing key defaults to locked.
		locked = PreviewLabs.PlayerPrefs.GetBool(STR_CARACTIVE + id,true);
		speedLevel = PreviewLabs.PlayerPrefs.GetInt(INT_SPEEDLEVEL+id,0);
		brakeLevel = PreviewLabs.PlayerPrefs.GetInt(INT_BRAKELEVEL+id,0);
		fuelLevel = PreviewLabs.PlayerPrefs.GetInt(INT_FUELLEVEL+id,0);
        accLevel = PreviewLabs.PlayerPrefs.GetInt(INT_ACCLEVEL + id, 0);
        // The saved colour uses the key "CarOK"+id, the same string as name. With nothing saved,
        // it falls back to the car's entry in GameData.carColors.
        color = PreviewLabs.PlayerPrefs.GetColor("CarOK" + id, GameData.carColors[id]);
        for (int i = 0; i < colorLocked.Length; i++)
        {
          // Each slot has its own key, e.g. car 2 slot 3 reads "CarOK2STR_COLOR3". Missing keys
          // default to locked.
          colorLocked[i]=  PreviewLabs.PlayerPrefs.GetBool("CarOK" + id +STR_COLOR+ i, true);
       
        }
         // Slot 0 is forced unlocked, whatever was stored.
         colorLocked[0] = false;
		price = GameData.price [id];
	}

	public bool Locked {
        get { return locked; }
		set { locked = value;
			PreviewLabs.PlayerPrefs.SetBool(STR_CARACTIVE + id, value);
            PreviewLabs.PlayerPrefs.Flush();
        }
	}

    /// <summary>
    /// Unlike Locked, the four level setters call no Flush.
    /// </summary>
    public int SpeedLevel
    {
        get { return speedLevel; }
        set
        {
            speedLevel = value;
            PreviewLabs.PlayerPrefs.SetInt(INT_SPEEDLEVEL + id, value); 
            
        }
    }
    public int BrakeLevel
    {
        get { return brakeLevel; }
        set
        {
            brakeLevel = value;
            PreviewLabs.PlayerPrefs.SetInt(INT_BRAKELEVEL + id, value);
            
        }
    }
    public int FuelLevel
    {
        get { return fuelLevel; }
        set
        {
            fuelLevel = value;
            PreviewLabs.PlayerPrefs.SetInt(INT_FUELLEVEL + id, value);
           
        }
    }
    public int AccLevel
    {
        get { return accLevel; }
        set
        {
            accLevel = value;
            PreviewLabs.PlayerPrefs.SetInt(INT_ACCLEVEL + id, value);

        }
    }
    public int NextSpeedCoins
    {
        get {
            // At level 0 this costs maxspeed[0] = 600, and at level 1 it costs 1000. Once the
            // level reaches the last index, 3, it returns 0.
            if (SpeedLevel < GameData.maxspeed.Length - 1)
            {
                return GameData.maxspeed[SpeedLevel];
            }
            else
            {
                return 0;
            }
        }
    }
    public int NextBrakeCoins
    {
        get {
            if (BrakeLevel < GameData.brake.Length - 1)
            {
                return GameData.brake[brakeLevel];
            }
            else
            {
                return 0;
            }
        }
    }
    public int NextFuelCoins
    {
        get {
            if (FuelLevel < GameData.fuel.Length - 1)
            {
                return GameData.fuel[FuelLevel];
            }
            else
            {
                return 0;
            }
        }
    }
    public int NextAccCoins
    {
        get
        {
            if (AccLevel < GameData.acc.Length - 1)
            {
                return GameData.acc[AccLevel];
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Reads the car's row at the current level, e.g. car 2 at speed level 1 gives 158. With the
    /// current tables, levels must stay within 0–3.
    /// </summary>
    public float MaxSpeed
    {
        get
        {
            return GameData.carSpeed[id][speedLevel];
        }

    }
    public float Brake
    {
        get
        {
            return GameData.carBrake[id][brakeLevel];
        }

    }
    public float Fuel
    {
        get
        {
            return GameData.carFuel[id][fuelLevel];
        }

    }
    public float Acc
    {
        get
        {
            return GameData.carAcc[id][accLevel];
        }

    }

}
