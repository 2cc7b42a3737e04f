/*
 * Keeps the two records of each link in step: every connect or disconnect changes both the output
 * node's Output record and the input node's Input record. Connect replaces any link already on the
 * input, so each input has one source, while an output can feed many inputs.
 */
using Assets.ScriptsCore.NodeGraph.Core;
using Debug = UnityEngine.Debug;


namespace Assets.ScriptsCore.NodeGraph.Utility
{
    public static class NodeDataUtility
    {

        public static void Disconnect(NodeConnectionData nodeConnectionData)
        {
            // On an Output record the owner is the output node; on any other record the owner is
            // the input node, so the ends are swapped.
            if (nodeConnectionData.ConnectionType == ConnectionType.Output)
            {
                NodeDataUtility.Disconnect(nodeConnectionData.FromNodeData, nodeConnectionData.FromFieldIndex, nodeConnectionData.ToNodeData, nodeConnectionData.ToFieldIndex);
            }
            else
            {
                NodeDataUtility.Disconnect(nodeConnectionData.ToNodeData, nodeConnectionData.ToFieldIndex, nodeConnectionData.FromNodeData, nodeConnectionData.FromFieldIndex);
            }
        }

        public static void Disconnect(NodeData outputNode, int outputFieldIndex, NodeData inputNode , int inputFieldIndex)
        {  
            outputNode.RemoveNodeConnectionData(inputNode, ConnectionType.Output, outputFieldIndex, inputFieldIndex);
            inputNode.RemoveNodeConnectionData(outputNode, ConnectionType.Input, inputFieldIndex, outputFieldIndex);
        }

        public static void Connect(NodeData outputNode , int outputFieldIndex, NodeData inputNode , int inputFieldIndex)
        {
            NodeConnectionData connToInputNode = null;

            // For example, Connect(A,0,B,1) while B's input 1 comes from C's output 2: B's record
            // {B→C,1,2} and C's counterpart {C→B,2,1} are removed, then A gets {A→B,0,1} and B
            // gets {B→A,1,0}.
            if (inputNode.TryGetNodeConnectionData(ConnectionType.Input, inputFieldIndex, out connToInputNode))
            {
                var oppositeConnection = connToInputNode.Opposite();

                connToInputNode.FromNodeData.RemoveNodeConnectionData(connToInputNode);
                oppositeConnection.FromNodeData.RemoveNodeConnectionData(oppositeConnection);
            }
            
            outputNode.AddConnectionData(inputNode, ConnectionType.Output, outputFieldIndex, inputFieldIndex);
            inputNode.AddConnectionData(outputNode, ConnectionType.Input, inputFieldIndex, outputFieldIndex);
        }
    }
}
