/*
 * Runs the loading screen. It asks the Android activity for the game config and the plot list, and
 * hands each JSON answer to GameDataControl. Once both have arrived, it loads GameScene
 * asynchronously while filling a progress image. The two success handlers work in either order,
 * and the flags make whichever is called second start the scene load. If a Java call throws, the
 * matching JSON embedded in Start goes straight into the same success handler, so the flow
 * continues.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LoadIngGame : MonoBehaviour
{
    /// <summary>
    /// 加载条
    /// </summary>
    public Image loading_index;//读条
    /// <summary>
    /// Set by loadLandListSuccess and loadGameConfigSuccess respectively; both must be true before
    /// loadScene starts.
    /// </summary>
    bool isLandListLoaded = false;
    bool isGameConfigLoaded = false;
    /// <summary>
    /// Kept in a field so loadScene can poll progress and switch allowSceneActivation across
    /// frames.
    /// </summary>
    private AsyncOperation async;
    /// <summary>
    /// Last value written to loading_index.fillAmount: below 0.9 while loading, then 1.
    /// </summary>
    private float progressValue = 0;

    private void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        try
        {
            jo.Call("getGameConfig");
        }
        catch
        {
            // The embedded config holds gameValue tuning numbers and, for each plant level, a
            // growthMinuteList of num/minute pairs. It goes through loadGameConfigSuccess exactly
            // as a Java answer would.
            string testjson2 = "{\"gameValue\":{\"initAcceleratorsNum\":4,\"initClearBugNum\":3,\"fertilizeReduceMinute\":20,\"acceleratorsReduceMinute\":30,\"rewardAcceleratorsByVideo\":3,\"rewardClearBugByVideo\":3,\"initUnlockLandNum\":2,\"unlockLandVideoStarting\":4,\"notBugPlantNum\":10,\"bugProd\":0.2,\"notBugTimeProp\":0.5},\"plantValueList\":[{\"level\":1,\"name\":\"番茄\",\"growthMinuteList\":[{\"num\":1,\"minute\":5},{\"num\":61,\"minute\":10},{\"num\":81,\"minute\":15},{\"num\":91,\"minute\":20},{\"num\":101,\"minute\":25}]},{\"level\":2,\"name\":\"南瓜\",\"growthMinuteList\":[{\"num\":1,\"minute\":10},{\"num\":61,\"minute\":15},{\"num\":81,\"minute\":20},{\"num\":91,\"minute\":25},{\"num\":101,\"minute\":30}]},{\"level\":3,\"name\":\"萝卜\",\"growthMinuteList\":[{\"num\":1,\"minute\":15},{\"num\":61,\"minute\":20},{\"num\":81,\"minute\":25},{\"num\":91,\"minute\":30},{\"num\":101,\"minute\":35}]},{\"level\":4,\"name\":\"玉米\",\"growthMinuteList\":[{\"num\":1,\"minute\":20},{\"num\":61,\"minute\":25},{\"num\":81,\"minute\":30},{\"num\":91,\"minute\":35},{\"num\":101,\"minute\":40}]},{\"level\":5,\"name\":\"茄子\",\"growthMinuteList\":[{\"num\":1,\"minute\":25},{\"num\":61,\"minute\":30},{\"num\":81,\"minute\":35},{\"num\":91,\"minute\":40},{\"num\":101,\"minute\":45}]},{\"level\":6,\"name\":\"西瓜\",\"growthMinuteList\":[{\"num\":1,\"minute\":30},{\"num\":61,\"minute\":35},{\"num\":81,\"minute\":40},{\"num\":91,\"minute\":45},{\"num\":101,\"minute\":50}]},{\"level\":7,\"name\":\"葡萄\",\"growthMinuteList\":[{\"num\":1,\"minute\":35},{\"num\":61,\"minute\":40},{\"num\":81,\"minute\":45},{\"num\":91,\"minute\":50},{\"num\":101,\"minute\":55}]},{\"level\":8,\"name\":\"草莓\",\"growthMinuteList\":[{\"num\":1,\"minute\":40},{\"num\":61,\"minute\":45},{\"num\":81,\"minute\":50},{\"num\":91,\"minute\":55},{\"num\":101,\"minute\":60}]}]}";
            loadGameConfigSuccess(testjson2);
        }

        try
        {
            // Passes 1 here, while UnityToAndroid passes 2 when it refreshes the list later.
            jo.Call("getListLandNew", 1);
        }
        catch
        {
            string test = "{\"landList\":[{\"landId\":1,\"landPlantData\":{\"appearWormSecond\":0,\"growthAllSecond\":2100,\"growthLastSecond\":910,\"isAppearedWorm\":false,\"plantId\":7,\"plantStatusLastFlushTS\":1612596139700},\"status\":2,\"unlockVideoNum\":0},{\"landId\":2,\"landPlantData\":{\"appearWormSecond\":0,\"growthAllSecond\":900,\"growthLastSecond\":348,\"isAppearedWorm\":false,\"plantId\":3,\"plantStatusLastFlushTS\":1612596139707},\"status\":2,\"unlockVideoNum\":0},{\"landId\":3,\"landPlantData\":{\"appearWormSecond\":0,\"growthAllSecond\":900,\"growthLastSecond\":0,\"isAppearedWorm\":false,\"plantId\":3,\"plantStatusLastFlushTS\":1612596139711},\"status\":3,\"unlockVideoNum\":0},{\"landId\":4,\"landPlantData\":{\"appearWormSecond\":1354,\"growthAllSecond\":2100,\"growthLastSecond\":1520,\"isAppearedWorm\":false,\"plantId\":7,\"plantStatusLastFlushTS\":1612596139715},\"status\":2,\"unlockVideoNum\":0},{\"landId\":5,\"landPlantData\":{\"appearWormSecond\":0,\"growthAllSecond\":2100,\"growthLastSecond\":1521,\"isAppearedWorm\":false,\"plantId\":7,\"plantStatusLastFlushTS\":1612596139719},\"status\":2,\"unlockVideoNum\":0},{\"landId\":6,\"landPlantData\":{\"appearWormSecond\":1576,\"growthAllSecond\":2100,\"growthLastSecond\":1576,\"isAppearedWorm\":true,\"plantId\":7,\"plantStatusLastFlushTS\":1612596139723},\"status\":2,\"unlockVideoNum\":0},{\"landId\":7,\"landPlantData\":{\"appearWormSecond\":0,\"growthAllSecond\":2100,\"growthLastSecond\":1523,\"isAppearedWorm\":false,\"plantId\":7,\"plantStatusLastFlushTS\":1612596139727},\"status\":2,\"unlockVideoNum\":0},{\"landId\":8,\"status\":4,\"unlockVideoNum\":1}]}";
            test = "{\"landList\":[{\"landId\":1,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":2,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":3,\"status\":2,\"landPlantData\":{\"plantId\":1,\"plantStatusLastFlushTS\":1613618603331,\"appearWormCountdownSecond\":null,\"growthLastSecond\":298,\"isAppearedWorm\":true,\"growthAllSecond\":300},\"unlockVideoNum\":null},{\"landId\":4,\"status\":2,\"landPlantData\":{\"plantId\":1,\"plantStatusLastFlushTS\":1613618603335,\"appearWormCountdownSecond\":null,\"growthLastSecond\":255,\"isAppearedWorm\":true,\"growthAllSecond\":300},\"unlockVideoNum\":null},{\"landId\":5,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":6,\"status\":2,\"landPlantData\":{\"plantId\":1,\"plantStatusLastFlushTS\":1613618603342,\"appearWormCountdownSecond\":null,\"growthLastSecond\":275,\"isAppearedWorm\":true,\"growthAllSecond\":300},\"unlockVideoNum\":null},{\"landId\":7,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":8,\"status\":4,\"landPlantData\":null,\"unlockVideoNum\":1}]}";
            test = "{\"landList\":[{\"landId\":1,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":2,\"status\":1,\"landPlantData\":null,\"unlockVideoNum\":null},{\"landId\":3,\"status\":4,\"landPlantData\":null,\"unlockVideoNum\":0},{\"landId\":4,\"status\":0,\"landPlantData\":null,\"unlockVideoNum\":0},{\"landId\":5,\"status\":0,\"landPlantData\":null,\"unlockVideoNum\":0},{\"landId\":6,\"status\":0,\"landPlantData\":null,\"unlockVideoNum\":0},{\"landId\":7,\"status\":0,\"landPlantData\":null,\"unlockVideoNum\":0},{\"landId\":8,\"status\":0,\"landPlantData\":null,\"unlockVideoNum\":0}]}";
            // Sends the embedded plot list through the same path, so GameDataControl.InitGameData
            // receives it just like an Android answer.
            loadLandListSuccess(test);
        }
    }
    public void loadLandListSuccess(string json)
    {
        // If the config has already arrived, this call is the second one and starts the scene
        // load; otherwise loadGameConfigSuccess will.
        isLandListLoaded = true;
        GameDataControl.GetIns().InitGameData(json);
        if (isLandListLoaded && isGameConfigLoaded)
        {
            StartCoroutine(loadScene());
        }
    }
    public void loadGameConfigSuccess(string json)
    {
        isGameConfigLoaded = true;
        GameDataControl.GetIns().InitGameConfig(json);
        if (isLandListLoaded && isGameConfigLoaded)
        {
            StartCoroutine(loadScene());
        }
    }
    /// <summary>
    /// 加载进景
    /// </summary>
    IEnumerator loadScene()
    {
        // Setting allowSceneActivation to false holds the load at progress 0.9, Unity's
        // ready-but-not-activated point, so the bar can fill before the scene switches.
        async = SceneManager.LoadSceneAsync("GameScene");
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            // Below 0.9 the raw progress is shown, so 0.45 fills 45% of the bar. At 0.9 the bar
            // jumps to full.
            if (async.progress < 0.9f)
            {
                progressValue = async.progress;
            }
            else
            {
                progressValue = 1.0f;
            }
            loading_index.fillAmount = progressValue;
            // progressValue is either below 0.9 or exactly 1, so activation is allowed only once
            // the load reaches 0.9. After that, isDone becomes true and the loop ends as the new
            // scene replaces this one.
            if (progressValue >= 0.9)
            {
                async.allowSceneActivation = true;
            }
            // Yields every frame so the bar repaints between progress checks.
            yield return null;
        }
    }
}
