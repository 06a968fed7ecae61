/*
 * Shows one of five state panels for a land and hides the other four, based on the land's status.
 * Start caches LandDataControl and renders from its entity, while updateLand2 renders from an
 * entity the caller passes. landType first broadcasts the crop index for sprite swapping and
 * clears bug tips on the attached PlantControl. It then switches on status and records in
 * GameDataControl whether the land is in state 1. For the growing state it also closes the plant
 * shop and restarts the timer.
 */
using UnityEngine;
using DG.Tweening;

public class LandShowControl : MonoBehaviour
{
    public GameObject UnLockLand;
    public GameObject WaitLockLand;
    public GameObject LockLandPlant;
    public GameObject LockLandPlantReward;
    public GameObject LockLandUnPlant;

    CanvasGroup m_CanvasGroup;

    //土地种子生命时间
    public PlantControl time;

    private LandDataControl mLandData;
    private LandEntity entity;

    void Start()
    {
        mLandData = GetComponent<LandDataControl>();
        updateLand();
    }

    /// <summary>
    /// One EventBean is reused for every SET_FRUIT_TYPE broadcast from this component, so its
    /// values are overwritten on the next call and listeners should read them during the broadcast.
    /// </summary>
    EventBean e = new EventBean();
    public void updateLand()
    {
        entity = mLandData.getMyLandEntity;
        if (entity != null)
        {
            landType(entity.status, entity);
            return;
        }
        // A missing entity becomes status -1, which falls to the default branch and shows the
        // unlocked panel.
        landType(-1, null);
    }

    public void updateLand2(LandEntity bean)
    {
        entity = bean;
        if (entity != null)
        {
            landType(entity.status, entity);
            return;
        }
        landType(-1, null);
    }
    public void landType(int type,LandEntity en)
    {
       if(en != null)
        {
            if (en.landPlantData !=  null)
            {
                // Only planted lands send sprites, and both ids are shifted to 0-based: landId 2
                // with plantId 3 sends landID 1 and fruidID 2.
                if (en.landPlantData.plantId > 0)
                {
                    e.landID = en.landId - 1;
                    e.fruidID = en.landPlantData.plantId - 1;
                    EventCenter.Broadcast<EventBean>(MyEventType.SET_FRUIT_TYPE, e);
                }
            }
        }
        if (time != null)
        {
            time.GoneBugTips();
        }
        // Statuses 0, 1, 3 and 4 are literals, and the growing case uses LandState.HaveSeedState,
        // whose value must differ from those because C# rejects duplicate case labels.
        switch (type)
        {
            case 0:
                //已解锁
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);

                GameDataControl.GetIns().SetPlantType(mLandData.position, false);
                break;
            case 1:
                //种植成功
                showLand(LockLandUnPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlantReward);
                // Only status 1 records true with SetPlantType; every other branch, including
                // default, records false.
                GameDataControl.GetIns().SetPlantType(mLandData.position, true);
                break;
            case (int)LandState.HaveSeedState:
                //种植果树动画
                showLand(LockLandPlant);
                dissmissLand(LockLandPlantReward);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                GameDataControl.GetIns().SetPlantType(mLandData.position, false);
                EventCenter.Broadcast(MyEventType.CLOSE_PLANT_SHOP);
                if (time != null)
                {
                    time.initTime(en);
                }
                break;
            case 3:
                //种植成功奖励收获
                showLand(LockLandPlantReward);
                dissmissLand(LockLandPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                GameDataControl.GetIns().SetPlantType(mLandData.position, false);
                break;
            case 4:
                //需要解锁
                showLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                GameDataControl.GetIns().SetPlantType(mLandData.position, false);
                break;
            default:
                Debug.Log("没有地块数据");
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                GameDataControl.GetIns().SetPlantType(mLandData.position, false);
                break;
        }
    }

    /// <summary>
    /// Panels stay active and are hidden through CanvasGroup alpha, interactable and
    /// blocksRaycasts, so a hidden panel neither shows nor takes clicks, and each panel object
    /// needs a CanvasGroup.
    /// </summary>
    void showLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 1f;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }
    void dissmissLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        m_CanvasGroup.alpha = 0f;
        m_CanvasGroup.interactable = false;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
