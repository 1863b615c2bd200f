/*
 * A scroll-list button that hands a press over to its parent's drag when the pointer leaves it
 * moving upward at a steep enough angle. Otherwise it leaves scroll and click handling to its base
 * class.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// 액션 제한: 스크롤, 클릭
[RequireComponent(typeof(Image))]
public class DraggableRectBtn : ScrollRectBtn
{
    DraggableItemBtn btn;
    bool isUp = false;
    bool isDownForDrag = false;
    bool isClicked = false;
    Vector2 firstPos;
    Vector2 exitPos;

    protected override void Start()
    {
        base.Start();
        btn = GetComponentInParent<DraggableItemBtn>();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        isClicked = true;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        isClicked = false;
        isDownForDrag = true;
        firstPos = eventData.position;

        isUp = false;

        // Every press announces the parent's linked button to listeners of the click-other event.
        EventManager.Instance.EventPost(ConstValue.EventClickOther, btn.linkedBtn);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        // isUp is set before the angle test, so only the first exit after a press is judged, and
        // later exits return until the next press.
        if (isUp)
        {
            return;
        }
        isUp = true;

        // 특정 각도 이상 움직일 경우 
        // 그리고 클릭을 했을 경우에는 그거에 맞는 행위를 제한
        if (isClicked == false && isDownForDrag)
        {
            exitPos = eventData.position; // 나간 포지션을 잡기
            Vector2 sub = (exitPos - firstPos);
            Vector2 normDir = sub.normalized;

            // The ratio of vertical to horizontal movement decides: a move of (10, 5) gives 0.5
            // and starts the drag, while (10, 2) gives 0.2 and returns. Any downward move is
            // negative and returns.
            float yLength = normDir.y / Mathf.Abs(normDir.x);

            // Y 양수, 음수
            if (yLength < 0.3f)
            {
                return;
            }

            btn.OnPointDownForStartDragInSec(0);
            firstPos = exitPos = Vector2.zero;
            isDownForDrag = isClicked = false;
        }
    }
}
