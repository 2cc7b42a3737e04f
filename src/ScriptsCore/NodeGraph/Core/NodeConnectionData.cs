/*
 * Describes one directed link between two nodes' fields. Each link is stored twice, once in each
 * endpoint node's NodeConnectionDatas, with FromNodeData set to the owning node and ConnectionType
 * saying which side that owner is on. Opposite turns one record into the other node's matching
 * record, and Equals lets List lookups find records by nodes and field indices.
 */
using System;

namespace Assets.ScriptsCore.NodeGraph.Core
{

    [Serializable]
    public class NodeConnectionData : IEquatable<NodeConnectionData>
    {
        public NodeData FromNodeData;

        public NodeData ToNodeData;

        public int FromFieldIndex;
         
        public int ToFieldIndex; 

        public ConnectionType ConnectionType;
        
        public NodeConnectionData()
        {
        }

        /// <summary>
        /// Copies each field in turn. The node references point to the same nodes as the original,
        /// and NodeGraphDataFactory then repoints them at cloned nodes.
        /// </summary>
        public NodeConnectionData(NodeConnectionData original)
        {
            this.FromNodeData = original.FromNodeData;
            this.ToNodeData = original.ToNodeData;
            this.FromFieldIndex = original.FromFieldIndex;
            this.ToFieldIndex = original.ToFieldIndex;
            this.ConnectionType = original.ConnectionType;
        }

        public NodeConnectionData(NodeData fromNodeData, NodeData toNode, ConnectionType connectionType, int fromFieldIndex, int toFieldIndex)
        {
            this.FromNodeData = fromNodeData;
            this.ToNodeData = toNode;
            this.ConnectionType = connectionType;
            this.FromFieldIndex = fromFieldIndex;
            this.ToFieldIndex = toFieldIndex;
        }

        /// <summary>
        /// Swaps the ends and indices and flips the type: Input becomes Output, and any other type
        /// becomes Input. For example, B's input record {From B, To A, 1, 0} becomes A's output
        /// record {From A, To B, 0, 1}.
        /// </summary>
        public NodeConnectionData Opposite()
        {
            var newType = (this.ConnectionType == ConnectionType.Input) ? ConnectionType.Output : ConnectionType.Input;
            return new NodeConnectionData(this.ToNodeData,this.FromNodeData,newType,this.ToFieldIndex,this.FromFieldIndex);
        }

        /// <summary>
        /// ConnectionType is not compared, so an input record and an output record with the same
        /// nodes and indices count as equal. Nodes are compared by reference, since NodeData does
        /// not overload ==.
        /// </summary>
        public bool Equals(NodeConnectionData c)
        {
            return (
                c != null
                && c.FromNodeData == this.FromNodeData
                && c.ToNodeData == this.ToNodeData
                && c.FromFieldIndex == this.FromFieldIndex
                && c.ToFieldIndex == this.ToFieldIndex
                );
        }
    }
}
