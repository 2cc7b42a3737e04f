using System.Linq;
using UnityEngine;

namespace Assets.ScriptsCore.Utility
{
    /// <summary>
    /// The scenes that make up a level, by name.
    /// </summary>
    [CreateAssetMenu(fileName = "NewLevelManifest", menuName = "App/LevelManifest", order = 1)]
    public class LevelManifest : ScriptableObject
    {
        public string[] Scenes;

        /// <summary>
        /// Every manifest's scenes, in order.
        /// </summary>
        public static string[] GetCombinedLevelManifestScenes(LevelManifest[] manifests)
        {
            return manifests.SelectMany(manifest => manifest.Scenes).ToArray();
        }
    }
}
