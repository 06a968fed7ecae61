/*
 * Serializable config shapes: GameConfigEntity wraps the value block of counts, minutes and
 * probabilities that tune the farm, and the card and plant-list classes hold no logic.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AddCardEntity
{
    public int cardIndex;
    public int totalCards;
}

[System.Serializable]
public class GameConfigEntity {
    public GameConfigValueEntity gameValue;
}

[System.Serializable]
public class GameConfigPlantListEntity
{

}

[System.Serializable]
public class GameConfigValueEntity {
    public int initAcceleratorsNum;
    public int initClearBugNum;
    /// <summary>
    /// PlantControl passes this to Clock_Fly.startMove after fertilizing, and passes
    /// acceleratorsReduceMinute the same way after watering.
    /// </summary>
    public int fertilizeReduceMinute;
    public int acceleratorsReduceMinute;
    public int rewardAcceleratorsByVideo;
    public int rewardClearBugByVideo;
    public int initUnlockLandNum;
    public int unlockLandVideoStarting;
    public int notBugPlantNum;//none_bug_plant_num
    public float bugProd;
    //额外的无虫时间，可以为 0
    public float notBugTimeProp;
}
