using UnityEngine;

/// <summary>
/// Loads assets from Resources. Created once by GameContext; the constructor sets the static Instance.
/// </summary>
public class ResManager
{
    public static ResManager Instance;

    public ResManager()
    {
        Instance = this;
    }

    /// <summary>
    /// The asset at that Resources path, or null.
    /// </summary>
    public Object LoadPrefab(string path)
    {
        return Resources.Load(path);
    }
}
