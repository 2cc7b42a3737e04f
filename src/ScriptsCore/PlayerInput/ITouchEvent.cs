/*
 * Describes one tracked touch by id: its original, last and current positions, movement delta,
 * total distance traveled and total time held.
 */
using UnityEngine;

namespace Assets.ScriptsCore.PlayerInput {

    public interface ITouchEvent {
        string Id { get; }

        Vector3 OriginalPosition { get; }

        Vector3 CurrentPosition { get; }

        Vector3 DeltaPosition { get; }

        Vector3 LastPosition { get; }

        float TotalDistanceTraveled { get; }

        float TotalTimeHeld { get; }
    }
}
