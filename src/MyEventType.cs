/// <summary>
/// 事件类型
/// </summary>
public enum MyEventType
{
    PLANT_FRUIT,
    EVENT_REPORT,
    OPEN_PLANT_SHOP,
    CLOSE_PLANT_SHOP,
    REQUEST_ORDER_DATA,
    ORDER_LIST_DATA,
    REQUEST_SYCN_LAND_LIST,
    UN_LOCK_LAND,
    SET_FRUIT_TYPE,
    PLAY_AUDIO_BTN,
    PLAY_AUDIO_REWARD,
    PLAY_AUDIO_WATEWR,
    REQUEST_HOME_INFO_DATA,
    RESET_LAND_DATA,
    LOCK_LAND_BY_VIDEO,
    REQUEST_LAND_LIST,
    UseFoodSuccess,
    UseWaterSuccess,
}

/// <summary>
/// EventBean.eventID as FarmEvent maps it: 1 cleanBug, 2 rewardFruit 3 plantFruit 4 unlockLand 5 useAccelerator
/// </summary>
public enum EventControl
{
    PLANT = 3,
}

public enum PlayCloudEntity
{
    CleanWorm = 1,
    FertilizeSpeed = 5,
}

/// <summary>
/// LandEntity.status
/// </summary>
public enum LandState
{
    HaveSeedState = 2,
}
