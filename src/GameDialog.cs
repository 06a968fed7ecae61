/*
 * Opens and closes three dialogs. The lock-land dialog opens on an UN_LOCK_LAND event and ignores
 * the event's int argument. That listener is added in Awake and removed in OnDestroy, so a
 * destroyed dialog is not called. The fairy and box dialogs open from button handlers, which play
 * the button sound, report a click before showing the dialog and report a show after. Each close
 * handler plays the sound and hides its dialog.
 */
using UnityEngine;

public class GameDialog : MonoBehaviour
{
    public GameObject LockLandDialog;

    public GameObject FairyRewardDialog;

    public GameObject BoxRewardDialog;

    void Awake()
    {
        EventCenter.AddListener<int>(MyEventType.UN_LOCK_LAND, OnLockLandDialog);

    }

    void OnDestroy()
    {
        EventCenter.RemoveListener<int>(MyEventType.UN_LOCK_LAND, OnLockLandDialog);
    }

    void OnLockLandDialog(int arg)
    {
        LockLandDialog.SetActive(true);
    }

    public void OnClickOpenFairyReward()
    {
        MusicPlayerControl.music.playBtnAudio();
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "flower_click");
        FairyRewardDialog.SetActive(true);
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "flower_show");
    }

    public void OnClickOpenBoxReward()
    {
        MusicPlayerControl.music.playBtnAudio();
        //精灵宝箱初始化
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "box_click");
        BoxRewardDialog.SetActive(true);
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "box_show");
    }

    public void OnClickLockLandPlant()
    {
        MusicPlayerControl.music.playBtnAudio();
        LockLandDialog.SetActive(false);
    }

    public void OnClickCloseFairyRewardDialog()
    {
        MusicPlayerControl.music.playBtnAudio();
        FairyRewardDialog.SetActive(false);
    }

    public void OnClickCloseBoxRewardDialog()
    {
        MusicPlayerControl.music.playBtnAudio();
        BoxRewardDialog.SetActive(false);
    }
}
