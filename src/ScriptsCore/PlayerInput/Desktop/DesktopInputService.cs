/*
 * Turns the left mouse button and the scroll wheel into the touch-style callbacks of
 * IInputService. It polls Unity's Input class once per frame from Update, but only while
 * ServiceIsEnabled is true. A press builds a MouseClick that stays in CurrentMouseClick after
 * release, so the next press can be measured against it for a double tap. While the button is
 * held, each frame first refreshes that click's position and held time, then may raise the hold
 * and move callbacks; the release raises the single-touch and ended callbacks. Scroll wheel
 * changes are reported on their own path as swipes.
 */
using UnityEngine;
using Assets.ScriptsCore.PlayerInput.Desktop;

namespace Assets.ScriptsCore.PlayerInput.Desktop
{
    public class DesktopInputService : MonoBehaviour, IInputService
    {
        /// <summary>
        /// OnDoubleTouch only occurs if the user's second tap occurs within the capture region for the amount of specified time.
        /// </summary>
        public float DoubleTapCaptureTime = 1f;

        /// <summary>
        /// Maximum distance, in Input.mousePosition units, between two presses for the second to
        /// count as a double tap; the check is inclusive.
        /// </summary>
        public float DoubleTapCaptureDistance = 1f;
        /// <summary>
        /// Seconds the button must be held before touch-and-hold can start, compared with &gt;=
        /// against the click's accumulated TotalTimeHeld.
        /// </summary>
        public float TapAndHoldCaptureTime = 1f;

        /// <summary>
        /// The pointer must stay strictly closer than this to where the press began for
        /// touch-and-hold to start.
        /// </summary>
        public float TapAndHoldCaptureDistance = 1f;

        #region IInputService interface

        public OnSingleTouch OnSingleTouch { get; set; }
        public OnDoubleTouch OnDoubleTouch { get; set; }
        public OnTouchAndHold OnTouchAndHold { get; set; }
        public OnTouchEnded OnTouchEnded { get; set; }
        public OnTouchMoved OnTouchMoved { get; set; }
        public OnTouchSwipe OnTouchSwipe { get; set; }
        /// <summary>
        /// When false, Update skips all polling; capture state is left as it is, so a press in
        /// progress resumes tracking when re-enabled.
        /// </summary>
        public bool ServiceIsEnabled { get; set; }

        #endregion

        #region properties

        /// <summary>
        /// Null until the first press; afterwards holds the latest press, which stays here after
        /// release as the reference for double-tap detection.
        /// </summary>
        private MouseClick CurrentMouseClick { get; set; }

        /// <summary>
        /// True from the button-down frame until the button-up frame.
        /// </summary>
        private bool CurrentlyCapturingMouseInput { get; set; }

        /// <summary>
        /// Latches once a hold triggers, so the hold callback keeps firing every frame even if the
        /// pointer later leaves the hold capture distance.
        /// </summary>
        private bool IsTouchAndHolding { get; set; }

        /// <summary>
        /// Last scroll y value forwarded, so that only changes are reported.
        /// </summary>
        private float PreviousScrollDelta { get; set; }

        #endregion

        public void Awake()
        {
            PreviousScrollDelta = 0f;
        }

        public void Update()
        {
            if (ServiceIsEnabled)
            {
                AnalyzeInput();
            }
        }

        private void AnalyzeInput() {
            // A press is only initialized in its button-down frame; position and time tracking
            // begin on the next frame, in the else branch.
            if (!this.CurrentlyCapturingMouseInput) {
                if (Input.GetMouseButtonDown(0)) {
                    this.CurrentlyCapturingMouseInput = true;

                    var mouseClick = new MouseClick();
                    this.InitializeMouseClick(mouseClick);

                    // either initialize the first mouse click, or handle the double click
                    if (!object.ReferenceEquals(this.CurrentMouseClick, null) && this.IsMouseClickADoubleClick(this.CurrentMouseClick, mouseClick)) {
                        // Example with the defaults of 1: a press at t=2.0 at (100,100) followed
                        // by one at t=2.6 at (100.5,100) is 0.5 away and 0.6 seconds apart, so it
                        // is a double tap.
                        if (!object.ReferenceEquals(this.OnDoubleTouch, null)) {
                            this.OnDoubleTouch(new TouchEvent(mouseClick));
                        }
                        // The double tap becomes the new reference, so a third quick press is
                        // compared against it; capture stays on, so releasing it still raises the
                        // single-touch and ended callbacks.
                        this.CurrentMouseClick = mouseClick;
                        // Returning here skips the scroll check for this frame.
                        return;
                    }
                    else {
                        this.CurrentMouseClick = mouseClick;
                        // A fresh press starts with the hold latch cleared.
                        this.IsTouchAndHolding = false;
                    }
                }
            }
            else {
                // Runs before the release check, so the release frame's movement and time are
                // counted in the events below.
                this.UpdateMouseClickTrackerData(this.CurrentMouseClick);
                if (Input.GetMouseButtonUp(0)) {
                    this.CurrentlyCapturingMouseInput = false;
                    this.CurrentMouseClick.Phase = TouchPhase.Ended;

                    // The 0.35 second limit is fixed here, separate from TapAndHoldCaptureTime: a
                    // press held 0.2 seconds raises OnSingleTouch, while one held 0.5 seconds
                    // raises only OnTouchEnded.
                    if (this.CurrentMouseClick.TotalTimeHeld < 0.35f && !object.ReferenceEquals(this.OnSingleTouch, null)) {
                        this.OnSingleTouch(new TouchEvent(this.CurrentMouseClick));
                    }

                    if (!object.ReferenceEquals(this.OnTouchEnded, null)) {
                        this.OnTouchEnded(new TouchEvent(this.CurrentMouseClick));
                    }
                    
                    this.IsTouchAndHolding = false;
                    return;
                }
                else if (Input.GetMouseButton(0)) {
                    // Once latched, the time and distance test is not checked again.
                    if (this.IsTouchAndHolding || this.IsTouchHoldTriggerable()) {
                        this.IsTouchAndHolding = true;

                        // If the pointer also moved this frame, Phase is overwritten with Moved
                        // below, after the hold callback has already seen Stationary.
                        this.CurrentMouseClick.Phase = TouchPhase.Stationary;
                        this.CurrentMouseClick.IsTouchHolding = true;

                        if (!object.ReferenceEquals(this.OnTouchAndHold, null)) {
                            this.OnTouchAndHold(new TouchEvent(this.CurrentMouseClick));
                        }
                    }
                    // Both values were refreshed by UpdateMouseClickTrackerData this frame, so
                    // this compares against the previous frame's position.
                    if (this.CurrentMouseClick.Position != this.CurrentMouseClick.LastPosition) {
                        this.CurrentMouseClick.Phase = TouchPhase.Moved;

                        if (!object.ReferenceEquals(this.OnTouchMoved, null)) {
                            this.OnTouchMoved(new TouchEvent(this.CurrentMouseClick));
                        }
                    }
                }
            }

            // Only a change in scroll y is reported: scrolling that yields the same value in
            // consecutive frames fires once, and a return to 0 fires with 0.
            if (Input.mouseScrollDelta.y != this.PreviousScrollDelta) {
                this.PreviousScrollDelta = Input.mouseScrollDelta.y;
                if (!object.ReferenceEquals(this.OnTouchSwipe, null)) {
                    // The value is scaled by 10, so a scroll y of 1 is reported as 10.
                    this.OnTouchSwipe(this.PreviousScrollDelta * 10);
                }
            }
        }

        /// <summary>
        /// The distance test is inclusive (&lt;=) while the time test is exclusive (&lt;), and both
        /// must hold.
        /// </summary>
        private bool IsMouseClickADoubleClick(MouseClick lastMouseClick, MouseClick newMouseClick)
        {
            bool isWithinDistance = Vector3.Distance(lastMouseClick.Position, newMouseClick.Position) <= this.DoubleTapCaptureDistance;
            // CreationTimeInSeconds comes from Time.time, so the gap is measured in scaled game
            // time.
            bool isWithinSeconds = (newMouseClick.CreationTimeInSeconds - lastMouseClick.CreationTimeInSeconds) < this.DoubleTapCaptureTime;
            return isWithinDistance && isWithinSeconds;
        }

        /// <summary>
        /// Called every held frame; on the first call, LastPosition becomes the press position and
        /// replaces the zero set at initialization.
        /// </summary>
        private void UpdateMouseClickTrackerData(MouseClick mouseClick)
        {
            mouseClick.LastPosition = mouseClick.Position;
            mouseClick.Position = Input.mousePosition;
            mouseClick.DeltaPosition = Input.mousePosition - mouseClick.LastPosition;
            mouseClick.TotalTimeHeld += Time.deltaTime;
            // Accumulates path length frame by frame, not the straight-line distance from the
            // start.
            mouseClick.TotalDistanceTraveled += Vector3.Distance(mouseClick.Position, mouseClick.LastPosition);
        }

        /// <summary>
        /// Resets every tracked value; LastPosition and DeltaPosition stay zero until the first
        /// tracker update.
        /// </summary>
        public void InitializeMouseClick(MouseClick mouseClick)
        {
            mouseClick.Id = System.Guid.NewGuid().ToString();
            mouseClick.OriginalPosition = Input.mousePosition;
            mouseClick.Position = Input.mousePosition;
            mouseClick.LastPosition = Vector3.zero;
            mouseClick.DeltaPosition = Vector3.zero;
            mouseClick.TotalDistanceTraveled = 0.0f;
            mouseClick.TotalTimeHeld = 0.0f;
            mouseClick.Phase = TouchPhase.Began;
            mouseClick.IsTouchHolding = false;
            mouseClick.CreationTimeInSeconds = Time.time;
        }

        /// <summary>
        /// Example with the defaults of 1: held 1.2 seconds and 0.4 away from the start gives true,
        /// while held 1.2 seconds but 1.0 away gives false.
        /// </summary>
        private bool IsTouchHoldTriggerable()
        {
            var distance = Vector3.Distance(this.CurrentMouseClick.OriginalPosition, this.CurrentMouseClick.Position);
            var isTouchHolding = this.CurrentMouseClick.TotalTimeHeld >= this.TapAndHoldCaptureTime && distance < this.TapAndHoldCaptureDistance;
            return isTouchHolding;
        }
    }
}
