/*
 * Declares a weapon that aims, fires or idles given a direction and facing, along with its three
 * states and handler signatures for attack and state-change events.
 */
using System;
using UnityEngine;

namespace Assets.ScriptsCore.Item.Weapon {

    public interface IWeapon {
        void Aim(Vector3 direction, bool IsFacingRight);

        void Fire(Vector3 direction, bool IsFacingRight);

        void Idle();
    }

    public delegate void WeaponAttackEventHandler(object sender, EventArgs eventArgs);

    public enum WeaponState {
        Idle,
        Firing,
        Reload
    }

    public delegate void WeaponStateChangeEventHandler(object sender, WeaponStateChangeArgs e);
}
