/*
 * Bridges plot actions to the Android activity. It looks up the current activity once in Awake,
 * then turns LOCK_LAND_BY_VIDEO and REQUEST_SYCN_LAND_LIST events into named Java calls. Plot
 * indices arrive 0-based and are sent 1-based. Each call is wrapped in try/catch, so a failed Java
 * call, or a null activity left by a failed lookup, is only logged.
 */
using UnityEngine;
using System.Collections;

public class FarmEvent : MonoBehaviour
{
    private AndroidJavaObject mainActivity;

    void Awake()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (System.Exception e)
        {
            Debug.Log("FarmEvent" + e.Message);
        }
        EventCenter.AddListener<int>(MyEventType.LOCK_LAND_BY_VIDEO, OnLockLandByVideo);
        EventCenter.AddListener<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, OnSycnLandListEvent);
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener<int>(MyEventType.LOCK_LAND_BY_VIDEO, OnLockLandByVideo);
        EventCenter.RemoveListener<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, OnSycnLandListEvent);
    }
    private void OnSycnLandListEvent(EventBean eve)
    {
        try
        {
            //1 cleanBug, 2 rewardFruit  3 plantFruit  4 unlockLand  5 useAccelerator
            switch (eve.eventID)
            {
                case (int)PlayCloudEntity.CleanWorm:
                    // landID 0 becomes plot 1 on the Java side, and fruidID gets the same +1 in
                    // the harvest and plant calls.
                    mainActivity.Call("getCleanBug", (eve.landID + 1));
                    break;
                case 2:
                    mainActivity.Call("getRewardFruit", (eve.landID + 1), (eve.fruidID + 1));
                    break;
                case (int)EventControl.PLANT:
                    mainActivity.Call("getPlantFruit", (eve.landID + 1), (eve.fruidID + 1));
                    break;
                case 4:
                    mainActivity.Call("getUnLockFruit", (eve.landID + 1));
                    break;
                case (int)PlayCloudEntity.FertilizeSpeed:
                    mainActivity.Call("getUseAccelera", (eve.landID + 1));
                    break;
                // Any other eventID is ignored and makes no call.
                default:
                    break;
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }
    /// <summary>
    /// 查看视频清除虫子
    /// </summary>
    /// <param name="id"></param>
    private void lookAdCleanWorm(int id)
    {
        try
        {
            // Here id is already 1-based: it goes to Java unchanged and is lowered by one for
            // GameDataControl, so id 2 reads entry 1.
            bool isShowWorm = GameDataControl.GetIns().getKillWormIsShowAd(id - 1);
            mainActivity.Call("lookAdVideoCleanWorm", id, isShowWorm);
        }
        catch (System.Exception e)
        {
            Debug.Log("lookAdVideoCleanWorm ERROR" + e.Message);
        }
    }
    private void OnLockLandByVideo(int landId)
    {
        try
        {
            mainActivity.Call("lookAdVideoUnLockLand", (landId + 1));
        }
        catch (System.Exception e)
        {
            Debug.Log("lookAdVideoUnLockLand ERROR" + e.Message);
        }
    }
    public void lookAdVideoUnLockLandSuccess()
    {
        // Defers the UI sync by one frame through the coroutine below.
        StartCoroutine(sycnUI());
    }
    private IEnumerator sycnUI()
    {
        yield return null;
        // BroadcastMessage calls setUnLockLand on every component under the root object.
        // DontRequireReceiver stops it from raising an error when no component defines that
        // method.
        transform.root.BroadcastMessage("setUnLockLand", SendMessageOptions.DontRequireReceiver);
    }
}
