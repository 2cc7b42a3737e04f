/*
 * Pooled refugee that walks right and counts integer health down each frame while normal and up
 * while unreal. Update drives the Animator's health parameter and speed, and sets isDead once
 * health reaches zero. FixedUpdate lerps toward a point one unit right at a rate of Speed scaled
 * by UnrealityStat. Init readies a spawned instance, Kill zeroes its values, and Recycle
 * deactivates the pool object and recentres it. The capture component sets CurrentlyUnreal and
 * Speed from outside.
 */
using Assets.ScriptsCore.DataStructure.Pool;
using Assets.ScriptsCore.Extensions;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Effects;
using Assets.ScriptsCore.UnityInspector;
using Assets.ScriptsCore.Utility;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.ScriptsCore.DataStructure;

[RequireComponent(typeof(LivePoolObject), typeof(Animator))]
public class RefugeeEntity : MonoBehaviour
{
    public Stat UnrealityStat = new Stat(100f, 0f, 100f);
    public Stat HealthStat = new Stat(100f, 0f, 100f); 
    public Vector3 TargetVector;
    public bool CurrentlyUnreal;
    public float Speed = 3f;
    public float animSpeed;
    /// <summary>
    /// Frame-counted life: Init sets 1500, and normal frames subtract one each, which is about 25
    /// seconds at 60 fps.
    /// </summary>
    public int health;
    public bool isDead;

    [Header("Prefab Ref Hookup")]
    [Space(5)]
    public LivePoolObject PoolObject;
    public Animator Animator;
    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    private float GetSpeed()
    {
        // Speed scaled by UnrealityStat.Normalized; Kill sets that stat to 0.
        return UnrealityStat.Normalized * Speed;
    }

    private void Update()
    {
        // Set before the early return so the Animator still sees the final health of a dead or
        // inactive refugee.
        Animator.SetFloat("health",health);
        if (health <= 0 || !PoolObject.IsActive) return;
        TargetVector = _transform.position + Vector3.right; 
        if (isDead == false)
        {
            // For example, Speed 3 gives animSpeed 1 and Animator.speed 0.5, while Speed 1 gives
            // 0.167.
            animSpeed = Speed / 3;
            Animator.speed = (animSpeed / 2);
        }
        else if (isDead == true)
        {
            Speed = 0f;
        }

        if (CurrentlyUnreal)
        {
            // Unreal refugees gain one per frame with no upper bound.
            health++;
        }
        else
        {
            health--;
        }

        if (health <= 0)
        {
            isDead = true;
        }
    }
    private void FixedUpdate()
    {
        // Only Init and Kill change HealthStat here, so this branch pins a killed or inactive
        // refugee to its parent's origin each physics step.
        if (HealthStat.Value <= 0f || !PoolObject.IsActive)
        { 
            _transform.localPosition = Vector3.zero;
            return;
        }

        // Dead so don't do anything
        if (health <= 0 || !PoolObject.IsActive)
        {
            return; // Returning, not stopping
        }
        // Flattened to z 0 so the lerp never pulls the refugee in depth.
        TargetVector.z = 0;
        // The factor is deltaTime times GetSpeed; for example, 0.02 s times 3 gives 0.06, so it
        // moves 0.06 of the one-unit gap.
        _transform.position = Vector3.Lerp(_transform.position, TargetVector, Time.deltaTime * GetSpeed());
    }

    /// <summary>
    /// Called right after a pool spawn. It restores every value Kill changes, so a recycled
    /// instance starts alive with Speed 1.
    /// </summary>
    public void Init()
    {
        HealthStat.Value = 100f;
        UnrealityStat.Value = 100f;
        CurrentlyUnreal = false;
        Speed = 1f;
        PoolObject.IsActive = true;
        isDead = false;
        health = 1500;   

    }

    public void Recycle()
    {
        // An inactive pool object makes both Update and FixedUpdate stop moving it.
        PoolObject.IsActive = false;
        _transform.localPosition = Vector3.zero;
    }
    public void Kill()
    {
        // Zeroed stats make the next FixedUpdate pin the refugee to its parent's origin.
        HealthStat.Value = 0f;
        UnrealityStat.Value = 0f;
        isDead = true;
        health = 0;
    }

}
