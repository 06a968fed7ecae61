/*
 * Sets one Image's sprite to a fruit's picture, taken from either the big-order or the
 * little-order sprite array.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFruitType : MonoBehaviour
{
    [SerializeField]
    private Image myImage;
    /// <summary>
    /// 大订单图片
    /// </summary>
    [SerializeField]
    private Sprite[] BigOrderSprite;

    /// <summary>
    /// 小订单图片
    /// </summary>
    [SerializeField]
    private Sprite[] littleOrderSprite;

    /// <summary>
    /// 设置小图片订单图片
    /// </summary>
    /// <param name="fruitID"></param>
    public void SetLittleOrderType(int fruitID)
    {
        if (littleOrderSprite == null)
        {
            return;
        }
        // fruitID is 1-based, so fruit 1 uses element 0. Only a null array is skipped.
        myImage.sprite = littleOrderSprite[fruitID - 1];
    }
    /// <summary>
    /// 设置大订单图片
    /// </summary>
    /// <param name="fruitID"></param>
    public void SetBigOrderType(int fruitID)
    {
        if (BigOrderSprite == null)
        {
            return;
        }
        myImage.sprite = BigOrderSprite[fruitID - 1];
    }
}
