/*
 * Routes aim, fire and idle calls to one selected weapon from a list and keeps only that weapon's
 * GameObject active. OnEnable deactivates every listed weapon and then reactivates the current
 * one. A null entry anywhere in the list marks the controller disabled, after which every routed
 * call does nothing until the next OnEnable. When IsLockedToDirection is set,
 * LockedCameraDirection replaces the caller's direction for both Aim and Fire.
 */
namespace Assets.ScriptsCore.Item.Weapon
{
    using System.Collections.Generic;

    using UnityEngine;

    public class WeaponController2D : MonoBehaviour
    {
        public List<BaseWeapon> Weapons;

        public bool IsLockedToDirection = false;

        public Vector3 LockedCameraDirection = Vector3.zero;

        private int weaponIndex;

        public bool WeaponControllerIsEnabled { get; private set; }

        /// <summary>
        /// True only when the controller is enabled and weaponIndex points inside a non-empty list;
        /// every method that touches a weapon checks this first.
        /// </summary>
        public bool WeaponIsEquipped
        {
            get
            {
                return this.WeaponControllerIsEnabled && this.Weapons.Count > 0 && this.weaponIndex >= 0
                       && this.weaponIndex < this.Weapons.Count;
            }
        }

        /// <summary>
        /// Unlike WeaponIsEquipped, this ignores the enabled flag, so it can return a weapon while
        /// the controller is disabled; it returns null only for an empty list.
        /// </summary>
        public BaseWeapon Weapon
        {
            get
            {
                if (this.Weapons.Count > 0)
                {
                    return this.Weapons[this.weaponIndex];
                }

                return null;
            }
        }

        private void OnEnable()
        {
            this.WeaponControllerIsEnabled = true;
            foreach (var weapon in this.Weapons)
            {
                if (ReferenceEquals(weapon, null))
                {
                    this.WeaponControllerIsEnabled = false;
                    continue;
                }

                weapon.gameObject.SetActive(false);
            }

            if (this.WeaponIsEquipped)
            {
                this.Weapons[this.weaponIndex].gameObject.SetActive(true);
            }
        }

        public void Aim(Vector3 direction, bool IsFacingRight)
        {
            if (!this.WeaponIsEquipped)
            {
                return;
            }

            if (this.IsLockedToDirection)
            {
                direction = this.LockedCameraDirection;
            }

            this.Weapons[this.weaponIndex].Aim(direction, IsFacingRight);
        }

        public void Fire(Vector3 direction, bool IsFacingRight)
        {
            if (!this.WeaponIsEquipped)
            {
                return;
            }

            if (this.IsLockedToDirection)
            {
                direction = this.LockedCameraDirection;
            }

            this.Weapons[this.weaponIndex].Fire(direction, IsFacingRight);
        }

        public void Idle()
        {
            if (this.WeaponIsEquipped)
            {
                this.Weapons[this.weaponIndex].Idle();
            }
        }

        public void ToggleWeapon()
        {
            if (this.WeaponIsEquipped)
            {
                this.Weapons[this.weaponIndex].gameObject.SetActive(false);
            }

            this.weaponIndex++;

            // Wraps around: with three weapons, index 2 becomes 3 and then 0, and with an empty
            // list the index stays at 0.
            if (this.weaponIndex >= this.Weapons.Count)
            {
                this.weaponIndex = 0;
            }

            if (this.WeaponIsEquipped)
            {
                this.Weapons[this.weaponIndex].gameObject.SetActive(true);
            }
        }
    }
}
