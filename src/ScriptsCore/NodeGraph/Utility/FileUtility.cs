using System.Linq;

namespace Assets.ScriptsCore.NodeGraph.Utility
{
    public static class FileUtility
    {
        /// <summary>
        /// Joins the parts with '/', never doubled: ("Assets/", "Temp") gives "Assets/Temp".
        /// </summary>
        public static string PathCombine(params string[] parts)
        {
            return string.Join(NodeGraphSettings.File.UnityFolderSeparator.ToString(),
                               parts.Select(part => part.Trim(NodeGraphSettings.File.UnityFolderSeparator)).Where(part => part.Length > 0));
        }
    }
}
