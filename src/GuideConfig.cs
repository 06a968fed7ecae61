/*
 * Serializable shapes for the guide status and for the home screen's counts, countdown, avatar URL
 * and text.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GuideEntity
{
    public int status;
}

[System.Serializable]
public class HomeInfoEntity
{
    public int acceleratorsNum;
    public int isNewUser;
    public int useFertilizeCountdownSecond;
    public string headImageUrl;
    public string clockInText;
}

[System.Serializable]
public class HomeListEntity
{
}
