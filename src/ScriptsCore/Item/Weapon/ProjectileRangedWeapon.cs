/*
 * Fires pooled Projectile objects. Each accepted shot switches to the Firing state, raises
 * OnBulletFire, takes the next object from the ObjectPool on the same GameObject, places and
 * rotates it at BulletFiringTransform and activates it. It then starts the attack cooldown and
 * uses one bullet, and the last bullet starts a reload. The flight angle comes from targetAngle,
 * which Aim sets, and not from the direction passed to Fire.
 */
namespace Assets.ScriptsCore.Item.Weapon
{
    using Assets.ScriptsCore.DataStructure.Pool;

    using UnityEngine;

    using EventArgs = System.EventArgs;

    [RequireComponent(typeof(ObjectPool))]
    public class ProjectileRangedWeapon : RangedWeapon
    {
        /// <summary>
        /// The bullet pool
        /// </summary>
        private ObjectPool projectilePool;

        protected override void OnEnable()
        {
            base.OnEnable();
            this.projectilePool = this.GetComponent<ObjectPool>();
        }

        public override void Fire(Vector3 direction, bool isFacingRight)
        {
            if (this.CurrentNumberOfBullets > 0 && this.canAttack)
            {
                // Toggle to fire state.  In this state, the weapon will fire ammo.
                this.ToggleFireState();

                if (!ReferenceEquals(this.OnBulletFire, null))
                {
                    this.OnBulletFire(this, new EventArgs());
                }

                // When the pool hands back null, the state change and event have already happened,
                // but no cooldown starts and no bullet is used.
                var bullet = this.projectilePool.GetNextPoolItem();

                if (!ReferenceEquals(bullet, null))
                {
                    Quaternion rotation;
                    var angle = this.targetAngle;
                    if (isFacingRight)
                    {
                        rotation = Quaternion.AngleAxis(this.targetAngle, Vector3.forward);
                    }
                    else
                    {
                        rotation = Quaternion.AngleAxis(this.targetAngle + 180, Vector3.forward);
                        // Facing left adds half a turn: a targetAngle of 30 becomes 210, which
                        // gives a ProjectileDirection of about (-0.87, -0.5).
                        angle = angle + 180;
                    }

                    var projectile = bullet.GetComponent<Projectile>();
                    projectile.transform.position = this.BulletFiringTransform.position;
                    projectile.transform.rotation = rotation;
                    projectile.ProjectileDirection = new Vector2(
                        Mathf.Cos(angle * Mathf.Deg2Rad),
                        Mathf.Sin(angle * Mathf.Deg2Rad));
                    // Activation has to come after ProjectileDirection is set, because Projectile
                    // applies its impulse in OnEnable.
                    bullet.SetActive(true);

                    this.StartCoroutine(this.StartAttackIntervalCooldown());

                    // We fired a bullet, so let's decrement the number of bullets left
                    this.CurrentNumberOfBullets--;

                    // We fired all our bullets, we need to reload
                    if (this.CurrentNumberOfBullets <= 0)
                    {
                        this.StartCoroutine(this.StartReloadCooldown());
                    }
                }
            }
        }
    }
}
