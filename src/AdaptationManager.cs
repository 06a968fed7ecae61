using System;
using UnityEngine;

/// <summary>
/// 屏幕自适应管理: holds the design resolution and raises onScreenResize each time the screen size
/// changes, checked every frame.
/// </summary>
public class AdaptationManager : MonoBehaviour
{
    private static AdaptationManager instance;

    public static AdaptationManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("AdaptationManager");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<AdaptationManager>();
            }
            return instance;
        }
    }

    public Action onScreenResize;

    //设计分辨率
    public float defaultWidth = 1080;
    public float defaultHeight = 1920;

    //宽屏模式
    public bool wideMode = false;

    private int lastWidth;
    private int lastHeight;

    public float defaultRatio
    {
        get { return defaultWidth / defaultHeight; }
    }

    public float actualRatio
    {
        get { return Screen.width * 1.0f / Screen.height; }
    }

    void Awake()
    {
        lastWidth = Screen.width;
        lastHeight = Screen.height;
    }

    void Update()
    {
        if (Screen.width != lastWidth || Screen.height != lastHeight)
        {
            lastWidth = Screen.width;
            lastHeight = Screen.height;
            if (onScreenResize != null)
            {
                onScreenResize();
            }
        }
    }
}
