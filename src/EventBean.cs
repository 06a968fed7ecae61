using UnityEngine;

/// <summary>
/// One bean serves several events. Fields an event does not set stay 0. landID holds the 0-based
/// plot position.
/// </summary>
[System.Serializable]
public class EventBean
{
    //土地ID
    public int landID;
    //种子ID
    public int fruidID;
    //种子的具体事项【种子事件枚举】
    public int eventID;
    //中途动画时间
    public int time;
}
