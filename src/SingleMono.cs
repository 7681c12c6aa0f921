/*
 * Instance is set in Awake, so each later instance of T overwrites it.
 */
using UnityEngine;

public class SingleMono<T> : MonoBehaviour where T : MonoBehaviour //说明该类 继承 Mono
{
    public static T Instance { private set; get; }
    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
