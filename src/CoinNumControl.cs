/// <summary>
/// A lazily created singleton that holds in-memory counters: water bottles (starting at 999),
/// reward red-pack opens left (starting at 5), accelerator video counts and a total fruit count.
/// Each counter has a property for direct reads and writes. Some counters also have a method that
/// changes the count by one and returns the new value. Nothing here writes to storage, so the
/// counts start over when the process restarts.
/// </summary>
public class CoinNumControl
{
    private static CoinNumControl instance;

    private int mWaterBottleNum = 999;

    private int subAcceleratorsVideoNum;

    private int acceleratorsVideoBottleNum;

    private int openRedPackNum = 5;

    private int mAllFruitNum;

    public static CoinNumControl GetIns()
    {
        if (instance == null)
        {
            instance = new CoinNumControl();
        }
        return instance;
    }

    public int useMyWaterBottle()
    {
        mWaterBottleNum--;
        return mWaterBottleNum;
    }

    public int getMyWaterBottle
    {
        get
        {
            return mWaterBottleNum;
        }
        set
        {
            mWaterBottleNum = value;

        }
    }


    /// <summary>
    /// Decrements the count and returns the new value. Unlike rewardRedPackReduce there is no
    /// clamp, so from 0 this returns -1.
    /// </summary>
    public int lookAcceleratorsVideoNum()
    {
        subAcceleratorsVideoNum--;
        return subAcceleratorsVideoNum;
    }

    public int getSubAcceleratorsVideoNum
    {
        get
        {
            return subAcceleratorsVideoNum;
        }
        set
        {
            subAcceleratorsVideoNum = value;
        }
    }

    public int getAcceleratorsVideoBottleNum
    {
        get
        {
            return acceleratorsVideoBottleNum;
        }
        set
        {
            acceleratorsVideoBottleNum = value;
        }
    }


    /// <summary>
    /// Clamped at zero: with 0 left, the decrement gives -1, which is reset to 0 and returned.
    /// </summary>
    public int rewardRedPackReduce()
    {
        openRedPackNum--;
        if (openRedPackNum < 0)
        {
            openRedPackNum = 0;
        }
        return openRedPackNum;
    }


    public int getRemainRewardNum
    {
        get
        {
            return openRedPackNum;
        }
        set
        {
            openRedPackNum = value;
        }
    }

    public int addMyAllFruit()
    {
        mAllFruitNum++;
        return mAllFruitNum;
    }

    public int getMyAllFruit
    {
        get
        {
            return mAllFruitNum;
        }
        set
        {
            mAllFruitNum = value;
        }
    }
}
