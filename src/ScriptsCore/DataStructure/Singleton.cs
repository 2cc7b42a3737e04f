using UnityEngine;

namespace Assets.ScriptsCore.DataStructure
{
    /// <summary>
    /// The live instance of T, made on a GameObject named after T when there is none; a destroyed
    /// instance counts as none.
    /// </summary>
    public static class Singleton<T> where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }

                return instance;
            }
        }
    }
}
