/*
 * Each time the object is enabled, it plays a tipping bag animation and then drops a second
 * object. The bag rocks to 30°, back to 0° and to 30° again, 0.2 s each. The dropped object then
 * appears and falls to local y -70 over 0.5 s. Finally both objects are reset and this object
 * hides itself.
 */
using DG.Tweening;
using UnityEngine;

public class FloatPlantFoodAnim : MonoBehaviour
{
    public GameObject plantFoodBag;
    public GameObject plantFoodGmg;

    void OnEnable()
    {
        plantFoodGmg.SetActive(false);
        Sequence sequence = DOTween.Sequence();

        sequence.Append(plantFoodBag.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.2f));

         sequence.Append(plantFoodBag.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f));

        // The drop object is hidden in OnEnable and only becomes visible when this third rotation
        // ends, just before its fall starts.
        sequence.Append(plantFoodBag.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.2f).OnComplete(dissmissAnimation));
        sequence.Append(plantFoodGmg.transform.DOLocalMoveY(-70, 0.5f).OnComplete(dissmissAnimation2));

    }

    void dissmissAnimation()
    {
        plantFoodGmg.SetActive(true);
    }

    void dissmissAnimation2()
    {
        plantFoodBag.transform.rotation = Quaternion.identity;
        // This reset position is where the drop starts its fall on the next enable.
        plantFoodGmg.transform.localPosition = new Vector3(-40, -30, 0);

        transform.gameObject.SetActive(false);
    }
}
