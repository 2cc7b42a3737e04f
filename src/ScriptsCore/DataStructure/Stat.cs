using System;
using UnityEngine;

namespace Assets.ScriptsCore.DataStructure
{
    /// <summary>
    /// A value kept within its min and max.
    /// </summary>
    [Serializable]
    public class Stat
    {
        [SerializeField]
        private float value;

        [SerializeField]
        private float min;

        [SerializeField]
        private float max;

        public Stat(float value, float min, float max)
        {
            this.min = min;
            this.max = max;
            Value = value;
        }

        public float Value
        {
            get { return value; }
            set { this.value = Mathf.Clamp(value, min, max); }
        }

        /// <summary>
        /// (Value - min) / (max - min), so 0 at min and 1 at max.
        /// </summary>
        public float Normalized
        {
            get { return (value - min) / (max - min); }
        }
    }
}
