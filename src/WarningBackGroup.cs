using System.Collections;
using UnityEngine;

public class WarningBackGroup : MonoBehaviour
{
    public enum EViewDir
    {
        Up,
        Down,
        Right,
        Left
    }

    /// <summary>
    /// One back a side, in EViewDir order.
    /// </summary>
    [SerializeField] GameObject[] warningBacks = null;

    public void ShowWarningBack(EViewDir viewDir, float sec)
    {
        StartCoroutine(IeShowWarningBack(warningBacks[(int)viewDir], sec));
    }

    IEnumerator IeShowWarningBack(GameObject warningBack, float sec)
    {
        warningBack.SetActive(true);
        yield return new WaitForSeconds(sec);
        warningBack.SetActive(false);
    }
}
