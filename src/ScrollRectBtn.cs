using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base of the buttons inside a scroll list. It takes no drag events, so drags go on to the list.
/// </summary>
public class ScrollRectBtn : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    protected virtual void Start()
    {
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
    }
}
