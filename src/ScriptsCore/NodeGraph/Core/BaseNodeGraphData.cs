namespace Assets.ScriptsCore.NodeGraph.Core
{
    using System.Collections.Generic;

    using Assets.ScriptsCore.Extensions;
    using Assets.ScriptsCore.Serialization;
    using Assets.ScriptsCore.UnityInspector;

    using UnityEngine;

    /// <summary>
    /// This class will hold the descriptions of what all these nodes actually are (and are also serializable),
    /// but it doesn't actually have any evaluation logic.It will be given to a logical class that'll have this same data
    /// but converted into a form where the nodes and fields can actually understand things.
    /// </summary>
    [System.Serializable]
    public class BaseNodeGraphData
    { 
        /// <summary>
        /// This is all the nodes in the entire graph.
        /// </summary>
        [System.NonSerialized]
        [ReadOnly]
        public List<NodeData> AllNodes;

        /// <summary>
        /// The serialized node graph data.
        /// </summary>
        [SerializeField]
        protected string _serializedNodeGraphData;

        public BaseNodeGraphData()
        {
            this.AllNodes = new List<NodeData>();
        }

        /// <summary>
        /// AllNodes is NonSerialized, so it survives only through this string. Each call replaces
        /// the string with the current list.
        /// </summary>
        public void OnBeforeSerialize()
        {
            using (var ps = new PolySerializer()) // our custom serializer
            {
                this._serializedNodeGraphData = ps.Serialize(this.AllNodes); // actual serialzation step1
            }
        }

        public void OnAfterDeserialize()
        {
            // Null or empty data leaves AllNodes as it is, which on a fresh object is the empty
            // list from the constructor.
            if (this._serializedNodeGraphData.IsNullOrEmpty())
            {
                return;
            }

            using (var ps = new PolySerializer())
            {
                // Replaces the list object, so references to the old AllNodes go stale.
                this.AllNodes = ps.DeserializeList<NodeData>(this._serializedNodeGraphData); // actual deserialization step 2
            }
        }
    }
}
