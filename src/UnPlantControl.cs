/*
 * Handles an unplanted land. A click plays audio, advances guide step 1, reports plant_click and
 * opens the plant shop for this land's position. A later PLANT_FRUIT event for the same land
 * commits the planting through LandDataControl and refreshes the land only on success.
 */
using UnityEngine;

public class UnPlantControl : MonoBehaviour
{

    private int m_LandPos;
    private LandDataControl mLandData;

    void Awake()
    {
        mLandData = GetComponentInParent<LandDataControl>();
        m_LandPos = mLandData.position;
        EventCenter.AddListener<EventBean>(MyEventType.PLANT_FRUIT, OnPlantFruit);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener<EventBean>(MyEventType.PLANT_FRUIT, OnPlantFruit);
    }

    void OnPlantFruit(EventBean arg)
    {
        if (arg.landID == m_LandPos)
        {
            Debug.Log("arg" + arg.landID + arg.fruidID);
            if (mLandData.setPlantFruitData(m_LandPos))
            {
                mLandData.updateMyLand();
            }
        }
    }
    //点击播种，打开选种子商店
    public void OnClickPlantFruit()
    {
        MusicPlayerControl.music.playBtnAudio();
        GameGuide.guide.onClickStep1();
        EventCenter.Broadcast<string>(MyEventType.EVENT_REPORT, "plant_click");
        EventCenter.Broadcast<int>(MyEventType.OPEN_PLANT_SHOP, m_LandPos);
    }
}
