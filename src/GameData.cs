/*
 * Static balance tables. Per-car stats are indexed [car id][upgrade level], default colours and
 * car prices are indexed by car id, and upgrade costs are indexed by the current level of that
 * stat. Every per-car table needs one entry per car (six here), and every stat row has four
 * levels.
 */
using UnityEngine;

public class GameData
{
    static Color car0Color = new Color(1, 0.85f, 0, 1);
    static Color car1Color = new Color(0,0.792f,1,1);
    static Color car2Color = new Color(0.913f,0,0,1);
    static Color car3Color = new Color(0.867f,0,0,1);
    static Color car4Color = new Color(1, 0.435f, 0, 1);
    static Color car5Color = new Color(0.153f,0.3843f, 0.9411f,1);
   
    //速度等级
    static float[] car0MaxSpeed = { 120, 130, 145, 170 };
    static float[] car1MaxSpeed = { 130, 141, 160, 180 };
    static float[] car2MaxSpeed = { 135, 158, 170, 190 };
    static float[] car3MaxSpeed = { 140, 165, 180, 205 };
    static float[] car4MaxSpeed = { 145, 170, 185, 210 };
    static float[] car5MaxSpeed = { 150, 175, 190, 215 };
    //刹车力
    static float[] car0Brake = {  5, 8, 10, 12};
    static float[] car1Brake = { 6, 9, 12, 14};
    static float[] car2Brake = { 8, 10, 13, 15};
    static float[] car3Brake = { 8.5f, 10.5f, 13.5f, 15.5f };
    static float[] car4Brake = { 9.5f, 11, 14, 16 };
    static float[] car5Brake = {  10, 11.5f, 14.5f, 16.5f };
    //油量等级
    static float[] car0Fuel = { 2.5f, 4, 6, 8 };
    static float[] car1Fuel = { 3f, 5, 7, 9};
    static float[] car2Fuel = { 4f, 6, 8, 9.5f };
    static float[] car3Fuel = { 4.5f, 6.5f, 8.5f, 10 };
    static float[] car4Fuel = { 5f, 7, 9, 10 };
    static float[] car5Fuel = { 5.5f, 7.5f, 9.5f, 10 };
    //加速力
    static float[] car0Acc = { 3, 4, 5, 6 };
    static float[] car1Acc = { 3.5f, 4.5f, 5.5f, 6.5f };
    static float[] car2Acc = { 4, 5, 6, 7 };
    static float[] car3Acc = { 4.5f, 5.5f, 6.5f, 7.5f };
    static float[] car4Acc = { 5, 6, 7, 8 };
    static float[] car5Acc = { 5.5f, 6.5f, 7.5f, 8.5f };

    /// <summary>
    /// Car.MaxSpeed reads carSpeed[id][speedLevel], e.g. car 3 at level 2 gives 180. CarManager
    /// also takes the number of cars from this array's length.
    /// </summary>
    public static float[][] carSpeed = {
                                           car0MaxSpeed,
                                           car1MaxSpeed,
                                           car2MaxSpeed,
                                           car3MaxSpeed,
                                           car4MaxSpeed,
                                           car5MaxSpeed,
                                       };
    /// <summary>
    /// Car.Brake reads this as carBrake[id][brakeLevel], e.g. car 0 at level 3 gives 12.
    /// </summary>
    public static float[][] carBrake = {
                                           car0Brake,
                                           car1Brake,
                                           car2Brake,
                                           car3Brake,
                                           car4Brake,
                                           car5Brake,
                                       };
    /// <summary>
    /// Car.Fuel reads this. GameMgr.InitPlayer copies it into LineCarControl.Fuel, which GameUpdate
    /// drains by one unit per second of boost.
    /// </summary>
    public static float[][] carFuel = {
                                           car0Fuel,
                                           car1Fuel,
                                           car2Fuel,
                                           car3Fuel,
                                           car4Fuel,
                                           car5Fuel,
                                       };
    public static float[][] carAcc = {
                                           car0Acc,
                                           car1Acc,
                                           car2Acc,
                                           car3Acc,
                                           car4Acc,
                                           car5Acc,
                                       };
    /// <summary>
    /// The fallback colour for each car when no colour is saved under its key.
    /// </summary>
    public static Color[] carColors = { car0Color, car1Color, car2Color, car3Color, car4Color, car5Color };
    //汽车价格
    public static int[] price = { 1000, 4000, 7000, 13000, 20000, 30000};

    //升级价格
    public static int[] maxspeed = { 600, 1000, 2000, 3000 };
    /// <summary>
    /// Like maxspeed, each cost table is indexed by the current level, e.g. brake level 1 costs
    /// 800. Car's Next*Coins returns 0 at level 3 instead of reading the last entry.
    /// </summary>
    public static int[] brake = { 500, 800, 1000, 1200 };
    public static int[] acc = { 600, 800, 900, 1000 };
    public static int[] fuel = { 700, 800, 900, 1000 };

   
}
