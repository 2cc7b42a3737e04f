/*
 * Drops a Vector3's z and returns its x and y as a Vector2.
 */
using UnityEngine;

namespace Assets.ScriptsCore.Extensions
{
    public static class VectorExtensions
    {
        public static Vector2 xy(this Vector3 vector)
        {
            return new Vector2(vector.x, vector.y);
        }
    }
}
