/*
 * Bobs the object forever between local y 130 and 110, taking one linear second each way. The
 * first leg starts from wherever the object sits at Start.
 */
using DG.Tweening;
using UnityEngine;

public class FloatTypeAnimation : MonoBehaviour
{
    void Start()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMoveY(130, 1.0f).SetEase(Ease.Linear));
        sequence.Append(transform.DOLocalMoveY(110, 1.0f).SetEase(Ease.Linear));
        sequence.SetLoops(-1);
    }
}
