using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settings (a Set, loaded from and saved to prefs) and the mirror cameras of this run. Created once
/// by GameContext; the constructor sets the static Instance.
/// </summary>
public class SetManager : Set
{
    public static SetManager Instance;

    public List<Camera> mirrorList = new List<Camera>();

    public SetManager()
    {
        Instance = this;
    }

    /// <summary>
    /// Switches every mirror camera of this run on or off.
    /// </summary>
    public void SetUseMirrors(bool b)
    {
        foreach (var v in mirrorList)
        {
            v.gameObject.SetActive(b);
        }
    }
}
