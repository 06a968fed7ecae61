/*
 * Holds one plot's LandEntity and keeps its LandShowControl view in step with it. position is the
 * 0-based plot index and is matched against the 1-based landId of incoming RESET_LAND_DATA
 * entries. The set* methods move the status through a fixed cycle: 0 to 4 on UN_LOCK_LAND, 4 to 1
 * on unlock, 1 to HaveSeedState on planting, HaveSeedState to 3 on speed-up, and 3 back to 1 on
 * harvest. When the status doesn't match, they return false and redraw the current data. Every
 * redraw waits one frame in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LandDataControl : MonoBehaviour
{
    /// <summary>
    /// With -1, only a landId of 0 would match this plot.
    /// </summary>
    public int position = -1;
    /// <summary>
    /// 土地参数
    /// </summary>
    private LandEntity mLandData;
    /// <summary>
    /// 土地界面
    /// </summary>
    private LandShowControl landView;

    private void Awake()
    {
        landView = GetComponent<LandShowControl>();
        EventCenter.AddListener<LandEntity>(MyEventType.RESET_LAND_DATA, OnResetLandData);
        EventCenter.AddListener<int>(MyEventType.UN_LOCK_LAND, OnsetUnLockLand);
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener<LandEntity>(MyEventType.RESET_LAND_DATA, OnResetLandData);
        EventCenter.RemoveListener<int>(MyEventType.UN_LOCK_LAND, OnsetUnLockLand);
    }
    private void OnResetLandData(LandEntity arg)
    {
        // position 0 accepts landId 1, and position 7 accepts landId 8.
        if (arg.landId == position + 1)
        {
            mLandData = arg;
            updateMyLand();
        }
    }
    public void setLandDataTime(int time)
    {
        getMyLandEntity.landPlantData.growthLastSecond = time;
    }
    public LandEntity getMyLandEntity
    {
        get
        {
            // Falls back to the shared GameDataControl copy when no broadcast has arrived yet. The
            // set* methods read the field directly, so they see null until a broadcast arrives or
            // this getter has run once.
            if (mLandData == null)
            {
                mLandData = GameDataControl.GetIns().getLandData(position);
            }
            return mLandData;
        }
    }
    /// <summary>
    /// 解锁新的地块
    /// </summary>
    /// <param name="arg"></param>
    public void OnsetUnLockLand(int arg)
    {
        if (mLandData == null)
        {
            Debug.Log("setLockLandData数据为空");
            return;
        }
        // UN_LOCK_LAND carries the index passed to setLockLandData, and only the plot at that
        // index plus one reacts: index 2 reaches position 3.
        if (position != arg + 1)
        {
            return;
        }
        if (mLandData.status == 0)
        {
            Debug.Log("解锁下一块地成功");
            mLandData.status = 4;
        }
        // Redraws even when the status wasn't 0, so the view catches up with whatever the data
        // holds.
        updateMyLand();
    }
    /// <summary>
    /// 解锁地块
    /// </summary>
    /// <param name="index"></param>
    public bool setLockLandData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setLockLandData数据为空");
            return false;
        }
        if (mLandData.status == 4)
        {
            mLandData.status = 1;
            // Redraws this plot, then tells the others, so the plot after this one can become
            // unlockable.
            updateMyLand();
            EventCenter.Broadcast<int>(MyEventType.UN_LOCK_LAND, index);
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }
    public bool setAdVideoLockLandData(int index)//看视频解锁
    {
        if (mLandData == null)
        {
            Debug.Log("看视频解锁 数据为空");
            return false;
        }
        // Unlike setLockLandData, this neither redraws on success nor broadcasts UN_LOCK_LAND.
        if (mLandData.status == 4)
        {
            mLandData.status = 1;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }
    /// <summary>
    /// 种植成功,
    /// </summary>
    /// <param name="index"></param>
    public bool setPlantFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("种植 数据为空");
            return false;
        }
        if (mLandData.status == 1)
        {
            mLandData.status = (int)LandState.HaveSeedState;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }
    /// <summary>
    /// 施肥或者浇水成功,
    /// </summary>
    /// <param name="index"></param>
    public bool setSpeedFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("加入水果变待收获 数据为空");
            return false;
        }
        if (mLandData.status == (int)LandState.HaveSeedState)
        {
            mLandData.status = 3;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }
    /// <summary>
    /// 收获水果
    /// </summary>
    /// <param name="index"></param>
    public bool setRewardFruitData(int index)
    {
        if (mLandData == null)
        {
            Debug.Log("setRewardFruitData数据为空");
            return false;
        }
        if (mLandData.status == 3)
        {
            mLandData.status = 1;
        }
        else
        {
            updateMyLand();
            return false;
        }
        return true;
    }
    /// <summary>
    /// 刷新UI
    /// </summary>
    public void updateMyLand()
    {
        StartCoroutine(updateUILand());
    }
    /// <summary>
    /// The one-frame yield delays the redraw. landView is null when no LandShowControl sits on this
    /// object, and then nothing is drawn.
    /// </summary>
    private IEnumerator updateUILand()
    {
        yield return null;
        if (landView != null)
        {
            landView.updateLand2(mLandData);
        }
    }
}
