/*
 * On wake, asks the LivePool singleton to preallocate 50 of each prefab in Prefabs, which must be
 * assigned.
 */
using Assets.ScriptsCore.DataStructure;
using Assets.ScriptsCore.DataStructure.Pool;
using Assets.ScriptsCore.UnityInspector;
using UnityEngine;

namespace Assets.Game.Scripts.Refugees
{
	public class RefugeePool : MonoBehaviour
	{
		public GameObject[] Prefabs;

		public void Awake()
		{
			for (int i = 0; i < Prefabs.Length; i++)
			{
				Singleton<LivePool>.Instance.Preallocate(Prefabs[i].gameObject, 50);
			}
		}
	}
}
