using System;

namespace Assets.ScriptsCore.DataStructure
{
    /// <summary>
    /// A serializable pair of floats, such as a node's position in the graph UI.
    /// </summary>
    [Serializable]
    public class FloatVec2
    {
        public float x;
        public float y;
    }
}
