using System.Collections;
using UnityEngine;

public class DraggableItemBtn : MonoBehaviour
{
    public GameObject linkedBtn = null;

    /// <summary>
    /// Starts dragging the linked button's item after the given seconds.
    /// </summary>
    public void OnPointDownForStartDragInSec(float sec)
    {
        StartCoroutine(IeStartDrag(sec));
    }

    IEnumerator IeStartDrag(float sec)
    {
        yield return new WaitForSeconds(sec);
        EventManager.Instance.EventPost(ConstValue.EventDragableItemOn, linkedBtn);
    }
}
