namespace Assets.ScriptsCore.Item.Weapon
{
    using System;
    using System.Collections;

    using UnityEngine;

    /// <summary>
    /// State of the weapon.
    /// </summary>
    public abstract class BaseWeapon : MonoBehaviour, IWeapon
    {
        /// <summary>
        /// Time until your can attack again.
        /// </summary>
        public float AttackIntervalTime = 0.5f;

        /// <summary>
        /// Can you attack.
        /// </summary>
        protected bool canAttack = true;

        /// <summary>
        /// State of the weapon's motor. 
        /// </summary>
        private WeaponState motorState;

        /// <summary>
        /// An occurance that happens when a bullet is fired.
        /// </summary>
        public EventHandler OnBulletFire;

        /// <summary>
        /// An event dispatced when the weapon's state changes to Firing.
        /// </summary>
        public WeaponStateChangeEventHandler OnFireEnter;

        /// <summary>
        /// An event dispatced when the weapon's state changes from Firing.
        /// </summary>
        public WeaponStateChangeEventHandler OnFireExit;

        /// <summary>
        /// An event dispatced when the weapon's state changes to Idle.
        /// </summary>
        public WeaponStateChangeEventHandler OnIdleEnter;

        /// <summary>
        /// An event dispatced when the weapon's state changes from Idle.
        /// </summary>
        public WeaponStateChangeEventHandler OnIdleExit;

        /// <summary>
        /// An event dispatced when the weapon's state changes to Reload.
        /// </summary>
        public WeaponStateChangeEventHandler OnReloadEnter;

        /// <summary>
        /// An event dispatced when the weapon's state changes from Reload.
        /// </summary>
        public WeaponStateChangeEventHandler OnReloadExit;

        /// <summary>
        /// Gets or sets the state of the weapon's motor.
        /// </summary>
        public WeaponState MotorState
        {
            get
            {
                return this.motorState;
            }
            // Raises the exit event of the old state, then the enter event of the new one, and
            // stores the value last, so every handler still reads the old state from MotorState.
            // There is no equality check here: assigning the current state again fires its exit
            // and enter events, which is why callers test first.
            protected set
            {
                // Handle Old State
                switch (this.motorState)
                {
                    case WeaponState.Idle:
                        {
                            if (!ReferenceEquals(this.OnIdleExit, null))
                            {
                                this.OnIdleExit(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                    case WeaponState.Firing:
                        {
                            if (!ReferenceEquals(this.OnFireExit, null))
                            {
                                this.OnFireExit(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                    case WeaponState.Reload:
                        {
                            if (!ReferenceEquals(this.OnReloadExit, null))
                            {
                                this.OnReloadExit(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                }

                // Do state change.
                switch (value)
                {
                    case WeaponState.Idle:
                        {
                            if (!ReferenceEquals(this.OnIdleEnter, null))
                            {
                                this.OnIdleEnter(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                    case WeaponState.Firing:
                        {
                            if (!ReferenceEquals(this.OnFireEnter, null))
                            {
                                this.OnFireEnter(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                    case WeaponState.Reload:
                        {
                            if (!ReferenceEquals(this.OnReloadEnter, null))
                            {
                                this.OnReloadEnter(this, new WeaponStateChangeArgs(this.motorState, value));
                            }
                        }

                        break;
                }

                // Assigned only after both event groups, so if a handler sets MotorState itself,
                // this value overwrites it once the handler returns.
                this.motorState = value;
            }
        }

        /// <summary>
        /// Unity enable.
        /// </summary>
        protected virtual void OnEnable()
        {
            // Assigned without the guard in Idle(), so even a weapon that is already idle raises
            // OnIdleExit and OnIdleEnter on every enable.
            MotorState = WeaponState.Idle;
        }

        /// <summary>
        /// Perform aiming with a target angle.
        /// </summary>
        public abstract void Aim(Vector3 direction, bool IsFacingRight);

        /// <summary>
        /// Fire using a target angle.
        /// </summary>
        public abstract void Fire(Vector3 direction, bool IsFacingRight);

        /// <summary>
        /// This method is used to fire. In doing so, we set the motor's state to firing,
        /// in which we subsequently cause a bullet to be fired.
        /// </summary>
        protected void ToggleFireState()
        {
            // This guard keeps repeated shots from raising OnFireExit and OnFireEnter on each
            // call. The fire events come only on the first shot after another state.
            if (MotorState != WeaponState.Firing)
            {
                // Toggle to fire state.  In this state, the weapon will fire ammo.
                MotorState = WeaponState.Firing;
            }
        }

        /// <summary>
        /// State to indicate that the player player wants the weapon to be idle.
        /// </summary>
        public virtual void Idle()
        {
            // Same guard as ToggleFireState, so calling Idle every frame raises the idle events
            // only once.
            if (MotorState != WeaponState.Idle)
            {
                // Toggle to idle state.  In this state, the weapon will not be able to fire ammo.
                MotorState = WeaponState.Idle;
            }
        }

        /// <summary>
        /// Wait for a few seconds to allow you to fire again.
        /// </summary>
        /// <returns>Time to wait</returns>
        protected IEnumerator StartAttackIntervalCooldown()
        {
            // canAttack stays false for AttackIntervalTime seconds of scaled time. WaitForSeconds
            // follows Time.timeScale, so with a time scale of 0 the cooldown never ends. With 0.5
            // s at a time scale of 0.5, the wait lasts one real second.
            this.canAttack = false;
            yield return new WaitForSeconds(this.AttackIntervalTime);
            this.canAttack = true;
        }
    }
}
