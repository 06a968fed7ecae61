using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FlyFruitAnim : MonoBehaviour
{
    public GameObject targetObj;
    private Vector3 targetV;

    /// <summary>
    /// If targetObj is null, targetV keeps its last value, or zero the first time.
    /// </summary>
    void OnEnable()
    {
        if (targetObj != null)
        {
            targetV = targetObj.transform.position;
        }

        transform.DOMove(targetV, 0.7f).SetEase(Ease.Linear).OnComplete(dissmissFlyFruit);
    }

    /// <summary>
    /// The target's Animator is disabled during the 1.4x pulse so it cannot overwrite the scale;
    /// onPlayEnd turns it back on.
    /// </summary>
    void dissmissFlyFruit()
    {
        // The fruit is hidden before the sequence starts, but it still runs because it tweens the
        // target, not this object. Without a target there is nothing to pulse.
        transform.gameObject.SetActive(false);
        if (targetObj == null)
        {
            transform.localPosition = new Vector3(0, 0, 0);
            return;
        }
        targetObj.GetComponent<Animator>().enabled = false;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(targetObj.transform.DOScale(1.4f, 0.1f).SetEase(Ease.Linear));
        sequence.Append(targetObj.transform.DOScale(1f, 0.1f).SetEase(Ease.Linear).OnComplete(onPlayEnd));

    }

    void onPlayEnd()
    {
        targetObj.GetComponent<Animator>().enabled = true;
        transform.localPosition = new Vector3(0, 0, 0);
    }

}
