/*
 * Checks vectors and quaternions component by component and returns false if any component is NaN
 * or positive or negative infinity.
 */
using UnityEngine;

namespace Assets.ScriptsCore.Utility
{
    public static class MathUtility
    {
        /// <summary>
        /// False when a component is NaN or infinite.
        /// </summary>
        public static bool IsValid(Vector3 v)
        {
            return IsValid(v.x) && IsValid(v.y) && IsValid(v.z);
        }

        public static bool IsValid(Quaternion q)
        {
            // Only finiteness is checked; a quaternion need not be normalised to pass.
            return IsValid(q.x) && IsValid(q.y) && IsValid(q.z) && IsValid(q.w);
        }

        private static bool IsValid(float f)
        {
            return !float.IsNaN(f) && !float.IsInfinity(f);
        }
    }
}
