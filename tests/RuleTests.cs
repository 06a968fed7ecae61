/*
 * Checks the plot and helper rules directly, on paths that the scene tests do not take. Plot state
 * changes are tried from every status to show that each is accepted only from its own status and
 * that a refused change redraws the current panel. The tests also cover unlocking in place,
 * listener add and remove on the event center, and the red pack count floor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, where no job test takes that path.</summary>
public class RuleTests : Game
{
    [Fact]
    public void APlotStateChangeIsAcceptedOnlyFromItsOwnStateAndARefusalRedrawsTheView()
    {
        Load();
        LandDataControl land = Get<LandDataControl>("Land3");
        // Each row is a plot 3 change, the status it must start from, and the status it leads to.
        var changes = new (Func<bool> change, int from, int to)[]
        {
            (() => land.setAdVideoLockLandData(2), 4, 1),
            (() => land.setPlantFruitData(2), 1, 2),
            (() => land.setSpeedFruitData(2), 2, 3),
            (() => land.setRewardFruitData(2), 3, 1),
        };
        foreach (var (change, from, to) in changes)
        {
            for (int status = 0; status <= 4; status++)
            {
                // Puts plot 3 in each status 0 to 4 and hides that status's panel first. A refusal
                // must then show the panel again with the status unchanged. An accepted change
                // moves to the new status, after which Panel(3) reads null.
                Send("FarmControl", "OnLockLandSuccess", Land(3, status, 1, 300, 200));
                Get<CanvasGroup>("Land3/" + Panels[status]).alpha = 0;
                bool accepted = change();
                Engine.Frame();
                Assert.Equal(status == from, accepted);
                Assert.Equal(accepted ? to : status, Data(3).status);
                Assert.Equal(accepted ? null : Panels[status], Panel(3));
            }
        }
    }

    [Fact]
    public void UnlockingAPlotInPlaceRedrawsItAndMakesTheNextUnlockable()
    {
        Load();

        // Unlocking plot 4 with argument 3 returns true. Plot 4 becomes empty, plot 5 goes from
        // status 0 to 4, and plot 6 stays at 0.
        Assert.True(Get<LandDataControl>("Land4").setLockLandData(3));
        Engine.Frame();
        Assert.Equal("LockLandUnPlant", Panel(4));
        Assert.Equal(4, Data(5).status);
        Assert.Equal("WaitLockLand", Panel(5));
        Assert.Equal(0, Data(6).status);
    }

    [Fact]
    public void EventCenterReachesEveryListenerAndNoRemovedOne()
    {
        List<string> heard = new List<string>();
        Action<string> first = s => heard.Add("first " + s);
        Action<string> second = s => heard.Add("second " + s);
        // A broadcast with no listeners must be harmless and reach no one. After that, "a" reaches
        // both listeners in the order they were added, "b" reaches only the second, and "c"
        // reaches none.
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "none");
        EventCenter.AddListener(MyEventType.EVENT_REPORT, first);
        EventCenter.AddListener(MyEventType.EVENT_REPORT, second);
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "a");
        EventCenter.RemoveListener(MyEventType.EVENT_REPORT, first);
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "b");
        EventCenter.RemoveListener(MyEventType.EVENT_REPORT, second);
        EventCenter.Broadcast(MyEventType.EVENT_REPORT, "c");

        Assert.Equal(new[] { "first a", "second a", "second b" }, heard);
    }

    [Fact]
    public void TheRedPackCountStopsAtZero()
    {
        // Starting from 1, the first take gives 0 and the next take still gives 0, never a
        // negative count.
        CoinNumControl.GetIns().getRemainRewardNum = 1;

        Assert.Equal(0, CoinNumControl.GetIns().rewardRedPackReduce());
        Assert.Equal(0, CoinNumControl.GetIns().rewardRedPackReduce());
    }
}
