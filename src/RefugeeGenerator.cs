/*
 * Spawns refugees from the LivePool on a timer and clears them on reset. Every _SpawnTime seconds,
 * Update spawns one or two random prefabs near spawnTransform, passing LiveRefugeeEntities to the
 * pool's Spawn, and calls Init on each. That list is shared with UnrealColliderCapture. Once it
 * holds 100 or more, a ResetGameMessage is dispatched. OnGameReset, registered in Awake, kills,
 * recycles and returns each tracked refugee and stops spawning.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.DataStructure;
using Assets.ScriptsCore.DataStructure.Pool;
using Assets.ScriptsCore.Extensions;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.UnityInspector;
using Assets.ScriptsCore.Utility;
using JetBrains.Annotations;
using UnityEngine;

public class RefugeeGenerator : MonoBehaviour
{
    public Transform spawnTransform;   
    public RefugeeEntity[] refugeePrefabs;
    private float _CurrentTime;
    [Range(2f, 10f)]
    public float _SpawnTime = 2f;
    /// <summary>
    /// Read by UnrealColliderCapture in its Awake, which the field initializer lets work whatever
    /// the Awake order.
    /// </summary>
    public LinkedList<LivePoolObject> LiveRefugeeEntities = new LinkedList<LivePoolObject>();
    /// <summary>
    /// Once a reset clears this, nothing here sets it back, so spawning stays off.
    /// </summary>
    private bool doSpawn = true;

    private void Awake()
    {
        spawnTransform.position = spawnTransform.position.xy();
        MessageBus.AddListener<ResetGameMessage>(OnGameReset);
    }

    private void OnDestroy()
    {
        MessageBus.RemoveListener<ResetGameMessage>(OnGameReset);
    }

    private void OnGameReset(ResetGameMessage message)
    {
        doSpawn = false;
        LinkedListNode<LivePoolObject> currentNode = LiveRefugeeEntities.First;

        while (currentNode != null)
        {
            // Next is saved first because LinkedList.Remove clears the removed node's links.
            LinkedListNode<LivePoolObject> nextNode = currentNode.Next;
            LivePoolObject entity = currentNode.Value;
            var refugee = entity.GetComponent<RefugeeEntity>();
            refugee.Kill();
            refugee.Recycle();
            LiveRefugeeEntities.Remove(currentNode);
            // The node keeps its Value after Remove, so this same object goes back to the pool.
            Singleton<LivePool>.Instance.Recycle(currentNode.Value);
            currentNode = nextNode;
        }
    }

    private void Update()
    {
        if (!doSpawn)
        {
            return;
        }

        // Uses <=, so a spawn fires only after more than _SpawnTime has built up; the overshoot is
        // dropped by the reset to 0.
        if (_CurrentTime <= _SpawnTime)
        {
            _CurrentTime += Time.deltaTime;
            return;
        }
        _CurrentTime = 0;
        // The integer overload excludes its max, so amount is 1 or 2.
        int amount = UnityEngine.Random.Range(1, 3);       
        for (int i = 0; i < amount; i++)
        {
            GameObject go = Singleton<LivePool>.Instance.Spawn(refugeePrefabs.Random().gameObject, LiveRefugeeEntities);
            Vector3 pos = spawnTransform.position;           
            pos.z = 0;
            // Each refugee lands at the spawn point with z 0 and a random x offset of up to 2
            // units.
            pos.x += UnityEngine.Random.Range(0f, 2f);
            go.transform.position = pos;
            var entity = go.GetComponent<RefugeeEntity>();
            entity.Init();
        }

        // Checked after spawning; OnGameReset in this class handles the message.
        if(LiveRefugeeEntities.Count >= 100)
        {
            MessageBus.Dispatch<ResetGameMessage>(new ResetGameMessage());
        }
    }

}
