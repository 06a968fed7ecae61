/*
 * A step-by-step tutorial overlay for new users. showGuide acts only once per instance: it stores
 * the new-user flag in GameDataControl and shows step 1. Each onClickStepN hides steps 1 to 6 and,
 * while the shared flag is true, shows the next step and its hand pointer. Step 5 clears the flag,
 * so no step after 6 follows. Step 7 is separate: showStep7 decides whether it appears, using a
 * PlayerPrefs key that onClickStep7 sets.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameGuide : MonoBehaviour
{

    public GameObject ObjStep1;

    public GameObject ObjStep2;

    public GameObject ObjStep3;

    public GameObject ObjStep4;

    public GameObject ObjStep5;

    public GameObject ObjStep6;

    public GameObject ObjStep7;

    public GameObject hand_1;
    public GameObject hand_2;
    public GameObject hand_3;
    public GameObject hand_4;
    public GameObject hand_5;
    public GameObject hand_6;
    public GameObject hand_7;

    public GameObject flyBox;
    public GameObject flyFly;



    /// <summary>
    /// Set in Awake, so it is null until this object has awoken. If two instances exist, the later
    /// one wins.
    /// </summary>
    public static GameGuide guide;
    /// <summary>
    /// Guards showGuide so that repeated home-data refreshes don't restart the tutorial.
    /// </summary>
    private bool isStartShow;

    private bool IsNewUser = true;



    //是否点击过喂食按钮
    private string IsClickFood = "XYNT_IS_CLICK_FOOD";

    void Awake()
    {
        guide = this;
        isStartShow = false;
    }

    public void showGuide(bool isUser)
    {
        if (isStartShow)
        {
            return;
        }
        GameDataControl.GetIns().GetIsNewUser = isUser;
        isStartShow = true;
        IsNewUser = isUser;
        DissmissGuide();
        // Returning users get the fly box and fly objects at once; new users only get them at step
        // 4.
        if (IsNewUser)
        {
            flyBox.SetActive(false);
            flyFly.SetActive(false);
        }
        else
        {
            flyBox.SetActive(true);
            flyFly.SetActive(true);
        }

        // This reads back the value stored just above, so step 1 shows exactly when isUser is
        // true.
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            Debug.Log("点击第0步");
            ObjStep1.SetActive(true);
            hand_1.SetActive(true);
        }
    }

    public void onClickStep1()
    {
        Debug.Log("点击第一步");
        DissmissGuide();
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            ObjStep2.SetActive(true);
            hand_2.SetActive(true);
        }
    }

    public void onClickStep2()
    {
        Debug.Log("点击第2步");
        DissmissGuide();
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            ObjStep3.SetActive(true);
            hand_3.SetActive(true);
        }
    }

    public void onClickStep3()
    {
        Debug.Log("点击第3步");
        DissmissGuide();
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            ObjStep4.SetActive(true);
            hand_4.SetActive(true);
        }
    }

    public void onClickStep4()
    {
        Debug.Log("点击第4步");
        DissmissGuide();
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            Debug.Log("显示第5步");
            ObjStep5.SetActive(true);
            hand_5.SetActive(true);
        }

        // Runs whatever the flag is, so clicking step 4 always reveals the fly objects.
        flyBox.SetActive(true);
        flyFly.SetActive(true);
    }

    public void onClickStep5()
    {
        Debug.Log("点击第5步");
        DissmissGuide();
        if (GameDataControl.GetIns().GetIsNewUser)
        {
            ObjStep6.SetActive(true);
            hand_6.SetActive(true);
        }
        // Clearing the flag here means step 6 is shown but nothing follows it.
        IsNewUser = false;
        GameDataControl.GetIns().GetIsNewUser = false;
    }

    public void onClickStep6()
    {
        Debug.Log("点击第6步");
        DissmissGuide();
        IsNewUser = false;
        GameDataControl.GetIns().GetIsNewUser = false;

    }

    public void showStep7(int num)
    {
        Debug.Log("显示第7步");

        // Step 7 appears only while the food button has never been clicked and num is at least 3.
        // For example, num 2 leaves it as it was, and after a click it is hidden whatever num is.
        if (PlayerPrefs.GetInt(IsClickFood, 0) == 0)
        {
            if (num >= 3)
            {
                ObjStep7.SetActive(true);
                hand_7.SetActive(true);
            }
        }
        else
        {
            ObjStep7.SetActive(false);
            hand_7.SetActive(false);
        }

    }

    public void onClickStep7()
    {
        Debug.Log("点击第7步");
        PlayerPrefs.SetInt(IsClickFood, 1);
        ObjStep7.SetActive(false);
        hand_7.SetActive(false);

    }


    /// <summary>
    /// Step 7 is left alone, so its prompt survives tutorial step changes.
    /// </summary>
    private void DissmissGuide()
    {

        ObjStep1.SetActive(false);
        ObjStep2.SetActive(false);
        ObjStep3.SetActive(false);
        ObjStep4.SetActive(false);
        ObjStep5.SetActive(false);
        ObjStep6.SetActive(false);

        hand_1.SetActive(false);
        hand_2.SetActive(false);
        hand_3.SetActive(false);
        hand_4.SetActive(false);
        hand_5.SetActive(false);
        hand_6.SetActive(false);
    }
}
