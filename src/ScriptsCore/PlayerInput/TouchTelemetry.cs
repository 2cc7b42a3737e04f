/*
 * Per-touch bookkeeping kept beside a Unity Touch between frames; TouchEvent reads its start
 * point, distance and held time.
 */
using UnityEngine;

namespace Assets.ScriptsCore.PlayerInput
{
    /// <summary>
    /// The point of contact with the users finger on the screen
    /// </summary>
    public class TouchTelemetry
    {
        public TouchTelemetry()
        {
            this.OriginalPosition = Vector3.zero;
            this.TotalTimeHeld = 0;
            this.IsTouchHolding = false;
            // Touch-and-hold is allowed by default; every other value starts at zero or false.
            this.CanTouchHold = true;
            this.TotalDistanceTraveled = 0;
        }

        public Vector3 OriginalPosition { get; set; }

        public float TotalDistanceTraveled { get; set; }

        public float TotalTimeHeld { get; set; }

        public bool IsTouchHolding { get; set; }

        public bool CanTouchHold { get; set; }
    }
}
