/*
 * Declares byte-backed enums for a stat's fill state and kind, plus a handler signature for stat
 * value change events.
 */
using System;

namespace Assets.ScriptsCore.DataStructure {

    [Serializable]
    public enum StatState : byte {
        Depleted,
        Filled,
        Partial
    }

    [Serializable]
    public enum StatType : byte {
        Health,
        Shield,
        Armor
    }

    public delegate void StatValueChangedEventHandler(object sender, StatValueChangedEventArgs e);
}
