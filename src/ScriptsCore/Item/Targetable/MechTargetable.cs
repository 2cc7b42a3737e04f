using Assets.ScriptsCore.DataStructure;
using UnityEngine;

namespace Assets.ScriptsCore.Item.Targetable
{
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
			var stat = type == StatType.Health ? HealthStat : type == StatType.Shield ? ShieldStat : ArmorStat;
			stat.Value -= value;
		}
	}
}
