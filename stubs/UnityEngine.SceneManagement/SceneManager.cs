// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes load at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal SceneData data;

        public string name { get { return data == null ? null : data.Name; } }

        public bool isLoaded { get { return data != null && data.Loaded; } }

        public GameObject[] GetRootGameObjects()
        {
            return data == null ? new GameObject[0] : data.Roots.ToArray();
        }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Request(World.FindScene(null, sceneBuildIndex), mode);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Request(World.FindScene(sceneName, -1), mode);
        }

        /// <summary>
        /// Null for a scene that can't be loaded, as in Unity.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Request(World.FindScene(sceneName, -1), mode);
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { data = World.LoadedScenes.LastOrDefault(s => s.Name == name) };
        }

        public static Scene GetActiveScene()
        {
            return new Scene { data = World.ActiveScene };
        }

        private static AsyncOperation Request(SceneEntry entry, LoadSceneMode mode)
        {
            // An unknown scene is dropped here without any message, while Unity logs an error
            // saying the scene could not be loaded.
            if (entry == null)
            {
                return null;
            }

            var request = new SceneRequest { Entry = entry, Additive = mode == LoadSceneMode.Additive, Operation = new AsyncOperation() };
            World.PendingLoads.Add(request);
            return request.Operation;
        }
    }
}
