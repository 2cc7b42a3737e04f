using UnityEngine;

namespace Assets.ScriptsCore.DataStructure.Pool
{
    /// <summary>
    /// Marks a pooled object; IsActive is whether it is in use.
    /// </summary>
    public class LivePoolObject : MonoBehaviour
    {
        public bool IsActive;
    }
}
