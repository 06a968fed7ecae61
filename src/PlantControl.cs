/*
 * Runs the growth countdown and the water, fertilizer and worm prompts for one land. Awake takes
 * the land position from the parent LandDataControl and listens for UseWaterSuccess, which is
 * filtered by that position, and for UseFoodSuccess, which every instance receives. initTime loads
 * the remaining, total and worm-hold seconds and restarts a coroutine that ticks once per real
 * second, updates the bar and text, and holds at the worm point. At zero the coroutine sets the
 * land's time to 0 and refreshes the land if setSpeedFruitData returns true. Worm-cleaning and
 * fertilizing clicks are broadcast as REQUEST_SYCN_LAND_LIST events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class PlantControl : MonoBehaviour
{
    public GameObject flyParent;
    //飞行时钟
    public GameObject flyClock;
    //飞行水滴
    public GameObject flyWater;
    //施肥特效
    public GameObject floatPlantFoodAnim;

    public GameObject floatWaterObj;//播种后飘水
    public GameObject floatWormObj;//12点除虫
    public GameObject floatWormTipsObj;//12-24点的除虫提示
    public CanvasGroup mTimerCG;

    public RewardControl landReward;
    Coroutine timeControl;

    int totalTime;

    //48小时内的场景变换
    int fruitTime = -3;

    //暂停时间
    bool isPauseTime = false;
    //暂停时间
    int stopTime;
    //时间进度
    public Image progressBarImg;
    //时间
    public Text fruitTimeTv;


    FarmControl landFarm;

    private int m_LandPos;
    private LandDataControl mLandData;

    bool isVideoWater = false;

    //浇水后的5秒等待结束的时间
    float showWaterTime;

    private void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
        EventCenter.AddListener<int>(MyEventType.UseWaterSuccess, OnUseWaterSuccess);
        EventCenter.AddListener(MyEventType.UseFoodSuccess, showCloudSpeedFlyTime);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener<int>(MyEventType.UseWaterSuccess, OnUseWaterSuccess);
        EventCenter.RemoveListener(MyEventType.UseFoodSuccess, showCloudSpeedFlyTime);
    }

    //使用浇水
    void OnUseWaterSuccess(int arg)
    {
        if (arg == m_LandPos)
        {
            GameGuide.guide.onClickStep3();
            flyWater.SetActive(true);
            floatWaterObj.SetActive(false);
        }
    }
    //看视频拿浇水瓶子
    public void onVideoBottle()
    {
        // With no time left, the bottle does not animate: it calls setSpeedFruitData and, on
        // success, zeroes the stored time and refreshes the land.
        if (fruitTime <= 0)
        {
            if (mLandData.setSpeedFruitData(m_LandPos))
            {
                mLandData.setLandDataTime(0);
                mLandData.updateMyLand();
            }
            return;
        }
        isVideoWater = true;
        flyWater.SetActive(true);
        floatWaterObj.SetActive(false);
    }

    //点击除虫
    public void onClickCleanWorm()
    {
        if (m_LandPos != -1)
        {
            MusicPlayerControl.music.playBtnAudio();
            EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "stop_click");
            LandEvent((int)PlayCloudEntity.CleanWorm, m_LandPos);
            
        }
    }
    //施肥飘字
    public void onClickSpeedFruit()
    {
        MusicPlayerControl.music.playBtnAudio();
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "speedup_click");
        LandEvent((int)PlayCloudEntity.FertilizeSpeed, m_LandPos);
    }

    //5秒钟后使用浇水，
    public void showFlyTime()
    {

        // showWaterTime keeps setPauseTime from showing the water prompt for 5 seconds, and
        // waitFiveSecend turns the prompt back on once they pass.
        showWaterTime = Time.time + 5;
        StartCoroutine(waitFiveSecend());
        // The clock spawns under flyParent at local (0, 0, -20) and flies with the watering
        // minutes from config.
        Vector3 pos = new Vector3(0, 0, -20);
        GameObject fly = Instantiate(flyClock, pos, Quaternion.identity);
        fly.transform.SetParent(flyParent.transform);
        fly.transform.localPosition = pos;
        fly.GetComponent<Clock_Fly>().startMove(GameDataControl.GetIns().mGameConfig.gameValue.acceleratorsReduceMinute);
    }

    //施肥后加速一個小時
    public void showCloudSpeedFlyTime()
    {
        Debug.Log("收到了消息showCloudSpeedFlyTime");
        // UseFoodSuccess carries no land id, so each instance checks for itself, and only lands
        // that are still counting down, not held at worms and in the growing state play the
        // effect.
        if (fruitTime > 0 && !isPauseTime && mLandData.getMyLandEntity.status == (int)LandState.HaveSeedState)
        {
            MusicPlayerControl.music.playColudWaterAudio();
            floatPlantFoodAnim.SetActive(true);

            //飞行动画
            StartCoroutine(crearFlyTimeClock(GameDataControl.GetIns().mGameConfig.gameValue.fertilizeReduceMinute));
        }
      
    }

    IEnumerator crearFlyTimeClock(int timeMin)
    {
        //延时播放动画，加自然的感觉
        yield return new WaitForSeconds(1.2f);
        Vector3 pos = new Vector3(0, 0, -20);
        GameObject fly = Instantiate(flyClock, pos, Quaternion.identity);
        fly.transform.SetParent(flyParent.transform);
        fly.transform.localPosition = pos;
        fly.GetComponent<Clock_Fly>().startMove(timeMin);
    }

    IEnumerator waitFiveSecend()
    {
        yield return new WaitForSeconds(5);
        floatWaterObj.SetActive(true);
    }

    public void GoneBugTips()
    {
        if (floatWormTipsObj.activeSelf)
        {
            floatWormTipsObj.SetActive(false);
        }
    }

    #region 设置果树土地信息
    public void initTime(LandEntity entity)
    {
        if(entity != null)
        {
            setTime(entity);
        }
    }
    #endregion

    #region 获取土地信息启动倒计时
    //设置中间计时器浮游种子生命周期
    void setTime(LandEntity entity)
    {
        stopTime = entity.landPlantData.appearWormCountdownSecond;
        totalTime = entity.landPlantData.growthAllSecond;
        fruitTime = entity.landPlantData.growthLastSecond;
        Debug.Log(transform.name+"现在的时间是"+ fruitTime);
        // setPauseTime runs before the coroutine starts, so a land loaded exactly at its worm
        // point shows the worm prompt at once.
        setPauseTime(fruitTime);
        // Stopping the old coroutine first keeps a reload from leaving two timers decrementing the
        // same fruitTime.
        if (timeControl != null)
        {
            StopCoroutine(timeControl);
        }
        timeControl = StartCoroutine(timeConteller());
    }

    IEnumerator timeConteller()
    {
        fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
        while (fruitTime >= 0)
        {
            if (progressBarImg != null)
            {
                // Fill is the elapsed share: totalTime 3600 with 900 seconds left gives 1 - 0.25 =
                // 0.75.
                progressBarImg.fillAmount = (float)(1 - (double)fruitTime / totalTime);
            }
            yield return new WaitForSecondsRealtime(1);
            if (fruitTime <= 0)
            {
                // Stops this same coroutine so it does not resume after its next yield, and the
                // stored time is zeroed even when setSpeedFruitData fails.
                StopCoroutine(timeControl);
                mLandData.setLandDataTime(0);
                if (mLandData.setSpeedFruitData(m_LandPos))
                {
                    GameGuide.guide.onClickStep3();
                    mLandData.updateMyLand();
                }
            }
            else
            {
                setPauseTime(fruitTime);
                // While held, fruitTime does not change, so setPauseTime keeps matching stopTime
                // on every tick until setTime loads new data. Example: 100 seconds left with
                // stopTime 60 counts from 100 down to 60 and holds at 60.
                if (isPauseTime == false)
                {
                    fruitTime -= 1;
                }
            }
            fruitTimeTv.text = UnityUtil.getCountdown(fruitTime);
        }

    }

    /// <summary>
    /// 判断是否暂停果树倒计时
    /// </summary>
    /// <param name="currentTime">当前时间</param>
    void setPauseTime(int currentTime)
    {
        // A stopTime of 0 disables the hold, and a match hides the timer and the water prompt and
        // shows both worm objects.
        if (stopTime == currentTime && stopTime != 0)
        {
            isPauseTime = true;
            if (!floatWormObj.activeSelf)
            {
                floatWormObj.SetActive(true);
            }
            if (!floatWormTipsObj.activeSelf)
            {
                floatWormTipsObj.SetActive(true);
            }
            if (floatWaterObj.activeSelf)
            {
                floatWaterObj.SetActive(false);
            }
            mTimerCG.alpha = 0;
        }
        else
        {
            isPauseTime = false;
            // The water prompt stays hidden while the water flies and for the 5 seconds after it.
            if (!floatWaterObj.activeSelf && !flyWater.activeSelf && Time.time >= showWaterTime)
            {
                floatWaterObj.SetActive(true);
            }
            if (floatWormObj.activeSelf)
            {
                floatWormObj.SetActive(false);
            }
            if (floatWormTipsObj.activeSelf)
            {
                floatWormTipsObj.SetActive(false);
            }
            mTimerCG.alpha = 1;
        }
    }

    EventBean e;

    /// <summary>
    /// A fresh EventBean is built for each click so earlier broadcasts keep their values, and only
    /// eventID and landID are set.
    /// </summary>
    void LandEvent(int eventId, int landId)
    {
        e = new EventBean();
        e.eventID = eventId;
        e.landID = landId;

        EventCenter.Broadcast<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, e);
    }
    #endregion
}
