/*
 * Moves this object to follow the mouse pointer in world space. Each Update turns the screen mouse
 * position into a world point through MainCamera and keeps the object's own z, so depth never
 * changes. FixedUpdate then snaps the position to that cached point.
 */
using Assets.ScriptsCore.DataStructure.Pool;
using Assets.ScriptsCore.Extensions;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.UnityInspector;
using Assets.ScriptsCore.Utility;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

public class FollowCursor : MonoBehaviour
{
    public Camera MainCamera;
    private Vector3 MousePosition;
    private Vector3 WorldMousePosition;
    public float unrealitySize;
    private Transform _transform;

    /// <summary>
    /// Primes the cached point so a FixedUpdate that runs before the first Update does not move the
    /// object to the origin. MainCamera must already be assigned here.
    /// </summary>
    private void Awake()
    {
        _transform = transform;
        MousePosition = Input.mousePosition;
        WorldMousePosition = MainCamera.ScreenToWorldPoint(MousePosition);
        WorldMousePosition.z = _transform.position.z;
    }

    private void Update()
    {
        MousePosition = Input.mousePosition;
        WorldMousePosition = MainCamera.ScreenToWorldPoint(MousePosition);
        WorldMousePosition.z = _transform.position.z;
    }

    private void FixedUpdate()
    {
        _transform.position = WorldMousePosition;
    }


}
