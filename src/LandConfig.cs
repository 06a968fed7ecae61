/*
 * Serializable shapes for the land list: each LandEntity carries a status, an unlock video count
 * and the planted crop's timing, and the list also holds orders made of per-plant target counts.
 */
using System;
using UnityEngine;
//土地配置文件

[System.Serializable]
public class LandConfigList
{
    public int start;
    public int countdown;
}

[System.Serializable]
public class LandDataEntity
{
    /// <summary>
    /// In the shown code plantId is 1-based: callers subtract one to index sprite arrays and skip
    /// the sprite update unless it is above 0.
    /// </summary>
    public int plantId;
    public long plantStatusLastFlushTS;
    /// <summary>
    /// PlantControl holds its countdown when growthLastSecond ticks down to this value, and 0 means
    /// no hold.
    /// </summary>
    public int appearWormCountdownSecond;
    public int growthAllSecond;
    public int growthLastSecond;
    public bool isAppearedWorm;
}

[System.Serializable]
public class LandEntity
{
    public int landId;
    public int status;
    public int unlockVideoNum;
    public LandDataEntity landPlantData;
}

[System.Serializable]
public class LandListEntity
{
    public LandEntity[] landList;
    public OrderListEntity[] orderList;
}
[System.Serializable]
public class OrderEntity
{
    public int id;
    public int ownNum;
    public int targetNum;
    public string imgUrl;
}

[System.Serializable]
public class OrderListEntity
{
    public int cash;
    public string cashStr;
    public int clockId;
    public int completeNum;
    public int currentNum;
    public int id;
    public int type;
    public string unit;
    public int wdCount;
    public OrderListItemEntity[] needPlantList;
}

[System.Serializable]
public class OrderListItemEntity
{
    public int currentNum;
    public int plantId;
    public int targetNum;
}
