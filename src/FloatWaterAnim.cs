/*
 * Each time the object is enabled, it plays a watering sound, tilts the bottle 90° over 0.5 s,
 * then moves the drop to local y -70 over 0.5 s. When the drop lands, the bottle and drop are
 * reset and the linked PlantControl, if one is set, is told to showFlyTime. This object then hides
 * itself so it can replay.
 */
using DG.Tweening;
using UnityEngine;

public class FloatWaterAnim : MonoBehaviour
{
    public GameObject waterBottleObj;
    public GameObject waterDrop;
    public PlantControl plantControl;

    void OnEnable()
    {
        MusicPlayerControl.music.playColudWaterAudio();
        Sequence sequence = DOTween.Sequence();
        sequence.Append(waterBottleObj.transform.DOLocalRotate(new Vector3(0, 0, 90), 0.5f).OnComplete(dissmissAnimation));
        sequence.Append(waterDrop.transform.DOLocalMoveY(-70, 0.5f).OnComplete(dissmissAnimation2));

    }

    void dissmissAnimation()
    {
        Debug.Log("动画完成1");
    }

    void dissmissAnimation2()
    {
        Debug.Log("动画完成2");
        waterBottleObj.transform.rotation = Quaternion.identity;
        // This reset position is where the drop starts on the next run.
        waterDrop.transform.localPosition = new Vector3(-40, -30, 0);

        if (plantControl != null)
        {
            plantControl.showFlyTime();
        }

        transform.gameObject.SetActive(false);
    }
}
