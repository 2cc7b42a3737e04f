/*
 * Immutable snapshot passed to input callbacks, built either from a Unity Touch with its
 * TouchTelemetry or from a MouseClick, so both input paths share one shape.
 */
using Assets.ScriptsCore.PlayerInput.Desktop;
using UnityEngine;

namespace Assets.ScriptsCore.PlayerInput
{
    public class TouchEvent : ITouchEvent
    {
        public TouchEvent(Touch touch, TouchTelemetry touchTelemetry)
        {
            this.Id = touch.fingerId.ToString();
            this.OriginalPosition = touchTelemetry.OriginalPosition;
            this.CurrentPosition = touch.position;
            this.DeltaPosition = touch.deltaPosition;
            // Derived rather than stored: a touch at (100,50) with delta (4,-2) gives a last
            // position of (96,52).
            this.LastPosition = touch.position - touch.deltaPosition;
            this.TotalDistanceTraveled = touchTelemetry.TotalDistanceTraveled;
            this.TotalTimeHeld = touchTelemetry.TotalTimeHeld;
        }

        /// <summary>
        /// Copies each value of the click, so later changes to the click do not affect this event.
        /// </summary>
        public TouchEvent(MouseClick mouseClick)
        {
            this.Id = mouseClick.Id;
            this.OriginalPosition = mouseClick.OriginalPosition;
            this.CurrentPosition = mouseClick.Position;
            this.DeltaPosition = mouseClick.DeltaPosition;
            this.LastPosition = mouseClick.LastPosition;
            this.TotalDistanceTraveled = mouseClick.TotalDistanceTraveled;
            this.TotalTimeHeld = mouseClick.TotalTimeHeld;
        }

        public string Id { get; private set; }
        public Vector3 OriginalPosition { get; private set; }
        public Vector3 CurrentPosition { get; private set; }
        public Vector3 DeltaPosition { get; private set; }
        public Vector3 LastPosition { get; private set; }
        public float TotalDistanceTraveled { get; private set; }
        public float TotalTimeHeld { get; private set; }
    }
}
