/*
 * Receives JSON results for farm actions, decodes them into LandEntity or LandListEntity, and
 * passes them on over EventCenter. RESET_LAND_DATA lets each plot refresh itself, EVENT_REPORT
 * forwards a report key, and some actions also raise guide or audio events. plantNum counts
 * planted plots and feeds the guide's step 7. On start, and each time the app returns to the
 * foreground, the class broadcasts data requests instead of fetching data itself.
 */
using UnityEngine;

public class FarmControl : MonoBehaviour
{
    /// <summary>
    /// Raised on each planting, lowered on each harvest, and recounted from scratch in
    /// ResetGameData.
    /// </summary>
    private int plantNum;
    private void Awake()
    {
    }
    void Start()
    {
        EventCenter.Broadcast(MyEventType.REQUEST_LAND_LIST);
    }
    //使用化肥加速成功
    public void OnUseFoodSuccess()
    {
        GameGuide.guide.onClickStep7();
        Debug.Log("发送消息了");
        EventCenter.Broadcast(MyEventType.UseFoodSuccess);
        EventCenter.Broadcast(MyEventType.PLAY_AUDIO_WATEWR);
    }
    //使用化水加速成功
    public void OnUseWaterSuccess(string json)
    {
        LandEntity data = JsonUtility.FromJson<LandEntity>(json);
        // landId is 1-based while UseWaterSuccess listeners get a 0-based index, so landId 3 is
        // sent as 2.
        EventCenter.Broadcast(MyEventType.UseWaterSuccess, data.landId - 1);
        EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data);
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "speedup");
    }
    //消灭害虫成功
    public void OnCleanBugSuccess(string json)
    {
        LandEntity data = JsonUtility.FromJson<LandEntity>(json);
        EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data);
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "stop");
    }
    /// <summary>
    /// 解锁成功
    /// </summary>
    /// <param name="json"></param>
    public void OnLockLandSuccess(string json)
    {
        LandEntity data = JsonUtility.FromJson<LandEntity>(json);
        EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data);
    }
    /// <summary>
    /// 种植成功
    /// </summary>
    /// <param name="json"></param>
    public void OnPlantSuccess(string json)
    {
        LandEntity data = JsonUtility.FromJson<LandEntity>(json);
        // The report key appends the plant id, so plantId 7 reports as "plant7".
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "plant" + data.landPlantData.plantId);
        EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data);

        plantNum++;
        GameGuide.guide.showStep7(plantNum);
    }
    /// <summary>
    /// 收获成功
    /// </summary>
    /// <param name="json"></param>
    public void OnRewardSuccess(string json)
    {
        plantNum--;
        LandEntity data = JsonUtility.FromJson<LandEntity>(json);
        EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data);
    }
    public void ResetGameData(string json)
    {
        LandListEntity data = JsonUtility.FromJson<LandListEntity>(json);
        // Recounts from zero so earlier increments and decrements don't carry over. A plot counts
        // when its status is HaveSeedState or 3, the two states that setPlantFruitData and
        // setSpeedFruitData move a planted plot into.
        plantNum = 0;
        for (int i = 0; i < data.landList.Length; i++)
        {
            if (data.landList[i].status == (int)LandState.HaveSeedState || data.landList[i].status == 3)
            {
                plantNum++;
            }
            // Every entry is broadcast, and each LandDataControl keeps only the one whose landId
            // matches its position.
            EventCenter.Broadcast(MyEventType.RESET_LAND_DATA, data.landList[i]);
        }

    }
    /// <summary>
    /// 从后台切换到前台刷新一下数据
    /// </summary>
    /// <param name="pauseStatus"></param>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("进入后台");
        }
        else
        {
            Debug.Log("进入前台");
            EventCenter.Broadcast(MyEventType.REQUEST_HOME_INFO_DATA);
            EventCenter.Broadcast(MyEventType.REQUEST_ORDER_DATA);
            EventCenter.Broadcast(MyEventType.REQUEST_LAND_LIST);
        }
    }
}
