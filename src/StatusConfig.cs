/*
 * Serializable status record with ids, counts, a cash award and coin or video requirements, plus a
 * float-array test shape.
 */
using System;
using UnityEngine;

[System.Serializable]
public class StatusEntity
{
    public int id;
    public int status;
    public int num;
    public int cloudSecond;
    public int awardCash;
    public int type;
    public int needCoin;
    public int videoNum;
    public int awardNum;
    public int acceleratorsNum;
}

[System.Serializable]
public class Test
{
    public float[] fruit;
}
