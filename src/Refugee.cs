/*
 * Moves right while the right arrow is held. Update sets a target one unit ahead, and FixedUpdate
 * lerps toward it by deltaTime, covering a small share of the gap each step.
 */
using UnityEngine;

using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Utility;

public class Refugee : MonoBehaviour
{
    public Vector3 TargetVector;

    void Awake()
    {
        // Primed so a FixedUpdate that runs before the first Update stays in place.
        TargetVector = transform.position;
    }

    void Start()
    {
        
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            TargetVector = transform.position + Vector3.right;
        }
        else
        {
            // Releasing the key retargets the current position, so the easing stops at once.
            TargetVector = transform.position;
        }
    }

    private void FixedUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, TargetVector, Time.deltaTime);
    }

}
