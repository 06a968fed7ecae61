/*
 * A seed shop panel that slides in when OPEN_PLANT_SHOP arrives with a land index, and slides out
 * when closed. Opening raises the panel by the background image's preferred height and raises
 * three other UI groups by that height divided by 1.7, all over 0.3 s. Closing tweens all four
 * back to the y values captured in Start. plantLandPos holds the land to plant: 0 or more is a
 * chosen land, and a negative value means the first plantable land is used. CLOSE_PLANT_SHOP
 * rechecks the eight lands and closes the shop when none can be planted.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 右边的选种界面
/// </summary>
public class GameSeedShop : MonoBehaviour
{
    public GameObject ShopBg;

    public GameObject BottomMove;

    public GameObject HomeMove;

    public GameObject LandListMove;

    public Image BgImg;


    //当前点击的土地
    private int plantLandPos;

    private Tweener tweener;

    private float moveTime = 0.3f;

    private float mDefaultPosY;


    private float mDefaultPosBottomMoveY;
    private float mDefaultPosHomeMoveY;
    private float mDefaultPosLandListMoveY;

    void Awake()
    {
        EventCenter.AddListener<int>(MyEventType.OPEN_PLANT_SHOP, OnOpenShop);
        EventCenter.AddListener(MyEventType.CLOSE_PLANT_SHOP, OnCheckCloseShop);
    }

    void OnDestroy()
    {
        EventCenter.RemoveListener<int>(MyEventType.OPEN_PLANT_SHOP, OnOpenShop);
        EventCenter.RemoveListener(MyEventType.CLOSE_PLANT_SHOP, OnCheckCloseShop);
    }

    void Start()
    {
        // These are the resting positions. An open event that arrives before Start runs would add
        // its offsets to 0.
        mDefaultPosY = transform.localPosition.y;
        mDefaultPosBottomMoveY = BottomMove.transform.localPosition.y;
        mDefaultPosHomeMoveY = HomeMove.transform.localPosition.y;
        mDefaultPosLandListMoveY = LandListMove.transform.localPosition.y;
    }


    void OnOpenShop(int arg)
    {
        //种子上报,当前的土地
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "plant_show");

        ShopBg.SetActive(true);

       
        plantLandPos = arg;

        // Example: with a preferredHeight of 340, the panel rises 340 units and the other groups
        // rise 200 (340 / 1.7).
        tweener = transform.DOLocalMoveY(mDefaultPosY + BgImg.preferredHeight, moveTime, false).SetEase(Ease.Linear);
        BottomMove.transform.DOLocalMoveY(mDefaultPosBottomMoveY + BgImg.preferredHeight / 1.7f, moveTime, false)
        .SetEase(Ease.Linear);
        HomeMove.transform.DOLocalMoveY(mDefaultPosHomeMoveY + BgImg.preferredHeight / 1.7f, moveTime, false).SetEase(Ease.Linear);
        LandListMove.transform.DOLocalMoveY(mDefaultPosLandListMoveY + BgImg.preferredHeight / 1.7f, moveTime, false).SetEase(Ease.Linear);
    }

    public void OnClickCloseShop()
    {
        MusicPlayerControl.music.playBtnAudio();
        ShopBg.SetActive(false);
        tweener = transform.DOLocalMoveY(mDefaultPosY, moveTime, false).SetEase(Ease.Linear);
        BottomMove.transform.DOLocalMoveY(mDefaultPosBottomMoveY, moveTime, false)
        .SetEase(Ease.Linear);
        HomeMove.transform.DOLocalMoveY(mDefaultPosHomeMoveY, moveTime, false).SetEase(Ease.Linear);
        LandListMove.transform.DOLocalMoveY(mDefaultPosLandListMoveY, moveTime, false).SetEase(Ease.Linear);
    }

    //点击种植什么
    public void OnClickPlantFruit(int id)
    {
        MusicPlayerControl.music.playBtnAudio();

        // A land given by the open event takes priority. It is set to -1 after use, so the next
        // pick uses the fallback search.
        if (plantLandPos >= 0)
        {
            EventBean eventBean = new EventBean();
            eventBean.eventID = (int)EventControl.PLANT;
            eventBean.landID = plantLandPos;
            eventBean.fruidID = id;
            // Both events get the same bean: one to sync the land list, one to plant.
            EventCenter.Broadcast<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, eventBean);
            EventCenter.Broadcast<EventBean>(MyEventType.PLANT_FRUIT, eventBean);
            plantLandPos = -1;
        }
        else
        {
            // Plants only the first land whose IsCanPlant flag is true. For example, if lands 0
            // and 1 are false and land 2 is true, land 2 is planted. If none is true, nothing is
            // broadcast.
            for (int i = 0; i < 8; i++)
            {
                if (GameDataControl.GetIns().IsCanPlant(i))
                {
                    EventBean sycnBean = new EventBean();
                    sycnBean.eventID = (int)EventControl.PLANT;
                    sycnBean.landID = i;
                    sycnBean.fruidID = id;
                    EventCenter.Broadcast<EventBean>(MyEventType.REQUEST_SYCN_LAND_LIST, sycnBean);
                    EventCenter.Broadcast<EventBean>(MyEventType.PLANT_FRUIT, sycnBean);
                    plantLandPos = -2;
                    break;
                }
            }
        }

        //种植完成后新手引导教程开启
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            // During the tutorial, picking a seed moves the guide on to step 3 and closes the shop
            // if it is open.
            GameGuide.guide.onClickStep2();
            if (ShopBg.activeSelf)
            {
                OnClickCloseShop();
            }
        }
    }

    void OnCheckCloseShop()
    {
        Debug.Log("检查是否关闭商店");
        //判断其他土地是否有可种植,倘若没有,关闭商店
        for (int i = 0; i < 8; i++)
        {
            // Each land that can't be planted sets -3, and the first plantable land overwrites it
            // with -2 and stops the loop. So -3 remains only when all eight are false.
            if (GameDataControl.GetIns().IsCanPlant(i))
            {
                plantLandPos = -2;
                break;
            }
            else
            {
                plantLandPos = -3;
            }
        }

        if (plantLandPos == -3)
        {
            // The active check avoids replaying the button sound and close tweens when the shop is
            // already shut.
            if (ShopBg.activeSelf)
            {
                OnClickCloseShop();
            }

        }
    }
}
