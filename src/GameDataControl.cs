/*
 * A lazily created singleton holding game data parsed from JSON and a few flags stored in
 * PlayerPrefs. InitGameConfig and InitGameData must run before mGameConfig, mLandList or
 * getLandData are used, because those hold null until then. It also keeps an eight-slot in-memory
 * table of which lands can be planted and a new-user flag that the guide and the seed shop share.
 * It also stores, for each land, whether killing a worm shows an ad, and a music setting.
 */
using UnityEngine;
using System;

/// <summary>
/// 统一管理数据
/// </summary>
public class GameDataControl
{
    //初始化Land是否可以种植状态
    private bool[] LandListIsPlant = new bool[8];
    private static GameDataControl instance;

    private LandListEntity land;

    /// <summary>
    /// A percentage; at 0, saveKillWormIsShowAd always stores 1.
    /// </summary>
    private int videoAdRate = 0;
    private bool IsNewUser = true;

    private string savaMusicKey = "XYNT_MUSIC_KEY";

    private GameConfigEntity config;

    public static GameDataControl GetIns()
    {
        if (instance == null)
        {
            instance = new GameDataControl();
        }
        return instance;
    }

    public LandListEntity mLandList
    {
        get { return land; }
    }

    public bool GetIsNewUser
    {
        get
        {
            return IsNewUser;
        }
        set
        {
            IsNewUser = value;
        }
    }

    public GameConfigEntity mGameConfig
    {
        get { return config; }
    }

    public void InitGameConfig(string json)
    {
        config = JsonUtility.FromJson<GameConfigEntity>(json);
    }

    public void InitGameData(string json)
    {
        land = JsonUtility.FromJson<LandListEntity>(json);
    }

    public LandEntity getLandData(int postion)
    {
        return land.landList[postion];
    }

    public void saveKillWormIsShowAd(int position)
    {
        // The integer Random.Range excludes its upper bound, so the roll is 1 to 100 and 0 is
        // stored with a videoAdRate percent chance. For example, a rate of 30 stores 0 on rolls 1
        // to 30.
        if (UnityEngine.Random.Range(1, 101) <= videoAdRate)
        {
            PlayerPrefs.SetInt("XYNT_IS_AD_KILL_WORM" + position, 0);
        }
        else
        {
            PlayerPrefs.SetInt("XYNT_IS_AD_KILL_WORM" + position, 1);
        }
    }

    public bool getKillWormIsShowAd(int position)
    {
        // A stored 0 means show the ad. A missing key defaults to 1, so a land that was never
        // saved reads false.
        int showTag = PlayerPrefs.GetInt("XYNT_IS_AD_KILL_WORM" + position, 1);
        if (showTag == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsCanPlant(int plantId)
    {
        // plantId indexes the eight-entry array, whose entries start false; an index outside 0 to
        // 7 throws.
        return LandListIsPlant[plantId];
    }

    public void SetPlantType(int plantId, bool IsCan)
    {
        LandListIsPlant[plantId] = IsCan;
    }

    public int isOpenMusic()
    {
        // Returns 0 when the key has never been set.
        return PlayerPrefs.GetInt(savaMusicKey, 0);
    }

    public void setMusicTag(int tag)
    {
        PlayerPrefs.SetInt(savaMusicKey, tag);
    }

}
