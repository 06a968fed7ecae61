using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes from the project's classes, as the engine would load them from its
/// scene files: each object is named after its class or the field that points at it, and each
/// field that the scene sets is filled. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["Loading"] = Loading;
        Engine.scenes["GameScene"] = GameScene;
    }

    static void Loading()
    {
        GameObject load = Obj("LoadIngGame", null);
        Image bar = load.AddComponent<Image>();
        bar.sprite = new Sprite("loading_index");
        bar.fillAmount = 0;
        load.AddComponent<LoadIngGame>().loading_index = bar;
    }

    static void GameScene()
    {
        GameObject camera = Obj("Main Camera", null);
        camera.AddComponent<Camera>();
        camera.AddComponent<AdaptationCamera2D>();
        GameObject canvas = Obj("Canvas", null);
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<AdaptationCanvas>();

        GameObject homeMove = Obj("HomeMove", canvas);
        GameObject landListMove = Obj("LandListMove", canvas);
        GameObject bottomMove = Obj("BottomMove", canvas);

        // The warehouse button, that a harvested fruit flies to.
        GameObject warehouse = Img("targetObj", bottomMove).gameObject;
        warehouse.transform.localPosition = new Vector3(-400, -100, 0);
        warehouse.AddComponent<Animator>();

        Clock_Fly clock = Obj("flyClock", null).AddComponent<Clock_Fly>();
        clock.timeTv = Txt("timeTv", clock.gameObject);
        Engine.MakePrefab(clock.gameObject);

        // Land8 stands first: FarmEvent's BroadcastMessage reaches the plots in this order, and only
        // so does a video unlock stop at the one plot that waits for it, instead of unlocking each
        // plot after it that the unlock makes unlockable.
        for (int i = 7; i >= 0; i--)
        {
            Land(landListMove, i, warehouse, clock.gameObject);
        }

        HomeControl home = Obj("HomeControl", homeMove).AddComponent<HomeControl>();
        home.titleAccNumTv = Txt("titleAccNumTv", home.gameObject);
        home.clockInTv = Txt("clockInTv", home.gameObject);
        home.wx_img = Obj("wx_img", home.gameObject).AddComponent<RawImage>();
        home.timeBg = Img("timeBg", home.gameObject);
        home.cloudSpeedTimeTv = Txt("cloudSpeedTimeTv", home.timeBg.gameObject);
        home.shifeibg = Img("shifeibg", home.gameObject);

        GameObject orders = Obj("OrderControl", homeMove);
        orders.AddComponent<OrderControl>();
        for (int i = 0; i < 6; i++)
        {
            GameObject slot = Obj("OrderItemControl" + (i + 1), orders);
            OrderItemControl item = slot.AddComponent<OrderItemControl>();
            item.type = i / 3;
            item.pos = i % 3;
            if (item.type == 0)
            {
                item.progressImg = Img("progressImg", slot);
            }
            item.prggressTv = Txt("prggressTv", slot);
            SetFruitType fruit = slot.AddComponent<SetFruitType>();
            Serialize(fruit, "myImage", Img("myImage", slot));
            Serialize(fruit, "BigOrderSprite", Sprites("bigOrder"));
            Serialize(fruit, "littleOrderSprite", Sprites("littleOrder"));
        }

        GameSeedShop shop = Obj("GameSeedShop", canvas).AddComponent<GameSeedShop>();
        shop.ShopBg = Hidden(Img("ShopBg", shop.gameObject).gameObject);
        shop.BgImg = Img("BgImg", shop.ShopBg);
        shop.BgImg.sprite = new Sprite("BgImg", 340);
        shop.BottomMove = bottomMove;
        shop.HomeMove = homeMove;
        shop.LandListMove = landListMove;

        GameGuide guide = Obj("GameGuide", canvas).AddComponent<GameGuide>();
        guide.ObjStep1 = Hidden(Img("ObjStep1", guide.gameObject).gameObject);
        guide.ObjStep2 = Hidden(Img("ObjStep2", guide.gameObject).gameObject);
        guide.ObjStep3 = Hidden(Img("ObjStep3", guide.gameObject).gameObject);
        guide.ObjStep4 = Hidden(Img("ObjStep4", guide.gameObject).gameObject);
        guide.ObjStep5 = Hidden(Img("ObjStep5", guide.gameObject).gameObject);
        guide.ObjStep6 = Hidden(Img("ObjStep6", guide.gameObject).gameObject);
        guide.ObjStep7 = Hidden(Img("ObjStep7", guide.gameObject).gameObject);
        guide.hand_1 = Hidden(Img("hand_1", guide.gameObject).gameObject);
        guide.hand_2 = Hidden(Img("hand_2", guide.gameObject).gameObject);
        guide.hand_3 = Hidden(Img("hand_3", guide.gameObject).gameObject);
        guide.hand_4 = Hidden(Img("hand_4", guide.gameObject).gameObject);
        guide.hand_5 = Hidden(Img("hand_5", guide.gameObject).gameObject);
        guide.hand_6 = Hidden(Img("hand_6", guide.gameObject).gameObject);
        guide.hand_7 = Hidden(Img("hand_7", guide.gameObject).gameObject);
        guide.flyBox = Hidden(Img("flyBox", guide.gameObject).gameObject);
        guide.flyFly = Hidden(Img("flyFly", guide.gameObject).gameObject);

        GameDialog dialog = Obj("GameDialog", canvas).AddComponent<GameDialog>();
        dialog.LockLandDialog = Hidden(Img("LockLandDialog", dialog.gameObject).gameObject);
        dialog.FairyRewardDialog = Hidden(Img("FairyRewardDialog", dialog.gameObject).gameObject);
        dialog.BoxRewardDialog = Hidden(Img("BoxRewardDialog", dialog.gameObject).gameObject);

        GameObject android = Obj("UnityToAndroid", canvas);
        android.AddComponent<AudioSource>().clip = new AudioClip("bgMusic");
        UnityToAndroid toAndroid = android.AddComponent<UnityToAndroid>();
        toAndroid.musicCloseImg = Img("musicCloseImg", android).gameObject;
        toAndroid.musicOpenImg = Img("musicOpenImg", android).gameObject;

        MusicPlayerControl music = Obj("MusicPlayerControl", canvas).AddComponent<MusicPlayerControl>();
        music.btnClickAudio = new AudioClip("btnClick");
        music.btnRewardAudio = new AudioClip("btnReward");
        music.waterAudio = new AudioClip("water");

        Obj("FarmControl", canvas).AddComponent<FarmControl>();
        // Under the plots' root, since its BroadcastMessage goes out from the root.
        Obj("FarmEvent", canvas).AddComponent<FarmEvent>();
    }

    /// <summary>One plot: its data, its five panels and their parts.</summary>
    static void Land(GameObject parent, int position, GameObject warehouse, GameObject flyClock)
    {
        GameObject land = Obj("Land" + (position + 1), parent);
        land.AddComponent<LandDataControl>().position = position;
        LandShowControl show = land.AddComponent<LandShowControl>();

        show.UnLockLand = Panel("UnLockLand", land);

        show.WaitLockLand = Panel("WaitLockLand", land);
        WaitLockControl wait = show.WaitLockLand.AddComponent<WaitLockControl>();
        wait.unLockNameTv = Txt("unLockNameTv", show.WaitLockLand);
        wait.videoIconImg = Img("videoIconImg", show.WaitLockLand);

        show.LockLandUnPlant = Panel("LockLandUnPlant", land);
        show.LockLandUnPlant.AddComponent<UnPlantControl>();

        show.LockLandPlant = Panel("LockLandPlant", land);
        PlantControl plant = show.LockLandPlant.AddComponent<PlantControl>();
        show.time = plant;
        plant.mTimerCG = Obj("mTimerCG", show.LockLandPlant).AddComponent<CanvasGroup>();
        plant.fruitTimeTv = Txt("fruitTimeTv", plant.mTimerCG.gameObject);
        plant.progressBarImg = Img("progressBarImg", plant.mTimerCG.gameObject);
        plant.floatWaterObj = Img("floatWaterObj", show.LockLandPlant).gameObject;
        plant.floatWormObj = Hidden(Img("floatWormObj", show.LockLandPlant).gameObject);
        plant.floatWormTipsObj = Hidden(Img("floatWormTipsObj", show.LockLandPlant).gameObject);
        plant.floatWaterObj.AddComponent<FloatTypeAnimation>();
        plant.floatWormObj.AddComponent<FloatTypeAnimation>();
        plant.floatWormTipsObj.AddComponent<FloatTypeAnimation>();
        FloatWaterAnim water = Obj("flyWater", show.LockLandPlant).AddComponent<FloatWaterAnim>();
        water.waterBottleObj = Img("waterBottleObj", water.gameObject).gameObject;
        water.waterDrop = Img("waterDrop", water.gameObject).gameObject;
        water.plantControl = plant;
        plant.flyWater = Hidden(water.gameObject);
        FloatPlantFoodAnim food = Obj("floatPlantFoodAnim", show.LockLandPlant).AddComponent<FloatPlantFoodAnim>();
        food.plantFoodBag = Img("plantFoodBag", food.gameObject).gameObject;
        food.plantFoodGmg = Img("plantFoodGmg", food.gameObject).gameObject;
        plant.floatPlantFoodAnim = Hidden(food.gameObject);
        plant.flyParent = Obj("flyParent", show.LockLandPlant);
        plant.flyClock = flyClock;

        show.LockLandPlantReward = Panel("LockLandPlantReward", land);
        RewardControl reward = show.LockLandPlantReward.AddComponent<RewardControl>();
        plant.landReward = reward;
        reward.getFruit = Hidden(Img("getFruit", land).gameObject);
        reward.getFruit.AddComponent<FlyFruitAnim>().targetObj = warehouse;
        reward.getFruit2 = Hidden(Img("getFruit2", land).gameObject);
        reward.getFruit2.AddComponent<FloatGetRewardAnim>();

        LandFruitType fruit = land.AddComponent<LandFruitType>();
        fruit.PlantLandFruit = Img("PlantLandFruit", show.LockLandPlant);
        fruit.RewardLandFruit = Img("RewardLandFruit", show.LockLandPlantReward);
        fruit.FloatRewardFruit = Img("FloatRewardFruit", show.LockLandPlantReward);
        fruit.FlyRewardFruit = reward.getFruit.GetComponent<Image>();
        fruit.FlyRewardFruit2 = reward.getFruit2.GetComponent<Image>();
        Serialize(fruit, "LandFruitSprites", Sprites("landFruit"));
        Serialize(fruit, "FloatFruitSprites", Sprites("floatFruit"));
    }

    static GameObject Obj(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        return go;
    }

    static Image Img(string name, GameObject parent)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.sprite = new Sprite(name);
        return image;
    }

    static Text Txt(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static GameObject Panel(string name, GameObject land)
    {
        GameObject panel = Img(name, land).gameObject;
        panel.AddComponent<CanvasGroup>();
        return panel;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A blank sprite for each of the eight plants.</summary>
    static Sprite[] Sprites(string name)
    {
        Sprite[] sprites = new Sprite[8];
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i] = new Sprite(name + (i + 1));
        }
        return sprites;
    }

    /// <summary>Sets a private [SerializeField] field, as the engine's scene loading does.</summary>
    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
