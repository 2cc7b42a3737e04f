/*
 * Fires instant hits instead of projectiles. An accepted shot enters the Firing state, raises
 * OnBulletFire and casts a 2D ray from BulletFiringTransform along the given direction, up to 300
 * units and against ShotLayerMask. Damage is applied to the Armor stat of a MechTargetable on the
 * first collider hit. Every accepted shot then starts the attack cooldown and uses one bullet
 * whether or not anything was hit, and the last bullet starts a reload.
 */
namespace Assets.ScriptsCore.Item.Weapon
{
    using Assets.ScriptsCore.DataStructure;
    using Assets.ScriptsCore.Item.Targetable;

    using UnityEngine;

    using EventArgs = System.EventArgs;

    /// <summary>
    /// A ranged weapon that does not use projectiles.
    /// </summary>
    public class RaycastRangedWeapon : RangedWeapon
    {
        /// <summary>
        /// The LayerMask to use for the raycast shot.
        /// </summary>
        public LayerMask ShotLayerMask;

        public override void Fire(Vector3 direction, bool isFacingRight)
        {
            if (this.CurrentNumberOfBullets > 0 && this.canAttack)
            {
                this.ToggleFireState();

                if (!ReferenceEquals(this.OnBulletFire, null))
                {
                    this.OnBulletFire(this, new EventArgs());
                }
            
                var hitInformation = Physics2D.Raycast(
                    this.BulletFiringTransform.position,
                    direction,
                    300f,
                    this.ShotLayerMask);
                // Editor aid: a white line as long as the direction vector itself, plus a cyan
                // line to the hit point when there is one, each drawn in the Scene view for a
                // quarter second.
                Debug.DrawLine(
                    this.BulletFiringTransform.position,
                    this.BulletFiringTransform.position + direction,
                    Color.white,
                    .25f);

                // The RaycastHit2D converts to false when no collider was hit within range.
                if (hitInformation)
                {
                    Debug.DrawLine(
                        this.BulletFiringTransform.position,
                        hitInformation.point,
                        Color.cyan,
                        .25f);

                    var targetable = hitInformation.collider.gameObject.GetComponent<MechTargetable>();

                    if (!ReferenceEquals(targetable, null))
                    {
                        targetable.ApplyTargetableValue(StatType.Armor, this.Damage);
                    }
                }

                this.StartCoroutine(this.StartAttackIntervalCooldown());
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
