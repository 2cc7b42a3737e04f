using System.Collections.Generic;
using UnityEngine;

namespace Assets.ScriptsCore.DataStructure.Pool
{
    /// <summary>
    /// Makes Count inactive copies of Prefab under this object when it wakes.
    /// </summary>
    public class ObjectPool : MonoBehaviour
    {
        public GameObject Prefab;
        public int Count = 10;

        private readonly List<GameObject> items = new List<GameObject>();

        private void Awake()
        {
            for (var i = 0; i < Count; i++)
            {
                var item = Instantiate(Prefab, transform);
                item.SetActive(false);
                items.Add(item);
            }
        }

        /// <summary>
        /// An inactive copy, or null when all are active.
        /// </summary>
        public GameObject GetNextPoolItem()
        {
            return items.Find(item => !item.activeSelf);
        }
    }
}
