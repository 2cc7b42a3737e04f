namespace Assets.ScriptsCore.Item.Targetable
{
    using Assets.ScriptsCore.DataStructure;

    using UnityEngine;

    /// <summary>
    /// Something weapons can hit, with a Stat for each StatType.
    /// </summary>
    public class MechTargetable : MonoBehaviour
    {
        public Stat HealthStat = new Stat(100f, 0f, 100f);
        public Stat ShieldStat = new Stat(100f, 0f, 100f);
        public Stat ArmorStat = new Stat(100f, 0f, 100f);

        /// <summary>
        /// Takes value off the stat of that type.
        /// </summary>
        public void ApplyTargetableValue(StatType type, float value)
        {
            var stat = type == StatType.Health ? this.HealthStat : type == StatType.Shield ? this.ShieldStat : this.ArmorStat;
            stat.Value -= value;
        }
    }
}
