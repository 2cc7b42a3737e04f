/*
 * Mutable record of one mouse press, created on button down and updated on every held frame by the
 * desktop input service, then copied into TouchEvent values for callbacks.
 */
using UnityEngine;

namespace Assets.ScriptsCore.PlayerInput.Desktop
{
    public class MouseClick
    {
        public string Id { get; set; }

        public Vector3 OriginalPosition { get; set; }

        public Vector3 Position { get; set; }

        public Vector3 LastPosition { get; set; }

        public Vector3 DeltaPosition { get; set; }

        public float TotalDistanceTraveled { get; set; }

        public float TotalTimeHeld { get; set; }

        public double CreationTimeInSeconds { get; set; }

        public bool IsTouchHolding { get; set; }

        public TouchPhase Phase { get; set; }
    }
}
