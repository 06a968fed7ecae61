/*
 * Requests home data on Start, then fills the home screen from the JSON passed to OnHomeInfoData.
 * That data sets the avatar, starts the guide, shows the accelerator count and check-in text, and
 * drives a per-second countdown for the fertilizer speed-up. Each data call stops the previous
 * countdown before starting another, so only one coroutine decrements cloudSpeedTime at a time.
 * CloudSpeedTime lets other scripts read or reset the remaining seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class HomeControl : MonoBehaviour
{
    public Text titleAccNumTv;
    public Text clockInTv;
    public RawImage wx_img;
    public Text cloudSpeedTimeTv;
    public Image timeBg;
    public Image shifeibg;

    ///<summary>Seconds left on the speed-up countdown</summary>
    private int cloudSpeedTime;
    private Coroutine timeControl;

    // Use this for initialization
    void Start()
    {
        //进入页面更新下所有的信息
        EventCenter.Broadcast(MyEventType.REQUEST_HOME_INFO_DATA);
    }

    //主页信息
    public void OnHomeInfoData(string json)
    {

        HomeInfoEntity homeInfo = JsonUtility.FromJson<HomeInfoEntity>(json);
        if (UnityUtil.StrIsNotNull(homeInfo.headImageUrl))
        {
            StartCoroutine(LoadUserWxImg(homeInfo.headImageUrl));
        }

        // isNewUser 1 starts the tutorial, and any other value shows the returning-user layout.
        // showGuide ignores every call after the first.
        if (homeInfo.isNewUser == 1)
        {
            GameGuide.guide.showGuide(true);
        }
        else
        {
            GameGuide.guide.showGuide(false);
        }


        //仙气值
        titleAccNumTv.text = "x " + homeInfo.acceleratorsNum;

        //每日签到文案
        clockInTv.text = homeInfo.clockInText;

        //停止上次的进度
        if (timeControl != null)
            StopCoroutine(timeControl);

        //加快时间
        cloudSpeedTime = homeInfo.useFertilizeCountdownSecond;

        // A zero or negative countdown hides the timer without starting the coroutine.
        if (cloudSpeedTime > 0)
        {
            cloudSpeedTimeTv.text = cloudSpeedTime + " s";
            timeBg.gameObject.SetActive(true);
            timeControl = StartCoroutine(timeConteller());
        }
        else
        {
            timeBg.gameObject.SetActive(false);
        }
    }

    IEnumerator LoadUserWxImg(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // If the download fails, the avatar keeps its current texture; the request is disposed
        // either way.
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            wx_img.texture = www.texture;
        }
        www.Dispose();
    }

    public int CloudSpeedTime
    {
        get
        {
            return cloudSpeedTime;
        }
        set
        {
            cloudSpeedTime = value;
        }
    }

    IEnumerator timeConteller()
    {
        while (cloudSpeedTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1f);
            // Waits one real second per pass, unaffected by Time.timeScale. For example, a start
            // value of 3 shows 2, 1, then 0. On the next pass the timer is hidden and the
            // coroutine stops itself.
            if (cloudSpeedTime <= 0)
            {
                timeBg.gameObject.SetActive(false);
                StopCoroutine(timeControl);
            }
            else {
                cloudSpeedTime--;
            }
            cloudSpeedTimeTv.text = cloudSpeedTime + " s";
        }
    }

}
