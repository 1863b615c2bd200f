using UnityEngine;
using UnityEngine.EventSystems;

namespace AlsaVo
{
    /// <summary>
    /// Pages through the items under its content, one at a time: a swipe goes to the next or
    /// previous item, a tap reports the current one.
    /// </summary>
    public class SwiperWrapper : MonoBehaviour, IEndDragHandler, IPointerClickHandler
    {
        public event System.Action OnChangeIndex;
        public event System.Action OnClickCurrentIndex;

        int currentIndex = 0;
        public int CurrentIndex
        {
            get { return currentIndex; }
        }

        public void Init(int index)
        {
            currentIndex = index;
        }

        /// <summary>
        /// Kept within the items, so a swipe past either end stays on the first or last one.
        /// </summary>
        public void Go(int index)
        {
            currentIndex = Mathf.Clamp(index, 0, transform.childCount - 1);
            OnChangeIndex?.Invoke();
        }

        // A finger moving left brings the next item in.
        public void OnEndDrag(PointerEventData eventData)
        {
            Go(eventData.position.x < eventData.pressPosition.x ? currentIndex + 1 : currentIndex - 1);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClickCurrentIndex?.Invoke();
        }
    }
}
