/*
 * Each time the object is enabled, it refreshes the parent land's data, spends one red-pack reward
 * count and floats up to local y 90 over one second. It then returns to the local origin and hides
 * itself so it can be enabled again. A LandDataControl must exist on this object or a parent.
 */
using DG.Tweening;
using UnityEngine;

public class FloatGetRewardAnim : MonoBehaviour
{
    private int m_LandPos;

    private LandDataControl mLandData;
    void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
    }

    void OnEnable()
    {

        mLandData.updateMyLand();
        CoinNumControl.GetIns().rewardRedPackReduce();
        transform.DOLocalMoveY(90, 1.0f).OnComplete(dissmissAnimSuccess);
    }

    void dissmissAnimSuccess()
    {
        transform.localPosition = new Vector3(0, 0, 0);
        transform.gameObject.SetActive(false);
    }
}
