namespace Assets.ScriptsCore.Item.Weapon
{
    using System;

    /// <summary>
    /// Defines a class that is used to store the arguments for an event that occurs when the weapon's state changes.
    /// </summary>
    public class WeaponStateChangeArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the WeaponStateChangeArgs class.
        /// </summary>
        public WeaponStateChangeArgs(WeaponState previousState, WeaponState nextState)
        {
            // Both values are fixed at construction. When the setter is given the current state
            // again, PreviousState and NextState are equal.
            this.PreviousState = previousState;
            this.NextState = nextState;
        }

        /// Gets the next state of the weapon.
        public WeaponState NextState { get; private set; }

        /// Gets the previous state of the weapon.
        public WeaponState PreviousState { get; private set; }
    }
}
