/*
 * Shows a currency amount in a Text and animates changes. SetCoinView restarts a half-second
 * coroutine that pops the parent panel to 1.05 scale and, each frame, eases the shown number and
 * the scale toward their targets, then snaps to the exact goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinView : MonoBehaviour
{
    [SerializeField] Text coinText = null;
    [SerializeField] RectTransform parentRectTrs = null;

    int coinViewer = 0;
    public int CoinViewer
    {
        get { return coinViewer; }
        set
        {
            // Negative values display as 0, and the N0 format groups thousands and shows no
            // decimals.
            coinViewer = Mathf.Clamp(value, 0, int.MaxValue);
            coinText.text = coinViewer.ToString(ConstValue.Number0Form);
        }
    }

    void OnValidate()
    {
        if (coinText != null && parentRectTrs == null)
        {
            parentRectTrs = coinText.transform.parent.GetComponent<RectTransform>();
        }
    }

    public float ViewSize
    {
        get { return coinText.rectTransform.localScale.x; }
        set { parentRectTrs.localScale = Vector3.one * value; }
    }

    public void SetCoinView(int goalValue, int changeSoundIndex)
    {
        // Stopping the running animation first means only one coroutine writes the value, and the
        // new one starts from the number currently shown.
        StopAllCoroutines();
        StartCoroutine(IeCoinSetter(goalValue, changeSoundIndex));
    }

    IEnumerator IeCoinSetter(int goalValue, int changeSoundIndex)
    {
        float nowTime = 0;
        float maxTime = 0.5f;

        float nowScale = 1.0f;
        float upScale = 1.05f;
        float lastScale = 1f;

        nowScale = upScale;
        ViewSize = nowScale;

        int changeCount = 0;
        int nowValue = CoinViewer;

        while (nowTime < maxTime)
        {
            // Each frame t = nowTime / 0.5, and nowValue moves that fraction of the remaining gap,
            // truncated to int. For example, 0 to 1000 with 0.1 s frames gives 200, then 520. Lerp
            // clamps t at 1, so the last frame lands on the goal.
            nowTime += Time.deltaTime;

            // 코인 값
            nowValue = (int)Mathf.Lerp(nowValue, goalValue, nowTime / maxTime);
            CoinViewer = nowValue;

            changeCount++;

            // 코인 장식
            nowScale = Mathf.Lerp(nowScale, lastScale, nowTime / maxTime);
            ViewSize = nowScale;

            yield return null;
        }

        CoinViewer = goalValue;
        ViewSize = nowScale;
    }
}
