/*
 * Marks refugees as unreal while the mouse mask is held. On press, MaskController calls
 * OnMouseSelect, which enables the sphere trigger and tags each live, non-dead refugee inside its
 * radius. Trigger enters and exits then add or remove refugees as they cross. OnMouseDeselect
 * disables the trigger and untags them all. Tagged refugees get CurrentlyUnreal and Speed 3,
 * untagged ones Speed 1, and UnrealRefugees records who is tagged.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using Assets.ScriptsCore.DataStructure.Pool;

[RequireComponent(typeof(SphereCollider))]
public class UnrealColliderCapture : MonoBehaviour
{
    public RefugeeGenerator Generator;
    public SphereCollider Collider2D;
    /// <summary>
    /// Same list object the generator spawns into, taken in Awake, so Generator must be assigned.
    /// </summary>
    private LinkedList<LivePoolObject> _liveObjects;
    private readonly List<RefugeeEntity> UnrealRefugees = new List<RefugeeEntity>();

    private void Awake()
    {
        _liveObjects = Generator.LiveRefugeeEntities;        
    }

    private void Start()
    {
        // Starts disabled so triggers fire only during a press.
        Collider2D.enabled = false;
    }

    public void OnMouseSelect()
    {
        Collider2D.enabled = true;
        if(_liveObjects.Count == 0)
        {
            return;
        }

        for (LinkedListNode<LivePoolObject> node = _liveObjects.First; node != null; node = node.Next)
        {
            var entity = node.Value.GetComponent<RefugeeEntity>();
            // Catches refugees already inside when the trigger turns on. It uses the raw radius
            // without the transform's scale, and OnTriggerEnter's Contains check skips anyone
            // added here.
            if (!entity.isDead && Vector3.Distance(node.Value.transform.position, transform.position) < Collider2D.radius)
            {
                entity.CurrentlyUnreal = true;
                entity.Speed = 3;
                UnrealRefugees.Add(entity);
            }
        }
    }

    public void OnMouseDeselect()
    {
        Collider2D.enabled = false;
        // Each tagged refugee, even one that died since, is put back to Speed 1.
        for (int i = 0; i < UnrealRefugees.Count; i++)
        {
            UnrealRefugees[i].CurrentlyUnreal = false;
            UnrealRefugees[i].Speed = 1;
        }

        // Emptied so the next press starts fresh.
        UnrealRefugees.Clear();
    }

    public void OnTriggerEnter(Collider other)
    {
        // Looking in parents lets a hit on a child collider still find the refugee.
        RefugeeEntity refugee = other.GetComponentInParent<RefugeeEntity>();

        // Skips non-refugees, ones already tagged and dead ones, so each refugee is listed at most
        // once.
        if(refugee == null || UnrealRefugees.Contains(refugee) || refugee.isDead)
        {
            return;
        }

        refugee.CurrentlyUnreal = true;
        refugee.Speed = 3;
        UnrealRefugees.Add(refugee);     
    }
    public void OnTriggerExit(Collider other)
    {
        RefugeeEntity refugee = other.GetComponentInParent<RefugeeEntity>();

        // Only refugees tagged by this component are reset on exit.
        if (refugee == null || !UnrealRefugees.Contains(refugee))
        {
            return;
        }

        refugee.CurrentlyUnreal = false;
        refugee.Speed = 1;
        UnrealRefugees.Remove(refugee);     
    }


}
