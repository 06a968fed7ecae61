/*
 * Sizes a 2D orthographic camera and sets up a CanvasScaler so content fits screens whose aspect
 * differs from the default aspect held by AdaptationManager. The abstract base subscribes each
 * subclass to the manager's onScreenResize event for the component's lifetime. Each subclass reads
 * actualRatio, defaultRatio and wideMode from that same manager instance whenever the event fires.
 * The camera also recomputes once in Awake, while the canvas only sets its reference resolution
 * there and picks width or height matching on later resizes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自适应基类
/// </summary>
public abstract class AdaptationBase : MonoBehaviour
{
    /// <summary>
    /// Subscribing in Awake and unsubscribing in OnDestroy limits the handler to the component's
    /// lifetime, and AdaptationManager.Instance must be reachable at both points.
    /// </summary>
    protected virtual void Awake()
    {
        AdaptationManager.Instance.onScreenResize += OnScreenResize;
    }

    protected virtual void OnDestroy()
    {
        AdaptationManager.Instance.onScreenResize -= OnScreenResize;
    }

    protected abstract void OnScreenResize();
}

/// <summary>
/// 摄像机自适应
/// </summary>
[RequireComponent(typeof(Camera))]
public class AdaptationCamera2D : AdaptationBase
{
    public float width = 10, height = 10;
    public Camera camera;
    private float cameraSize;

    protected override void Awake()
    {
        base.Awake();
        // The camera is fetched before OnScreenResize runs because that method writes
        // camera.orthographicSize, and calling it here sizes the camera at start without waiting
        // for a resize event.
        camera = GetComponent<Camera>();
        OnScreenResize();

    }
    public float getCameraSize
    {
        get
        {
            return cameraSize;
        }
    }

    protected override void OnScreenResize()
    {
        Debug.Log("OnScreenResize");
        if (!AdaptationManager.Instance.wideMode)
        {
            if (AdaptationManager.Instance.actualRatio < AdaptationManager.Instance.defaultRatio)//实际宽高比小于规定宽高比 
            {
                // Example: width 10, actualRatio 0.4 and defaultRatio 0.5 give 10 / 0.4 / 2 =
                // 12.5, and cameraSize mirrors that value for getCameraSize.
                camera.orthographicSize = width / AdaptationManager.Instance.actualRatio / 2;
                cameraSize = camera.orthographicSize;
            }
            else//实际宽高比大于等于规定宽高比 
            {
                // This reduces to width / defaultRatio / 2 and no longer depends on actualRatio:
                // with width 10 and defaultRatio 0.5 it is 10 for any actualRatio of 0.5 or more.
                camera.orthographicSize = width * (AdaptationManager.Instance.actualRatio / AdaptationManager.Instance.defaultRatio) / AdaptationManager.Instance.actualRatio / 2;
                cameraSize = camera.orthographicSize;
            }
        }
        else//宽屏模式下
        {
            var w_h_Ratio = Screen.height * 1.0f / Screen.width;//在非横屏模式下，width是大于height的，所以Screen.height/Screen.width

            if (w_h_Ratio < AdaptationManager.Instance.defaultRatio)
            {
                camera.orthographicSize = width / 2;
                cameraSize = camera.orthographicSize;
            }
            else
            {
                // Example: width 10, defaultRatio 1 and a screen 1500 high by 1000 wide give a
                // ratio of 1.5 and a size of 10 * 1.5 / 2 = 7.5, while ratios below the default
                // keep width / 2 = 5.
                camera.orthographicSize = width * (w_h_Ratio / AdaptationManager.Instance.defaultRatio) / 2;
                cameraSize = camera.orthographicSize;
            }
        }
    }
}

/// <summary>
/// Canvas自适应
/// </summary>
[RequireComponent(typeof(CanvasScaler))]
public class AdaptationCanvas : AdaptationBase
{
    private CanvasScaler canvasScaler;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        canvasScaler = GetComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(AdaptationManager.Instance.defaultWidth, AdaptationManager.Instance.defaultHeight);
        canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
        canvasScaler.matchWidthOrHeight = 0;
    }
    
    protected override void OnScreenResize()
    {
        // In wide mode matchWidthOrHeight keeps its previous value, and because Awake does not
        // call this method, the match stays at 0 from Init until the first resize event.
        if (!AdaptationManager.Instance.wideMode)
        {
            if (AdaptationManager.Instance.actualRatio > AdaptationManager.Instance.defaultRatio)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
            else
            {
                canvasScaler.matchWidthOrHeight = 0;
            }
        }
    }
}
