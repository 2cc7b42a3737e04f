/*
 * A pooled 2D bullet: enabling it gives its Rigidbody2D one impulse of ProjectileDirection times
 * ProjectileForce, its first collision applies a value of 5 to a MechTargetable's Armor stat and
 * then deactivates it, and disabling it moves it back to the world origin. Whoever activates it
 * must set ProjectileDirection and its position first, because the push is read only once, in
 * OnEnable.
 */
namespace Assets.ScriptsCore.Item.Weapon
{
    using Assets.ScriptsCore.Item.Targetable;

    using UnityEngine;

    [RequireComponent(typeof(Rigidbody2D))]
    public class Projectile : MonoBehaviour
    {
        /// <summary>
        /// The force at which the bullet is fired.
        /// </summary>
        public float ProjectileForce = 50f;

        public Vector2 ProjectileDirection;

        /// <summary>
        /// Bullet Rigidbody2D
        /// </summary>
        private Rigidbody2D bulletRigidBody2D;

        /// <summary>
        /// Unity Enable.
        /// </summary>
        private void OnEnable()
        {
            this.bulletRigidBody2D = this.GetComponent<Rigidbody2D>();
            // An impulse applies the whole push at once, so a direction of (1, 0) with the default
            // force of 50 changes the velocity by (50, 0) divided by the body's mass.
            this.bulletRigidBody2D.AddForce(this.ProjectileDirection * this.ProjectileForce, ForceMode2D.Impulse);
        }

        private void OnCollisionEnter2D(Collision2D coll)
        {
            var mechTargetable = coll.gameObject.GetComponent<MechTargetable>();
            if (!ReferenceEquals(mechTargetable, null))
            {
                mechTargetable.ApplyTargetableValue(DataStructure.StatType.Armor, 5);
            }
            
            this.gameObject.SetActive(false);
        }

        private void OnDisable()
        {
            this.transform.position = Vector3.zero;
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawLine(
                this.transform.position,
                this.transform.position + new Vector3(this.ProjectileDirection.x, this.ProjectileDirection.y, 0) * 5);
        }
    }
}
