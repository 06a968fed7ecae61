/*
 * Drives the locked-land panel. Start and every RESET_LAND_DATA broadcast set the label and video
 * icon from this land's own unlockVideoNum and ignore the event argument, so all instances refresh
 * on any reset. A click advances guide step 5 and then either requests a video unlock with the
 * position or unlocks directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitLockControl : MonoBehaviour
{
    public Text unLockNameTv;
    public Image videoIconImg;

    private int m_LandPos;
    private LandDataControl mLandData;
    void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
        EventCenter.AddListener<LandEntity>(MyEventType.RESET_LAND_DATA, OnResetLandData);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener<LandEntity>(MyEventType.RESET_LAND_DATA, OnResetLandData);
    }

    void OnResetLandData(LandEntity arg)
    {
        if (mLandData.getMyLandEntity.unlockVideoNum > 0)
        {
            videoIconImg.gameObject.SetActive(true);
            // The leading newline moves the label text down one line while the video icon is
            // shown.
            unLockNameTv.text = System.Environment.NewLine + "解锁土地";
        }
        else
        {
            videoIconImg.gameObject.SetActive(false);
            unLockNameTv.text = "解锁土地";
        }
    }

    private void Start()
    {
        if (mLandData.getMyLandEntity.unlockVideoNum > 0)
        {
            videoIconImg.gameObject.SetActive(true);
            unLockNameTv.text = System.Environment.NewLine + "解锁土地";
        }
        else
        {
            videoIconImg.gameObject.SetActive(false);
            unLockNameTv.text = "解锁土地";
        }
    }

    //右侧需要解锁状态，点击打开解锁窗口
    public void onClickUnLockPlant()
    {
        GameGuide.guide.onClickStep5();
        if (mLandData.getMyLandEntity.unlockVideoNum > 0)
        {
            EventCenter.Broadcast<int>(MyEventType.LOCK_LAND_BY_VIDEO, m_LandPos);
        }
        else
        {
            setUnLockLand();
        }
    }

    public void setUnLockLand()
    {
        // On success the sync request with event 4 is broadcast before the land refreshes, and
        // UN_LOCK_LAND then announces the position; on failure nothing is broadcast.
        if (mLandData.setAdVideoLockLandData(m_LandPos))
        {
            EventBean e = new EventBean();
            e.eventID = 4;
            e.landID = m_LandPos;
            EventCenter.Broadcast<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, e);
            mLandData.updateMyLand();
            EventCenter.Broadcast<int>(MyEventType.UN_LOCK_LAND, m_LandPos);
        }
        else
        {
            Debug.Log("解锁失败"+ m_LandPos);
        }
    }
}
