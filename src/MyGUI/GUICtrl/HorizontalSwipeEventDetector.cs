/*
 * Detects quick horizontal swipes and reports their direction through onSwipeFinish, with true
 * meaning rightward. Two paths share the same state: the public OnBeginDrag, OnDrag and OnEndDrag
 * methods add up PointerEventData deltas, while Update polls mouse or first-touch input and
 * measures from the press point. A swipe counts only if it ends within deltaTime seconds of real
 * time, stays within the vertical limit and moves further than deltaDistance horizontally. Update
 * does nothing unless exceptAreas has at least one entry.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MyGUI.GUICtrl
{
    public class HorizontalSwipeEventDetector : MonoBehaviour
    {
        public float deltaDistance = 100f;
        public float deltaVerticalInvalidDistance = 20f;
        /// <summary>
        /// Measured in seconds of real time, not frames.
        /// </summary>
        public float deltaTime = 2;

        public delegate void OnSwipeDirectionDelegate(bool isRightDirection);

        public OnSwipeDirectionDelegate onSwipeFinish;

        public RectTransform[] exceptAreas;

        private float fBeginTime;

        private float fEndTime;

        private float fDistanceMoved;

        private float fVerticalDistMoved;

        /// <summary>
        /// Cleared for the rest of the gesture once it runs too long, strays vertically or starts
        /// in an except area.
        /// </summary>
        private bool isEventValid = false;

        private bool isDrag = false;

        private Vector2 vecStart;
        private Vector2 vecEnd;

        public void OnDrag(PointerEventData eventData)
        {
            fEndTime = Time.realtimeSinceStartup;
            if (isEventValid)
            {
                // Limits are tested on the totals so far, so an event that crosses one is still
                // added and the gesture ends on the next event.
                if (fEndTime - fBeginTime > deltaTime || Mathf.Abs(fVerticalDistMoved) > deltaVerticalInvalidDistance)
                {
                    isEventValid = false;
                }
                else
                {
                    fDistanceMoved += eventData.delta.x;
                    fVerticalDistMoved += eventData.delta.y;
                }
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            fBeginTime = Time.realtimeSinceStartup;
            fDistanceMoved = 0;
            fVerticalDistMoved = 0;
            isEventValid = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (isEventValid && Mathf.Abs(fDistanceMoved) > deltaDistance)
            {
                if (onSwipeFinish != null)
                {
                    // A positive distance in screen x means rightward movement.
                    onSwipeFinish(fDistanceMoved >= 0);
                }
            }
        }

        void Update()
        {
            if(exceptAreas == null || exceptAreas.Length == 0)
            {
                return;
            }

            // Runs before the press handling below and returns early, so a press inside an active
            // except area never starts a gesture.
            for(int i = 0;i < exceptAreas.Length;i++)
            {
                if((Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) && exceptAreas[i].gameObject.activeInHierarchy)
                {
                    var isContain1 = RectTransformUtility.RectangleContainsScreenPoint(exceptAreas[i],Input.mousePosition);
                    var isContain2 = RectTransformUtility.RectangleContainsScreenPoint(exceptAreas[i],Input.mousePosition);
                    var isContain = isContain1 || isContain2;
                    if(isContain)
                    {
                        isDrag = false;
                        isEventValid = false;
                        return;
                    }
                }
            }

            if(Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                isDrag = true;
                vecStart = Input.mousePosition;
                fBeginTime = Time.realtimeSinceStartup;
                fDistanceMoved = 0;
                fVerticalDistMoved = 0;
                isEventValid = true;
            }
            else if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                isDrag = false;
                // Uses the distance from the last held frame, because the update below is skipped
                // once isDrag is cleared. For example, a press at x 200 and a last held x of 350
                // within 2 seconds, with vertical drift of 10, give 150, which is over 100, so
                // onSwipeFinish(true) is called.
                if (isEventValid && Mathf.Abs(fDistanceMoved) > deltaDistance)
                {
                    if (onSwipeFinish != null)
                    {
                        onSwipeFinish(fDistanceMoved >= 0);
                    }
                }
            }

            if (isEventValid && isDrag)
            {
                vecEnd = Input.mousePosition;
                fEndTime = Time.realtimeSinceStartup;
                if (isEventValid)
                {
                    // As in OnDrag, this test sees the previous frame's totals.
                    if (fEndTime - fBeginTime > deltaTime || Mathf.Abs(fVerticalDistMoved) > deltaVerticalInvalidDistance)
                    {
                        isEventValid = false;
                    }
                    else
                    {
                        // Both distances are measured from the press point.
                        fDistanceMoved = vecEnd.x - vecStart.x;
                        fVerticalDistMoved = vecEnd.y - vecStart.y;
                    }
                }
            }
        }
    }
}
