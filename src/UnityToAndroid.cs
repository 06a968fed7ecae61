/*
 * Connects the home screen to the Android activity. EventCenter requests for home info, orders,
 * the plot list and event reports become named Java calls. Public click handlers open Java-side
 * pages, play the click sound and send a report key. The class also owns the background music,
 * starting or pausing it from the saved music tag and switching the two icons. Each Java call sits
 * in try/catch, so a missing activity or a failed call is only logged.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UnityToAndroid : MonoBehaviour
{
    private AudioSource audio;
    /// <summary>
    /// Assigned from this object's AudioSource in Awake; it carries the background music that
    /// initSound and onClickMusic play or pause.
    /// </summary>
    public AudioSource Audio { get => audio; set => audio = value; }
    private AndroidJavaObject mainActivity;

    public GameObject musicCloseImg;
    public GameObject musicOpenImg;
    void Awake()
    {
        Audio = GetComponent<AudioSource>();
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch (System.Exception e)
        {
            Debug.Log("Init" + e.Message);
        }
        // Runs before the listeners are added and uses musicCloseImg and musicOpenImg, so both
        // must be assigned.
        initSound();
        EventCenter.AddListener(MyEventType.REQUEST_HOME_INFO_DATA, OnRequestHomeInfo);
        EventCenter.AddListener(MyEventType.REQUEST_ORDER_DATA, OnRequestOrder);
        EventCenter.AddListener(MyEventType.REQUEST_LAND_LIST, OnRequestLandList);
        EventCenter.AddListener<string>(MyEventType.EVENT_REPORT, OnEventReport);
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener(MyEventType.REQUEST_HOME_INFO_DATA, OnRequestHomeInfo);
        EventCenter.RemoveListener(MyEventType.REQUEST_ORDER_DATA, OnRequestOrder);
        EventCenter.RemoveListener(MyEventType.REQUEST_LAND_LIST, OnRequestLandList);
        EventCenter.RemoveListener<string>(MyEventType.EVENT_REPORT, OnEventReport);
    }
    /// <summary>
    /// 请求首页数据
    /// </summary>
    private void OnRequestHomeInfo()
    {
        try
        {
            mainActivity.Call("getHomeInfo");
        }
        catch (System.Exception e)
        {
            Debug.Log("请求首页信息" + e.Message);
        }
    }
    /// <summary>
    /// 刷新首页订单
    /// </summary>
    private void OnRequestOrder()
    {
        try
        {
            mainActivity.Call("getOrderList");
        }
        catch (System.Exception e)
        {
            Debug.Log("订单信息" + e.Message);
        }
    }
    /// <summary>
    /// 请求所有地块数据
    /// </summary>
    private void OnRequestLandList()
    {
        try
        {
            // Passes 2, where LoadIngGame's first request passes 1.
            mainActivity.Call("getListLandNew", 2);
        }
        catch (System.Exception e)
        {
            Debug.Log("地块列表" + e.Message);
        }
    }
    /// <summary>
    /// 跳转到设置页
    /// </summary>
    public void OnClickUserInfo()
    {

        try
        {
            mainActivity.Call("onclickHead");
            // The report is sent only when the Java call didn't throw, because both lines share
            // the try block.
            OnEventReport("settings_click");
        }
        catch (System.Exception e)
        {
            Debug.Log("头像点击" + e.Message);
        }
    }
    /// <summary>
    /// 兑换现金
    /// </summary>
    public void OnClickDuihuan(int type)
    {
        // Type 0 reports "progress_click" and any other value reports "exchange_click"; both then
        // make the same cashExchange call.
        if (type == 0)
        {
            EventCenter.Broadcast(MyEventType.EVENT_REPORT, "progress_click");
        }
        else
        {
            EventCenter.Broadcast(MyEventType.EVENT_REPORT, "exchange_click");
        }
        // The sound and the guide's step 6 run before the Java call, so they happen even if that
        // call fails.
        MusicPlayerControl.music.playBtnAudio();
        GameGuide.guide.onClickStep6();
        try
        {
            mainActivity.Call("cashExchange");
        }
        catch (System.Exception e)
        {
            Debug.Log("兑换弹窗" + type + e.Message);
        }
    }
    /// <summary>
    /// 每日任务
    /// </summary>
    public void OnClickDayDayTask()
    {
        MusicPlayerControl.music.playBtnAudio();
        try
        {
            mainActivity.Call("getCoin");
            EventCenter.Broadcast(MyEventType.EVENT_REPORT, "task_daily_click");
        }
        catch (System.Exception e)
        {
            Debug.Log("每日任务点击" + e.Message);
        }
    }
    /// <summary>
    /// 福利任务
    /// </summary>
    public void OnClickWelfareTask()
    {
        MusicPlayerControl.music.playBtnAudio();
        try
        {
            mainActivity.Call("oneveryDayWelfareClick");
            EventCenter.Broadcast(MyEventType.EVENT_REPORT, "task_senior_click");
        }
        catch (System.Exception e)
        {
            Debug.Log("福利任务点击" + e.Message);
        }
    }
    /// <summary>
    /// 打卡提现
    /// </summary>
    public void OnClickClockInCrash()
    {
        // Unlike most click handlers, this one plays no click sound, and neither does
        // OnClickUserInfo.
        try
        {
            mainActivity.Call("clockInMakeMoney");
            OnEventReport("checkin_click");
        }
        catch (System.Exception e)
        {
            Debug.Log("打卡提现" + e.Message);
        }
    }
    /// <summary>
    /// 仓库
    /// </summary>
    public void OnClickChangku()
    {
        MusicPlayerControl.music.playBtnAudio();
        try
        {
            mainActivity.Call("showWareHouseDialog");
        }
        catch (System.Exception e)
        {
            Debug.Log("仓库" + e.Message);
        }
    }
    /// <summary>
    /// 全部加速施肥
    /// </summary>
    public void OnClickUseFood()
    {
        MusicPlayerControl.music.playBtnAudio();
        // Advances guide step 7 before the Java call; FarmControl.OnUseFoodSuccess also calls
        // onClickStep7.
        GameGuide.guide.onClickStep7();
        try
        {
            mainActivity.Call("allUseFood");
            EventCenter.Broadcast(MyEventType.EVENT_REPORT, "allspeedup_click");
        }
        catch (System.Exception e)
        {
            Debug.Log("施肥加速" + e.Message);
        }
    }
    //开宝箱
    public void OnClickOpenBox(int type)
    {
        MusicPlayerControl.music.playBtnAudio();
        try
        {
            mainActivity.Call("clickOpenBox", type);
        }
        catch (System.Exception e)
        {
            Debug.Log("开宝箱" + e.Message);
        }
    }
    /// <summary>
    /// 事件报点
    /// </summary>
    /// <param name="key"></param>
    private void OnEventReport(string key)
    {
        try
        {
            // Every report goes out as the key with an empty second argument.
            mainActivity.Call("GameEvent", key, "");
        }
        catch (System.Exception e)
        {
            Debug.Log("请求首页信息" + e.Message);
        }
    }
    #region MusicImg
    void initSound()
    {
        // 0 means sound on, matching MusicPlayerControl, which plays effects only when
        // isOpenMusic() returns 0.
        if (GameDataControl.GetIns().isOpenMusic() == 0)
        {
            Audio.Play();
            musicCloseImg.gameObject.SetActive(false);
            musicOpenImg.gameObject.SetActive(true);
        }
        else
        {
            Audio.Pause();
            musicCloseImg.gameObject.SetActive(true);
            musicOpenImg.gameObject.SetActive(false);
        }
    }
    public void onClickMusic(int isOpen)
    {
        if (isOpen == 0)
        {
            Audio.Play();
            musicCloseImg.gameObject.SetActive(false);
            musicOpenImg.gameObject.SetActive(true);
            OnEventReport("sound_on");
        }
        else
        {
            Audio.Pause();
            musicCloseImg.gameObject.SetActive(true);
            musicOpenImg.gameObject.SetActive(false);
            OnEventReport("sound_off");
        }
        // Saved after updating the player and icons, so the next initSound and every
        // MusicPlayerControl check read the new value.
        GameDataControl.GetIns().setMusicTag(isOpen);

    }
    #endregion

}
