using UnityEngine;

/// <summary>
/// The car's engine sound.
/// </summary>
public class LineCarAudio : MonoBehaviour
{
    public AudioSource source;
}
