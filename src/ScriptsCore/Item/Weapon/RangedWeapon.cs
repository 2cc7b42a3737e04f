namespace Assets.ScriptsCore.Item.Weapon
{
    using System.Collections;

    using UnityEngine;

    /// <summary>
    /// A ranged weapon.
    /// </summary>
    public abstract class RangedWeapon : BaseWeapon
    {
        /// <summary>
        /// Where the bullets will be fired at.
        /// </summary>
        public Transform BulletFiringTransform;

        /// <summary>
        /// The angle that the weapon should be rotated to if no target is being aimed at.
        /// </summary>
        public float DefaultRightFacingAngle;
        
        /// <summary>
        /// Number of bullets the weapon can carry.
        /// </summary>
        public int NumberOfBulletsInClip = 6;

        public int CurrentNumberOfBullets = 6;

        /// <summary>
        /// Time it takes to reload.
        /// </summary>
        public float ReloadIntervalTime = 2f;

        /// <summary>
        /// Damage modifier
        /// </summary>
        public float Damage = 5f;

        /// <summary>
        /// Speed of rotation of the weapon.
        /// </summary>
        public float RotationSpeed = 5f;

        public float DefaultLeftFacingAngle = 180;

        /// <summary>
        /// The intended angle of aiming.
        /// </summary>
        protected float targetAngle;

        /// <summary>
        /// Used to rotate.
        /// </summary>
        protected Quaternion targetRotation;

        /// <summary>
        /// Sets targetAngle at once but turns the transform only part of the way each frame, so
        /// Fire uses the target angle even while the weapon is still turning.
        /// </summary>
        public override void Aim(Vector3 direction, bool isFacingRight)
        {
            this.targetAngle = 0;

            if (isFacingRight)
            {
                this.targetAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                // Atan2 of a zero vector is 0, so a missing direction falls back to the default
                // angle instead.
                if (direction == Vector3.zero)
                {
                    this.targetAngle = this.DefaultRightFacingAngle;
                }

                // Directions behind the facing side snap straight up (90) or straight down (270).
                // Example: (-1, 1) facing right gives 90.
                if (direction.x < 0 && direction.y >= 0)
                {
                    this.targetAngle = 90;
                }
                else if (direction.x < 0 && direction.y < 0)
                {
                    this.targetAngle = 270;
                }

                this.targetRotation = Quaternion.AngleAxis(this.targetAngle, Vector3.forward);
                // Slerp clamps its fraction at 1. At RotationSpeed 5 and a 0.016 s frame, it
                // covers 8% of the remaining turn.
                this.targetRotation = Quaternion.Slerp(
                    this.transform.rotation, 
                    this.targetRotation, 
                    this.RotationSpeed * Time.deltaTime);

                this.transform.rotation = this.targetRotation;
            }
            else
            {
                this.targetAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                // Shifted by 180 so left-facing angles use the mirrored frame. Example: (-1, 1)
                // gives 135 + 180 = 315.
                this.targetAngle = this.targetAngle + 180;

                // The default is an aim angle like Atan2's (180 points left), so it takes the same shift.
                if (direction == Vector3.zero)
                {
                    this.targetAngle = this.DefaultLeftFacingAngle + 180;
                }

                if (direction.x > 0 && direction.y >= 0)
                {
                    this.targetAngle = 270;
                }
                else if (direction.x > 0 && direction.y < 0)
                {
                    this.targetAngle = 90;
                }

                this.targetRotation = Quaternion.AngleAxis(this.targetAngle, Vector3.forward);

                this.targetRotation = Quaternion.Slerp(
                    this.transform.rotation, 
                    this.targetRotation, 
                    this.RotationSpeed * Time.deltaTime);

                this.transform.rotation = this.targetRotation;
            }
        }

        /// <summary>
        /// Disabling the weapon stops its cooldown coroutines part way, so an unfinished reload or
        /// attack cooldown starts again when it is enabled.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            if (this.CurrentNumberOfBullets <= 0)
            {
                this.StartCoroutine(this.StartReloadCooldown());
            }
            else if (!this.canAttack)
            {
                this.StartCoroutine(this.StartAttackIntervalCooldown());
            }
        }

        /// <summary>
        /// Do a Reload on the weapon.
        /// </summary>
        protected IEnumerator StartReloadCooldown()
        {
            // This runs alongside the attack interval cooldown, which may set canAttack back to
            // true first. Fire still stays blocked, because the ammo count is zero until the
            // refill.
            this.MotorState = WeaponState.Reload;
            this.canAttack = false;
            yield return new WaitForSeconds(this.ReloadIntervalTime);
            this.CurrentNumberOfBullets = this.NumberOfBulletsInClip;
            this.canAttack = true;
            this.MotorState = WeaponState.Idle;
        }
    }
}
