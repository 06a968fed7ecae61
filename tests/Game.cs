using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game with the example's scenes and answers for the Android host, as the app would.
/// Each test ends with no script error printed.
/// </summary>
public abstract class Game : IDisposable
{
    public const string Config = """{"gameValue":{"fertilizeReduceMinute":20,"acceleratorsReduceMinute":30}}""";
    /// <summary>Growing, ripe, empty, unlockable, then locked plots.</summary>
    public static readonly string Farm = Lands(Land(1, 2, 2, 300, 298), Land(2, 3, 3, 300, 0), Land(3, 1), Land(4, 4),
        Land(5, 0), Land(6, 0), Land(7, 0), Land(8, 0));

    protected AndroidJavaObject host;
    protected StringWriter output;

    public static string Land(int id, int status, int plant = 0, int all = 0, int last = 0, int worm = 0, int video = 0)
    {
        string data = plant == 0 ? "null" : $$"""{"plantId":{{plant}},"growthAllSecond":{{all}},"growthLastSecond":{{last}},"appearWormCountdownSecond":{{worm}}}""";
        return $$"""{"landId":{{id}},"status":{{status}},"unlockVideoNum":{{video}},"landPlantData":{{data}}}""";
    }

    public static string Lands(params string[] lands)
    {
        return """{"landList":[""" + string.Join(",", lands) + "]}";
    }

    /// <summary>Loads the loading scene, gives the host's two replies and runs into GameScene.</summary>
    protected void Load(string lands = null, bool withHost = true)
    {
        Open(withHost);
        if (withHost)
        {
            Send("LoadIngGame", "loadGameConfigSuccess", Config);
            Send("LoadIngGame", "loadLandListSuccess", lands ?? Farm);
        }
        Engine.Run(0.5f);
    }

    /// <summary>Starts the game on its loading scene and runs its first frame.</summary>
    protected void Open(bool withHost = true)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameDataControl.GetIns().GetIsNewUser = true;
        Screen.SetResolution(1080, 1920, true);
        output = new StringWriter();
        Console.SetOut(output);
        host = withHost ? new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity") : null;
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").SetStatic("currentActivity", host);
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Engine.Frame();
    }

    /// <summary>A tap or a host answer, then one frame.</summary>
    protected static void Send(string path, string method, string arg = null)
    {
        GameObject.Find(path).SendMessage(method, arg);
        Engine.Frame();
    }

    protected static T Get<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    protected static bool Active(string path)
    {
        return GameObject.Find(path) != null;
    }

    protected static string Text(string path)
    {
        return Get<UnityEngine.UI.Text>(path).text;
    }

    protected static string Sprite(string path)
    {
        return Get<UnityEngine.UI.Image>(path).sprite.name;
    }

    /// <summary>A plot's panels, by the status that shows each.</summary>
    protected static readonly string[] Panels = { "UnLockLand", "LockLandUnPlant", "LockLandPlant", "LockLandPlantReward", "WaitLockLand" };

    /// <summary>The one panel of the plot that shows.</summary>
    protected static string Panel(int land)
    {
        foreach (string panel in Panels)
        {
            if (Get<CanvasGroup>("Land" + land + "/" + panel).alpha == 1)
            {
                return panel;
            }
        }
        return null;
    }

    protected static LandEntity Data(int land)
    {
        return Get<LandDataControl>("Land" + land).getMyLandEntity;
    }

    public void Dispose()
    {
        Assert.Equal(0, Engine.errors);
    }
}
