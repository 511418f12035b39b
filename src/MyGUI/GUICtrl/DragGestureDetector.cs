/*
 * Turns mouse or first-touch input, polled each frame, into horizontal drag deltas. A press inside
 * dragEventArea while canOperate is set starts tracking and fires onDragBegin. The movement is
 * then judged once, and only after it passes the horizontal threshold does each frame report,
 * through onDragging, the pointer movement since the previous frame. A release fires onDragFinish
 * if a press was being tracked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace MyGUI.GUICtrl
{
    public class DragGestureDetector : MonoBehaviour
    {
        public delegate void OnDraggingDele(Vector2 delta);
        public delegate void OnDragFinish();
        public delegate void OnDragBegin();

        public OnDraggingDele onDragging;
        public OnDragFinish onDragFinish;
        public OnDragBegin onDragBegin;

		public bool canOperate = true;

		public RectTransform dragEventArea;

        private bool isDrag = false;

        private bool bCanDrag = false;
        private bool bHadJudge = false;

        private Vector2 vecStart;
        private Vector2 vecEnd;
        private Vector2 vecLastDelta;

        void OnEnable()
        {
            isDrag = false;
        }

        void Update()
        {
			// Press is tested before release, so a frame with both is handled as a press.
			if(Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			{
				if(!canOperate)
				{
					return;
				}
				var isContain = RectTransformUtility.RectangleContainsScreenPoint(dragEventArea,Input.mousePosition);
				if(! isContain) {
					return;
				}
                isDrag = true;
                bCanDrag = false;
                bHadJudge = false;

                vecStart = Input.mousePosition;
                vecEnd = Input.mousePosition;

                // Holds the last reported position, so the first delta includes all movement since
                // the press.
                vecLastDelta = vecStart;

                if (onDragBegin != null)
                {
                    onDragBegin();
                }
			}
			else if(Input.GetMouseButtonUp(0) ||(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if(onDragFinish!=null&&isDrag)
				{
					onDragFinish();
				}
	            isDrag = false;
			}
			else if (isDrag)
			{
	            if (bCanDrag)
	            {
	                vecEnd = Input.mousePosition;
	                if (onDragging != null)
	                {
	                    var delta = vecEnd - vecLastDelta;
	                    onDragging(delta);
	                }

	                vecLastDelta = vecEnd;
	            }
	            else if (!bHadJudge)
	            {
	                // The thresholds use integer division; on a 1920 by 1080 screen they are 15
	                // pixels vertically and 38 horizontally.
	                if (Mathf.Abs(Input.mousePosition.y - vecStart.y) > Screen.height / 70)
	                {
	                    // Crossing the vertical threshold first ends judging, so dragging stays
	                    // off for the rest of this press.
	                    bCanDrag = false;
	                    bHadJudge = true;
	                }

	                if (Mathf.Abs(Input.mousePosition.x - vecStart.x) > Screen.width / 50)
	                {
	                    // This check runs after the vertical test, so if both thresholds are
	                    // crossed in the same frame, the drag is accepted.
	                    bCanDrag = true;
	                    bHadJudge = false;
	                }
	            }
			}


        }


    }
}
