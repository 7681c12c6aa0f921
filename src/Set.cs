/*
 * Holds the game settings. The constructor loads each one from PreviewLabs.PlayerPrefs with a
 * default: not muted, mirrors off, control 0, camera 0, volume 0.5. Every property setter stores
 * and flushes the new value at once.
 */
using UnityEngine;

public class Set
{

    public const string STR_MUTE = "Mute";
    public const string STR_MIRRORS = "STR_MIRRORS";
	public const string STR_CONTROL = "STR_CONTROL";
	public const string STR_CAMERA = "STR_CAMERA";
	public const string STR_BGMVOLUME = "STR_BGMVOLUME"; 

    /// <summary>
    /// Not saved to prefs, so it starts false on every new Set.
    /// </summary>
    public bool isFrist;
    /// <summary>
    /// 静音
    /// </summary>
    bool mute = false;
    /// <summary>
    /// 是否启用后视镜
    /// </summary>
     bool useMirrors = false;
    /// <summary>
    /// 控制方式
    /// </summary>
    int controlType =0;
    /// <summary>
    /// 镜头切换方式
    /// </summary>
    int cameraPoint;
    /// <summary>
    /// 背景音效
    /// </summary>
    float bgmVolume;
    public Set()
    {
        mute = PreviewLabs.PlayerPrefs.GetBool(STR_MUTE,false);
        useMirrors = PreviewLabs.PlayerPrefs.GetBool(STR_MIRRORS,false);
        controlType = PreviewLabs.PlayerPrefs.GetInt(STR_CONTROL,0);
        cameraPoint = PreviewLabs.PlayerPrefs.GetInt(STR_CAMERA, 0);
        // Volume defaults to 0.5 when nothing is stored, and nothing in this class limits its
        // range.
        bgmVolume = PreviewLabs.PlayerPrefs.GetFloat(STR_BGMVOLUME, 0.5f);
    }

    public bool UseMirrors
    {
        get { return useMirrors; }
        set { useMirrors = value; PreviewLabs.PlayerPrefs.SetBool(STR_MIRRORS,value);
            PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public bool Mute
    {
        get { return mute; }
        set { mute = value; PreviewLabs.PlayerPrefs.SetBool(STR_MUTE, value);
        PreviewLabs.PlayerPrefs.Flush();
        }
    }
	/// <summary>
	/// 0:rotator, 1:accelerometer,2 buttons,
	/// </summary>
    public int ControlType
    {
        get { return controlType; }
        set { controlType = value; PreviewLabs.PlayerPrefs.SetInt(STR_CONTROL,value);
        PreviewLabs.PlayerPrefs.Flush();
        }
    }


	/// <summary>
	/// 0:followCarBack,followCarFront, 1fixedCamera
	/// </summary>
    public int CameraPoint
    {
        get { return cameraPoint; }
        // Any int is stored; nothing here checks that it is a valid camera choice.
        set { cameraPoint = value; PreviewLabs.PlayerPrefs.SetInt(STR_CAMERA,value);
        PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public float BgmVolume
    {
        get { return bgmVolume; }
        set { bgmVolume = value;
        PreviewLabs.PlayerPrefs.SetFloat(STR_BGMVOLUME, value);
        PreviewLabs.PlayerPrefs.Flush();
        }
    }
}
