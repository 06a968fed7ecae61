/*
 * Swaps the crop sprites on one land when a SET_FRUIT_TYPE event names that land. Awake caches the
 * land position from the parent LandDataControl and subscribes, and OnDestroy unsubscribes. The
 * planted-tree and ripe-tree images take sprites from the land set, and the float image and both
 * fly images take sprites from the float set, all at the same index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LandFruitType : MonoBehaviour
{
    //刚种子时的果树图片
    [SerializeField]
    public Image PlantLandFruit;

    //果树成熟时的图片
    [SerializeField]
    public Image RewardLandFruit;

    //果树成熟的浮游图片
    [SerializeField]
    public Image FloatRewardFruit;

    //果树成熟的飞行图片
    [SerializeField]
    public Image FlyRewardFruit;
    [SerializeField]
    public Image FlyRewardFruit2;

    //左侧果树成熟时初始化图片
    [SerializeField]
    private Sprite[] LandFruitSprites;

    //浮游果树成熟初始化图片
    [SerializeField]
    private Sprite[] FloatFruitSprites;

    private int m_LandPos;
    private LandDataControl mLandData;
    void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
        EventCenter.AddListener<EventBean> (MyEventType.SET_FRUIT_TYPE, OnSetLandFruit);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener<EventBean>(MyEventType.SET_FRUIT_TYPE, OnSetLandFruit);
    }

    void OnSetLandFruit(EventBean arg)
    {
        if (arg.landID == m_LandPos)
        {
            // fruidID is a 0-based index and must be in range for both sprite arrays.
            PlantLandFruit.sprite = LandFruitSprites[arg.fruidID];
            RewardLandFruit.sprite = LandFruitSprites[arg.fruidID];
            FloatRewardFruit.sprite = FloatFruitSprites[arg.fruidID];
            FlyRewardFruit.sprite = FloatFruitSprites[arg.fruidID];
            FlyRewardFruit2.sprite = FloatFruitSprites[arg.fruidID];
        }       
    }
}
