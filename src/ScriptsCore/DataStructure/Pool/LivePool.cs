using System.Collections.Generic;
using UnityEngine;

namespace Assets.ScriptsCore.DataStructure.Pool
{
    /// <summary>
    /// Keeps copies of prefabs under this object. Pooled objects stay active GameObjects; IsActive
    /// says whether one is in use.
    /// </summary>
    public class LivePool : MonoBehaviour
    {
        private readonly Dictionary<GameObject, List<LivePoolObject>> pooled = new Dictionary<GameObject, List<LivePoolObject>>();

        public void Preallocate(GameObject prefab, int count)
        {
            for (var i = 0; i < count; i++)
            {
                Create(prefab).IsActive = false;
            }
        }

        /// <summary>
        /// Takes a copy of the prefab that is not in use, making one when none is left, and adds it
        /// to live.
        /// </summary>
        public GameObject Spawn(GameObject prefab, LinkedList<LivePoolObject> live)
        {
            LivePoolObject poolObject = null;
            List<LivePoolObject> copies;
            if (pooled.TryGetValue(prefab, out copies))
            {
                poolObject = copies.Find(copy => !copy.IsActive);
            }

            if (poolObject == null)
            {
                poolObject = Create(prefab);
            }

            poolObject.IsActive = true;
            live.AddLast(poolObject);
            return poolObject.gameObject;
        }

        /// <summary>
        /// Gives the object back to the next Spawn of its prefab.
        /// </summary>
        public void Recycle(LivePoolObject poolObject)
        {
            poolObject.IsActive = false;
            foreach (var poolable in poolObject.GetComponents<IPoolable>())
            {
                poolable.OnRecycle();
            }
        }

        private LivePoolObject Create(GameObject prefab)
        {
            var poolObject = Instantiate(prefab, transform).GetComponent<LivePoolObject>();
            List<LivePoolObject> copies;
            if (!pooled.TryGetValue(prefab, out copies))
            {
                copies = new List<LivePoolObject>();
                pooled[prefab] = copies;
            }

            copies.Add(poolObject);
            return poolObject;
        }
    }
}
