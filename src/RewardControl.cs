/*
 * Harvests one land's ripe crop on click. Awake caches the land position. When LandDataControl
 * accepts the reward, the counter goes up, guide step 4 fires, a sync request with event 2 and the
 * crop index is broadcast, and both harvest animations start.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardControl : MonoBehaviour
{
    public GameObject getFruit;
    public GameObject getFruit2;

    private int m_LandPos;
    private LandDataControl mLandData;

    /// <summary>
    /// Counts this instance's successful harvests since it loaded; only onClickRewardFruit changes
    /// the count and getFruitNum reads it.
    /// </summary>
    int fruitNum;
    void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
    }

    private void Start()
    {
        updateFruitNum();
    }

    public int getFruitNum
    {
        get
        {
            return fruitNum;
        }
    }

    public void updateFruitNum()
    {
    }

    public void onClickRewardFruit()
    {
        // A position of -1 ignores the click, and the reward audio plays before the data call
        // whether or not that call succeeds.
        if (m_LandPos != -1)
        {
            MusicPlayerControl.music.playgetRewardAudio();
            if (mLandData.setRewardFruitData(m_LandPos))
            {
                fruitNum += 1;
                GameGuide.guide.onClickStep4();
                //发送后台成熟播放动画领取奖励
                EventBean e = new EventBean();
                e.eventID = 2;
                e.landID = m_LandPos;
                // Like SET_FRUIT_TYPE, this sends plantId minus one, the 0-based index; FarmEvent
                // adds one for the host.
                e.fruidID = mLandData.getMyLandEntity.landPlantData.plantId - 1;
                EventCenter.Broadcast<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, e);

                //播放收获动画
                getFruit.SetActive(true);
                getFruit2.SetActive(true);
            }
            else
            {
                Debug.Log("收获水果失败");
            }
            
        }
       
    }
}
