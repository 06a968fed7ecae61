/*
 * Plays one-shot sound effects for button clicks, rewards and watering, triggered by EventCenter
 * events or called directly through the static music instance. Each sound is skipped unless
 * GameDataControl.isOpenMusic() returns 0, the same setting UnityToAndroid writes when sound is
 * toggled.
 */
using UnityEngine;
using System.Collections;
public class MusicPlayerControl : MonoBehaviour
{
    public AudioClip btnClickAudio;
    public AudioClip btnRewardAudio;
    public AudioClip waterAudio;
    /// <summary>
    /// Set in Awake, so it refers to the instance whose Awake ran most recently; UnityToAndroid
    /// calls through it directly.
    /// </summary>
    public static MusicPlayerControl music;
    private void Awake()
    {
        music = this;
        EventCenter.AddListener(MyEventType.PLAY_AUDIO_BTN, playBtnAudio);
        EventCenter.AddListener(MyEventType.PLAY_AUDIO_REWARD, playgetRewardAudio);
        EventCenter.AddListener(MyEventType.PLAY_AUDIO_WATEWR, playColudWaterAudio);
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener(MyEventType.PLAY_AUDIO_BTN, playBtnAudio);
        EventCenter.RemoveListener(MyEventType.PLAY_AUDIO_REWARD, playgetRewardAudio);
        EventCenter.RemoveListener(MyEventType.PLAY_AUDIO_WATEWR, playColudWaterAudio);
    }
    public void playBtnAudio()
    {
        if (GameDataControl.GetIns().isOpenMusic() != 0)
        {
            return;
        }
        StartCoroutine(playAtdio(1));
    }
    public void playgetRewardAudio()//领取奖励
    {
        if (GameDataControl.GetIns().isOpenMusic() != 0)
        {
            return;
        }
        StartCoroutine(playAtdio(2));
    }
    public void playColudWaterAudio()//喷水
    {
        if (GameDataControl.GetIns().isOpenMusic() != 0)
        {
            return;
        }
        StartCoroutine(playAtdio(3));

    }
    private void playAudioSync()
    {
        AudioSource.PlayClipAtPoint(btnClickAudio, transform.position);
    }
    IEnumerator playAtdio(int type)
    {
        // Waits one frame, then PlayClipAtPoint creates a temporary AudioSource at this object's
        // position. Type 1 plays the click clip, 2 the reward clip and 3 the water clip; any other
        // value plays nothing.
        yield return null;
        if (type == 1)
        {
            AudioSource.PlayClipAtPoint(btnClickAudio, transform.position);
        }
        if (type == 2)
        {
            AudioSource.PlayClipAtPoint(btnRewardAudio, transform.position);
        }
        if (type == 3)
        {
            AudioSource.PlayClipAtPoint(waterAudio, transform.position);
        }
    }
}
