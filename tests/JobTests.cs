/*
 * Runs the game scenes from loading to play and checks what a player would see. Each test opens
 * the scene with Open or Load. Most then send named messages, carrying JSON or plot payloads, to
 * scene objects, standing in for the host. Engine.Run or Engine.Frame moves time forward. The
 * tests then check active objects, panel names, texts, sprites and the calls logged in host.calls.
 * Several tests clear host.calls first so that counts cover only their own step. As the assertions
 * show, plot status 0 shows UnLockLand, 1 LockLandUnPlant, 2 LockLandPlant, 3 LockLandPlantReward
 * and 4 WaitLockLand.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job, through the scenes as the example builds them.</summary>
public class JobTests : Game
{
    /// <summary>
    /// Runs once with the config reply first and once with the plot list first, so the loading
    /// scene must not depend on reply order.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LoadingStoresBothRepliesInEitherOrderThenLoadsGameScene(bool configFirst)
    {
        // Opening the loading scene must ask the host for the config and then for the plot list,
        // in exactly that order.
        Open();
        Image bar = Get<Image>("LoadIngGame");
        Assert.Equal(new[] { "getGameConfig()", "getListLandNew(1)" }, host.calls);

        // After only one reply the loading scene must stay active; it leaves only once both
        // replies are stored.
        Send("LoadIngGame", configFirst ? "loadGameConfigSuccess" : "loadLandListSuccess", configFirst ? Config : Farm);
        Engine.Run(0.5f);
        Assert.True(Active("LoadIngGame"));
        Send("LoadIngGame", configFirst ? "loadLandListSuccess" : "loadGameConfigSuccess", configFirst ? Farm : Config);
        Engine.Run(0.5f);

        // Once both replies are in, the bar is full, the config value 30 is stored, and plot 2
        // shows its ripe panel.
        Assert.False(Active("LoadIngGame"));
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal(30, GameDataControl.GetIns().mGameConfig.gameValue.acceleratorsReduceMinute);
        Assert.Equal("LockLandPlantReward", Panel(2));
    }

    [Fact]
    public void LoadingWithoutHostUsesTheBuiltInConfigAndPlots()
    {
        // With no host the built-in data is used: 4 starting accelerators, plot 1 empty, plot 3
        // waiting to be unlocked and plot 4 locked.
        Load(withHost: false);

        Assert.Equal(4, GameDataControl.GetIns().mGameConfig.gameValue.initAcceleratorsNum);
        Assert.Equal("LockLandUnPlant", Panel(1));
        Assert.Equal("WaitLockLand", Panel(3));
        Assert.Equal("UnLockLand", Panel(4));
    }

    [Fact]
    public void HomeInfoShowsAcceleratorsClockInHeadGuideAndSpeedUpCountdown()
    {
        Load();
        // Writes a small local file so that the head image URL can point at it; the loaded texture
        // takes the file's name.
        string head = Path.Combine(Path.GetTempPath(), "head.png");
        File.WriteAllBytes(head, new byte[] { 137, 80, 78, 71 });

        // The reply gives 5 accelerators, a new user and a 2 second countdown. The count shows as
        // "x 5", guide step 1 appears, and the countdown text ticks from "2 s" to "1 s" before its
        // bar hides at zero.
        Send("HomeControl", "OnHomeInfoData", $$"""{"acceleratorsNum":5,"isNewUser":1,"useFertilizeCountdownSecond":2,"headImageUrl":"file://{{head}}","clockInText":"签到"}""");
        Engine.Frame();
        Assert.Equal("x 5", Text("titleAccNumTv"));
        Assert.Equal("签到", Text("clockInTv"));
        Assert.Equal("head.png", Get<RawImage>("wx_img").texture.name);
        Assert.True(Active("ObjStep1"));
        Assert.Equal("2 s", Text("timeBg/cloudSpeedTimeTv"));
        Engine.Run(1);
        Assert.Equal("1 s", Text("timeBg/cloudSpeedTimeTv"));
        Engine.Run(2);
        Assert.False(Active("timeBg"));

        // A reload with a returning user, zero accelerators and no countdown: no guide, flyBox
        // shown, countdown bar hidden.
        Load();
        Send("HomeControl", "OnHomeInfoData", """{"acceleratorsNum":0,"isNewUser":0,"useFertilizeCountdownSecond":0}""");
        Assert.False(Active("ObjStep1"));
        Assert.True(Active("flyBox"));
        Assert.False(Active("timeBg"));
    }

    [Fact]
    public void OrdersShowTheBuiltInOnesThenTheHostsAndHideEmptySlots()
    {
        Load();
        // Before the host sends orders, the built-in order shows 0 of 3 in slot 1.
        Assert.Equal("0/3", Text("OrderItemControl1/prggressTv"));

        // Slots 1 to 3 belong to the type 0 order and slot 4 onward to the type 1 order. The first
        // type 0 plant has 3 of 25, so its bar reads 3 / 25 = 0.12. The first type 1 plant shows
        // only its target, "x9".
        Send("OrderControl", "SetOrderListData", """{"orderList":[{"type":0,"needPlantList":[{"plantId":4,"currentNum":3,"targetNum":25},{"plantId":5,"currentNum":0,"targetNum":5},{"plantId":6,"currentNum":1,"targetNum":5}]},{"type":1,"needPlantList":[{"plantId":7,"targetNum":9},{"plantId":1,"targetNum":2},{"plantId":2,"targetNum":3}]}]}""");
        Assert.Equal("bigOrder4", Sprite("OrderItemControl1/myImage"));
        Assert.Equal("3/25", Text("OrderItemControl1/prggressTv"));
        Assert.Equal(0.12f, Get<Image>("OrderItemControl1/progressImg").fillAmount, 3);
        Assert.Equal("littleOrder7", Sprite("OrderItemControl4/myImage"));
        Assert.Equal("x9", Text("OrderItemControl4/prggressTv"));

        // With only the type 0 order and its three plants, slot 3 stays shown and slot 4 is
        // hidden.
        Send("OrderControl", "SetOrderListData", """{"orderList":[{"type":0,"needPlantList":[{"plantId":4,"currentNum":3,"targetNum":25},{"plantId":5,"targetNum":5},{"plantId":6,"targetNum":5}]}]}""");
        Assert.True(Active("OrderItemControl3"));
        Assert.False(Active("OrderItemControl4"));
    }

    [Fact]
    public void EachPlotShowsThePanelOfItsStatusAndItsFruit()
    {
        // Plots 1 to 5 have statuses 2, 3, 1, 4 and 0, so each shows the panel its status selects.
        // Plot 1's fruit 2 sets every fruit sprite to the fruit 2 images.
        Load(Lands(Land(1, 2, 2, 300, 298), Land(2, 3, 3, 300, 0), Land(3, 1), Land(4, 4, video: 2), Land(5, 0), Land(6, 4), Land(7, 0), Land(8, 0)));

        Assert.Equal(new[] { "LockLandPlant", "LockLandPlantReward", "LockLandUnPlant", "WaitLockLand", "UnLockLand" },
            new[] { Panel(1), Panel(2), Panel(3), Panel(4), Panel(5) });
        Assert.Equal("landFruit2", Sprite("Land1/LockLandPlant/PlantLandFruit"));
        Assert.Equal("landFruit2", Sprite("Land1/LockLandPlantReward/RewardLandFruit"));
        Assert.Equal("floatFruit2", Sprite("Land1/LockLandPlantReward/FloatRewardFruit"));
        Assert.Equal("floatFruit2", Get<LandFruitType>("Land1").FlyRewardFruit.sprite.name);
        Assert.Equal("floatFruit2", Get<LandFruitType>("Land1").FlyRewardFruit2.sprite.name);
        // A waiting plot with a video count above zero gets a newline before its label and a
        // visible video icon. Plot 6 has no video count, so it has neither.
        Assert.Equal(System.Environment.NewLine + "解锁土地", Text("Land4/WaitLockLand/unLockNameTv"));
        Assert.True(Active("Land4/WaitLockLand/videoIconImg"));
        Assert.Equal("解锁土地", Text("Land6/WaitLockLand/unLockNameTv"));
        Assert.False(Active("Land6/WaitLockLand/videoIconImg"));

        // ResetGameData redraws every plot from the new list. Plot 3 moves to status 2 with fruit
        // 5, so it shows the growing panel with fruit 5.
        Send("FarmControl", "ResetGameData", Lands(Land(1, 3, 2), Land(2, 1), Land(3, 2, 5, 300, 100), Land(4, 1), Land(5, 4), Land(6, 0), Land(7, 0), Land(8, 0)));
        Engine.Frame();
        Assert.Equal(new[] { "LockLandPlantReward", "LockLandUnPlant", "LockLandPlant", "LockLandUnPlant", "WaitLockLand", "UnLockLand" },
            new[] { Panel(1), Panel(2), Panel(3), Panel(4), Panel(5), Panel(6) });
        Assert.Equal("landFruit5", Sprite("Land3/LockLandPlant/PlantLandFruit"));
    }

    [Fact]
    public void PlantingOpensTheShopTellsTheHostAndPlantsThePlot()
    {
        Load(Lands(Land(1, 1), Land(2, 1), Land(3, 1), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));
        // Clears the new-user flag so that the guide does not take over the planting clicks.
        GameDataControl.GetIns().GetIsNewUser = false;

        // Clicking empty plot 2 opens the seed shop and reports plant_click to the host.
        Send("Land2/LockLandUnPlant", "OnClickPlantFruit");
        Assert.True(Active("ShopBg"));
        Assert.Contains("GameEvent(plant_click, )", host.calls);
        // Shop index 4 plants seed 5 (index + 1) on the plot that was clicked, plot 2, and the
        // shop stays open.
        Send("GameSeedShop", "OnClickPlantFruit", "4");
        Engine.Frame();
        Assert.Contains("getPlantFruit(2, 5)", host.calls);
        Assert.Equal("LockLandPlant", Panel(2));
        Assert.True(Active("ShopBg"));

        // Further picks go to the remaining empty plots, 1 and then 3, with seeds 1 and 2. The
        // shop closes once no empty plot is left.
        Send("GameSeedShop", "OnClickPlantFruit", "0");
        Engine.Frame();
        Assert.Contains("getPlantFruit(1, 1)", host.calls);
        Send("GameSeedShop", "OnClickPlantFruit", "1");
        Engine.Frame();
        Assert.Contains("getPlantFruit(3, 2)", host.calls);
        Assert.False(Active("ShopBg"));

        // Guide step 7 must stay hidden until all three plots have reported a planting success.
        // Only then do plant7 and the step appear.
        for (int land = 1; land <= 3; land++)
        {
            Assert.False(Active("ObjStep7"));
            Send("FarmControl", "OnPlantSuccess", Land(land, 2, land + 4, 600, 600));
        }
        Engine.Frame();
        Assert.Contains("GameEvent(plant7, )", host.calls);
        Assert.Equal(600, Data(3).landPlantData.growthAllSecond);
        // Plot 3 has 600 seconds left, which shows as 00:10:00.
        Assert.Equal("00:10:00", Text("Land3/LockLandPlant/mTimerCG/fruitTimeTv"));
        Assert.True(Active("ObjStep7"));
    }

    [Fact]
    public void GrowthCountsDownStopsAtPestsAndRipensAtZero()
    {
        // Plot 1 has 10 of 20 seconds left and pests at 8 seconds. Plot 2 has 2 of 20 seconds
        // left.
        Load(Lands(Land(1, 2, 2, 20, 10, worm: 8), Land(2, 2, 3, 20, 2), Land(3, 0), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));
        string timer = "Land1/LockLandPlant/mTimerCG/fruitTimeTv";
        Assert.Equal("00:00:10", Text(timer));

        Engine.Run(1);
        Assert.Equal("00:00:09", Text(timer));
        // After 1 second, 9 of 20 seconds are left, so the bar reads (20 - 9) / 20 = 0.55.
        Assert.Equal(0.55f, Get<Image>("Land1/LockLandPlant/mTimerCG/progressBarImg").fillAmount, 3);
        // Four more seconds stop plot 1 at 8, the pest mark. The pests show and the timer group
        // fades to alpha 0.
        Engine.Run(4);
        Assert.Equal("00:00:08", Text(timer));
        Assert.True(Active("Land1/LockLandPlant/floatWormObj"));
        Assert.Equal(0, Get<CanvasGroup>("Land1/LockLandPlant/mTimerCG").alpha);

        // Plot 2's 2 seconds ran out within those 5 seconds, so it is ripe with zero seconds left.
        Assert.Equal("LockLandPlantReward", Panel(2));
        Assert.Equal(0, Data(2).landPlantData.growthLastSecond);
    }

    [Fact]
    public void ClearingPestsTellsTheHostAndTheCountdownGoesOn()
    {
        Load(Lands(Land(1, 2, 2, 20, 8, worm: 8), Land(2, 0), Land(3, 0), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));

        // The pest click asks the host with the plot number. The success reply carries the plot
        // without pests, so the countdown resumes and goes from 8 to 7 within 1.5 seconds.
        Send("Land1/LockLandPlant", "onClickCleanWorm");
        Assert.Contains("getCleanBug(1)", host.calls);
        Send("FarmControl", "OnCleanBugSuccess", Land(1, 2, 2, 20, 8));
        Engine.Run(1.5f);

        Assert.False(Active("Land1/LockLandPlant/floatWormObj"));
        Assert.Equal("00:00:07", Text("Land1/LockLandPlant/mTimerCG/fruitTimeTv"));
    }

    [Fact]
    public void SpeedingUpAPlotPlaysTheWaterAndFliesAClock()
    {
        Load();

        // Speeding up plot 1 first asks the host. The success reply plays the water effect for
        // about 1.1 seconds. A flying clock then shows minus 30 minutes, the config's accelerator
        // value, and is gone after another 1.1 seconds.
        Send("Land1/LockLandPlant", "onClickSpeedFruit");
        Assert.Contains("getUseAccelera(1)", host.calls);
        Send("FarmControl", "OnUseWaterSuccess", Land(1, 2, 2, 300, 100));
        Assert.True(Active("Land1/LockLandPlant/flyWater"));
        Engine.Run(1.1f);
        Assert.False(Active("Land1/LockLandPlant/flyWater"));
        Assert.Equal("-30<color=#FFFFFF>分钟</color>", Text("Land1/LockLandPlant/flyParent/flyClock(Clone)/timeTv"));
        Engine.Run(1.1f);
        Assert.False(Active("flyClock(Clone)"));
        Assert.False(Active("Land1/LockLandPlant/floatWaterObj"));
        // The floating water button is hidden after use and returns within 4 more seconds.
        Engine.Run(4f);
        Assert.True(Active("Land1/LockLandPlant/floatWaterObj"));
        Assert.Contains("GameEvent(speedup, )", host.calls);
        Assert.Contains("sound: water", output.ToString());

        // A plot with zero seconds left turns ripe when the video bottle is used.
        Load(Lands(Land(1, 2, 2, 300, 0), Land(2, 0), Land(3, 0), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));
        Send("Land1/LockLandPlant", "onVideoBottle");
        Assert.Equal("LockLandPlantReward", Panel(1));
    }

    [Fact]
    public void FertilisingAllSpeedsUpEachCountingPlotOnly()
    {
        // Plot 1 is counting down, plot 2 is ripe, and plot 3 has stopped because its time left
        // equals its pest mark. Step 7 is shown so the check can confirm that fertilising hides
        // it.
        Load(Lands(Land(1, 2, 2, 300, 200), Land(2, 3, 3), Land(3, 2, 4, 300, 100, worm: 100), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));
        GameGuide.guide.showStep7(3);

        Send("UnityToAndroid", "OnClickUseFood");
        Assert.Contains("allUseFood()", host.calls);
        Assert.False(Active("ObjStep7"));
        Send("FarmControl", "OnUseFoodSuccess");
        // Only plot 1 gets the fertiliser animation and the flying clock. A ripe plot or a plot
        // stopped by pests gets neither.
        Assert.True(Active("Land1/LockLandPlant/floatPlantFoodAnim"));
        Assert.False(Active("Land3/LockLandPlant/floatPlantFoodAnim"));
        Engine.Run(1.3f);

        Assert.Equal("-20<color=#FFFFFF>分钟</color>", Text("Land1/LockLandPlant/flyParent/flyClock(Clone)/timeTv"));
        Assert.False(Active("Land2/LockLandPlant/flyParent/flyClock(Clone)"));
        Assert.False(Active("Land3/LockLandPlant/flyParent/flyClock(Clone)"));
    }

    [Fact]
    public void HarvestingARipePlotEmptiesItAndFliesTheFruit()
    {
        Load();
        // The remaining count starts at 5 so the harvest can be seen to take exactly one.
        CoinNumControl.GetIns().getRemainRewardNum = 5;
        GameObject warehouse = GameObject.Find("targetObj");

        // Harvesting ripe plot 2 sends the plot and fruit to the host. Two copies of fruit 3 start
        // flying, and the count drops from 5 to 4.
        Send("Land2/LockLandPlantReward", "onClickRewardFruit");
        Assert.Contains("getRewardFruit(2, 3)", host.calls);
        var screen = Engine.Render();
        Assert.Contains("Canvas/LandListMove/Land2/getFruit  [floatFruit3]", screen);
        Assert.Contains("Canvas/LandListMove/Land2/getFruit2  [floatFruit3]", screen);
        Assert.Equal(4, CoinNumControl.GetIns().getRemainRewardNum);
        GameObject fruit = GameObject.Find("Land2/getFruit");
        // After 0.75 seconds the first fruit has reached the warehouse's x position and hidden.
        // The second is gone 0.3 seconds later. The warehouse animator is on, its scale is back to
        // 1, and plot 2 is empty again.
        Engine.Run(0.75f);
        Assert.False(fruit.activeSelf);
        Assert.Equal(warehouse.transform.position.x, fruit.transform.position.x, 3);
        Engine.Run(0.3f);
        Assert.False(Active("Land2/getFruit2"));
        Assert.True(warehouse.GetComponent<Animator>().enabled);
        Assert.Equal(1, warehouse.transform.localScale.x, 3);
        Assert.Equal("LockLandUnPlant", Panel(2));

        // With no target set, the flight ends back at local x 0 and the fruit still hides.
        fruit.GetComponent<FlyFruitAnim>().targetObj = null;
        fruit.SetActive(true);
        Engine.Run(0.75f);
        Assert.False(fruit.activeSelf);
        Assert.Equal(0, fruit.transform.localPosition.x, 3);

        // Plot 1 is still growing, so a harvest click on it makes no host call and leaves its
        // panel unchanged.
        host.calls.Clear();
        Send("Land1/LockLandPlantReward", "onClickRewardFruit");
        Engine.Frame();
        Assert.Empty(host.calls);
        Assert.Equal("LockLandPlant", Panel(1));
    }

    /// <summary>
    /// With zero videos, unlocking is immediate. With one, the plot waits for the video success
    /// event before the unlock call is made.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void UnlockingOpensThePlotAndMakesTheNextUnlockable(int videos)
    {
        Load(Lands(Land(1, 1), Land(2, 1), Land(3, 4, video: videos), Land(4, 0), Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0)));

        Send("Land3/WaitLockLand", "onClickUnLockPlant");
        if (videos > 0)
        {
            Assert.Contains("lookAdVideoUnLockLand(3)", host.calls);
            Assert.Equal("WaitLockLand", Panel(3));
            Send("FarmEvent", "lookAdVideoUnLockLandSuccess");
        }
        // After unlocking, plot 3 is empty, plot 4 moves from locked to waiting, plot 5 stays
        // locked, and the unlock dialog opens.
        Engine.Run(0.2f);

        Assert.Contains("getUnLockFruit(3)", host.calls);
        Assert.Equal("LockLandUnPlant", Panel(3));
        Assert.Equal("WaitLockLand", Panel(4));
        Assert.Equal("UnLockLand", Panel(5));
        Assert.True(Active("LockLandDialog"));
    }

    [Fact]
    public void TheMusicToggleIsKeptAndSilencesButtons()
    {
        Load();
        Assert.True(Get<AudioSource>("UnityToAndroid").isPlaying);

        // Argument 1 turns the music off: the source stops, the closed icon shows, sound_off is
        // reported, and button clicks play no click sound.
        Send("UnityToAndroid", "onClickMusic", "1");
        Assert.False(Get<AudioSource>("UnityToAndroid").isPlaying);
        Assert.True(Active("musicCloseImg"));
        Assert.Contains("GameEvent(sound_off, )", host.calls);
        Send("GameDialog", "OnClickOpenBoxReward");
        Engine.Frame();
        Assert.DoesNotContain("sound: btnClick", output.ToString());

        // Reloading the game scene keeps music off. Argument 0 turns it back on, and the click
        // sound plays again.
        SceneManager.LoadScene("GameScene");
        Engine.Frame();
        Assert.False(Get<AudioSource>("UnityToAndroid").isPlaying);
        Send("UnityToAndroid", "onClickMusic", "0");
        Assert.True(Active("musicOpenImg"));
        Assert.Contains("GameEvent(sound_on, )", host.calls);
        Send("GameDialog", "OnClickOpenBoxReward");
        Engine.Frame();
        Assert.Contains("sound: btnClick", output.ToString());
    }

    /// <summary>
    /// Each row gives a host button, its optional argument, the call it must make, and the event it
    /// reports, if any. The call count is 2 with a report and 1 without.
    /// </summary>
    [Theory]
    [InlineData("OnClickUserInfo", null, "onclickHead()", "settings_click")]
    [InlineData("OnClickDuihuan", "0", "cashExchange()", "progress_click")]
    [InlineData("OnClickDuihuan", "1", "cashExchange()", "exchange_click")]
    [InlineData("OnClickDayDayTask", null, "getCoin()", "task_daily_click")]
    [InlineData("OnClickWelfareTask", null, "oneveryDayWelfareClick()", "task_senior_click")]
    [InlineData("OnClickClockInCrash", null, "clockInMakeMoney()", "checkin_click")]
    [InlineData("OnClickChangku", null, "showWareHouseDialog()", null)]
    [InlineData("OnClickOpenBox", "2", "clickOpenBox(2)", null)]
    public void HostButtonsMakeTheirCallAndReport(string method, string arg, string call, string report)
    {
        Load();
        host.calls.Clear();

        Send("UnityToAndroid", method, arg);

        Assert.Contains(call, host.calls);
        Assert.Equal(report == null ? 1 : 2, host.calls.Count);
        if (report != null)
        {
            Assert.Contains("GameEvent(" + report + ", )", host.calls);
        }
    }

    [Theory]
    [InlineData("FairyRewardDialog", "OnClickOpenFairyReward", "OnClickCloseFairyRewardDialog", "flower")]
    [InlineData("BoxRewardDialog", "OnClickOpenBoxReward", "OnClickCloseBoxRewardDialog", "box")]
    public void DialogsOpenWithTheirReportsAndClose(string dialog, string open, string close, string report)
    {
        Load();
        host.calls.Clear();

        Send("GameDialog", open);
        Assert.True(Active(dialog));
        // Each dialog reports its _click event before its _show event, and these two are the only
        // calls made.
        Assert.Equal(new[] { "GameEvent(" + report + "_click, )", "GameEvent(" + report + "_show, )" }, host.calls);
        Send("GameDialog", close);
        Assert.False(Active(dialog));
    }

    [Fact]
    public void TheGuideLeadsANewUserThroughSixSteps()
    {
        Load();
        // A new user starts at guide step 1. Each following action moves the guide one step on,
        // from planting, seed choice, watering, harvest and unlocking to exchange, which ends it
        // after step 6.
        Send("HomeControl", "OnHomeInfoData", """{"isNewUser":1}""");
        Assert.True(Active("ObjStep1"));

        Send("Land3/LockLandUnPlant", "OnClickPlantFruit");
        Assert.True(Active("ObjStep2"));
        Send("GameSeedShop", "OnClickPlantFruit", "0");
        Assert.True(Active("ObjStep3"));
        Assert.False(Active("ShopBg"));
        Send("FarmControl", "OnUseWaterSuccess", Land(1, 2, 2, 300, 100));
        Assert.True(Active("ObjStep4"));
        Send("Land2/LockLandPlantReward", "onClickRewardFruit");
        Assert.True(Active("ObjStep5"));
        Send("Land4/WaitLockLand", "onClickUnLockPlant");
        Assert.True(Active("ObjStep6"));
        Send("UnityToAndroid", "OnClickDuihuan", "1");
        Assert.False(Active("ObjStep6"));

        // A returning user sees neither the first guide step nor the second, even after clicking
        // an empty plot.
        Load();
        Send("HomeControl", "OnHomeInfoData", """{"isNewUser":0}""");
        Send("Land3/LockLandUnPlant", "OnClickPlantFruit");
        Assert.False(Active("ObjStep1"));
        Assert.False(Active("ObjStep2"));
    }

    [Fact]
    public void TheCameraAndCanvasFollowTheScreenRatio()
    {
        Load();
        // The camera fits a width of 10 units: size = 10 / aspect / 2. At the start aspect 1080 /
        // 1920 gives 8.889, and the canvas matches width (0).
        Assert.Equal(10 / (1080f / 1920) / 2, Get<Camera>("Main Camera").orthographicSize, 3);
        Assert.Equal(0, Get<CanvasScaler>("Canvas").matchWidthOrHeight);

        // At 1080 x 2400 the aspect is 0.45, so the size grows to 11.11 and the canvas still
        // matches width.
        Screen.SetResolution(1080, 2400, true);
        Engine.Frame();
        Assert.Equal(10 / 0.45f / 2, Get<Camera>("Main Camera").orthographicSize, 3);
        Assert.Equal(0, Get<CanvasScaler>("Canvas").matchWidthOrHeight);

        // At 1440 x 1920 the screen is wider than 1080 / 1920, so the size stays at 8.889 and the
        // canvas switches to matching height (1).
        Screen.SetResolution(1440, 1920, true);
        Engine.Frame();
        Assert.Equal(10 / (1080f / 1920) / 2, Get<Camera>("Main Camera").orthographicSize, 3);
        Assert.Equal(1, Get<CanvasScaler>("Canvas").matchWidthOrHeight);
    }

    [Fact]
    public void BackInTheForegroundTheGameAsksTheHostAgain()
    {
        Load();
        host.calls.Clear();

        // Pausing makes no host call. Resuming asks again for home info, orders and plots, in that
        // order.
        Send("FarmControl", "OnApplicationPause", "true");
        Assert.Empty(host.calls);
        Send("FarmControl", "OnApplicationPause", "false");
        Assert.Equal(new[] { "getHomeInfo()", "getOrderList()", "getListLandNew(2)" }, host.calls);
    }
}
