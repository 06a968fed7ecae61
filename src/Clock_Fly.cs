/*
 * Shows a minutes label with a leading minus sign, then slides the object to a fixed local point
 * over one second and destroys it. startMove sets the text and calls MoveToScore. MoveToScore
 * turns off any Animator so it cannot override the position, then restarts the single Move
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Clock_Fly : MonoBehaviour
{
    public Text timeTv;

    IEnumerator MoveAnimtion;
    public void startMove(int time)
    {
        timeTv.text = "-" + time + "<color=#FFFFFF>分钟</color>";
        MoveToScore(0, 110, 1f);
    }

    public void MoveToScore(float X, float Y, float fillTime)
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = false;
        }

        // Only one move runs at a time. A second call stops the first coroutine, and the new move
        // starts from wherever the object currently is.
        if (MoveAnimtion != null)
            StopCoroutine(MoveAnimtion);
        MoveAnimtion = Move(X, Y, fillTime);
        StartCoroutine(MoveAnimtion);
    }

    IEnumerator Move(float newx, float newy, float fillTime)
    {
        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(newx, newy, -20f);
        for (float t = 0; t <= fillTime; t += Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(startPos, endPos, t / fillTime);
            yield return 0;
        }
        // The loop can end a frame short of fillTime, so the exact end point is set before the
        // object is destroyed.
        transform.localPosition = endPos;
        Destroy(transform.gameObject);
    }

}
