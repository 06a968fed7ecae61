/*
 * Seeds the order views at start. It parses an embedded JSON order list and broadcasts it as
 * ORDER_LIST_DATA for the OrderItemControl views. It then broadcasts REQUEST_ORDER_DATA, so
 * UnityToAndroid asks Java for the current orders.
 */
using UnityEngine;
/// <summary>
/// 首页信息控制
/// </summary>
public class OrderControl : MonoBehaviour
{
    private void Start()
    {
        string JSON2 = "{\"orderList\":[{\"cash\":30,\"cashStr\":\"0.3\",\"clockId\":1,\"completeNum\":0,\"currentNum\":0,\"id\":1,\"needPlantList\":[{\"currentNum\":0,\"plantId\":1,\"targetNum\":3},{\"currentNum\":0,\"plantId\":2,\"targetNum\":3},{\"currentNum\":0,\"plantId\":3,\"targetNum\":3}],\"type\":1,\"unit\":\"元\",\"wdCount\":0},{\"cash\":30,\"cashStr\":\"0.3\",\"clockId\":1,\"completeNum\":0,\"currentNum\":0,\"id\":1,\"needPlantList\":[{\"currentNum\":0,\"plantId\":1,\"targetNum\":25},{\"currentNum\":0,\"plantId\":2,\"targetNum\":20},{\"currentNum\":0,\"plantId\":3,\"targetNum\":15}],\"type\":1,\"unit\":\"元\",\"wdCount\":0}]}";

        SetOrderListData(JSON2);
        EventCenter.Broadcast(MyEventType.REQUEST_ORDER_DATA);//加载首页订单过程
    }
    /// <summary>
    /// Android传到Unity首页信息
    /// </summary>
    public void SetOrderListData(string json)
    {
        // Orders are parsed into LandListEntity, whose orderList field OrderItemControl reads.
        LandListEntity mJsonData = JsonUtility.FromJson<LandListEntity>(json);//获取订单数据
        EventCenter.Broadcast(MyEventType.ORDER_LIST_DATA, mJsonData);//加载首页订单过程
    }
}
