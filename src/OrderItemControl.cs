/*
 * Shows one entry of the order list received over ORDER_LIST_DATA. Type 0 reads the first order
 * and draws a progress bar and count for plant pos. Any other type reads the second order and
 * shows only the target count. The object hides itself when the list is null or the order it needs
 * is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderItemControl : MonoBehaviour
{
    public int type = 0;//0-进度条 1-订单水果
    public int pos = 0;
    public Image progressImg;//进度条
    public Text prggressTv;//进度
    private SetFruitType setFruit;

    private void Awake()
    {
        setFruit = GetComponent<SetFruitType>();
        EventCenter.AddListener<LandListEntity>(MyEventType.ORDER_LIST_DATA, OnOrderListData);//Android传Unity首页信息事件过程
    }
    private void OnDestroy()
    {
        EventCenter.RemoveListener<LandListEntity>(MyEventType.ORDER_LIST_DATA, OnOrderListData);
    }
    private void OnOrderListData(LandListEntity arg)
    {
        OrderListEntity[] orderList = arg.orderList;
        if (orderList != null)
        {
            if (type == 0)
            {
                if (arg.orderList.Length >= 1)
                {
                    setFruit.SetBigOrderType(orderList[0].needPlantList[pos].plantId);
                    // The float cast avoids integer division: currentNum 1 and targetNum 3 give a
                    // fill of about 0.33 and the text "1/3".
                    progressImg.fillAmount = orderList[0].needPlantList[pos].currentNum / (float)orderList[0].needPlantList[pos].targetNum;
                    Debug.Log("ORder" + orderList[0].needPlantList[pos].currentNum + "order[0].needPlantList[pos].targetNum" + orderList[0].needPlantList[pos].targetNum);

                    prggressTv.text = orderList[0].needPlantList[pos].currentNum + "/" + orderList[0].needPlantList[pos].targetNum;
                }
                else
                {
                    transform.gameObject.SetActive(false);
                }
            }
            else
            {
                if (arg.orderList.Length >= 2)
                {
                    setFruit.SetLittleOrderType(orderList[1].needPlantList[pos].plantId);
                    // A targetNum of 25 shows as "x25".
                    prggressTv.text = "x" + orderList[1].needPlantList[pos].targetNum;
                }
                else
                {
                    transform.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            transform.gameObject.SetActive(false);
        }
    }
}
