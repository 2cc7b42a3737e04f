/*
 * Searches a transform's descendants for one with a given name, comparing each child before
 * descending into it. It returns the first match in that depth-first order, or null. The parent
 * itself is never compared.
 */
using UnityEngine;

namespace Assets.ScriptsCore.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The descendant of that name, searched depth first, or null.
        /// </summary>
        public static Transform FindTransform(this Transform parent, string name)
        {
            for (var i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }

                var found = child.FindTransform(name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
