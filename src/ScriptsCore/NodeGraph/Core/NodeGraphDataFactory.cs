/*
 * Makes deep copies of a graph. Cloned nodes keep their original Ids, and connections are rebuilt
 * by Id so they point at the cloned nodes instead of the source ones. The Id lookup is built once
 * in the constructor, so nodes added to the source graph later are unknown to New and Count.
 */
using System;
using System.Collections.Generic;

namespace Assets.ScriptsCore.NodeGraph.Core
{
    public class NodeGraphDataFactory : INodeGraphDataFactory<BaseNodeGraphData>
    {
        private readonly BaseNodeGraphData nodeGraphData;

        private Dictionary<string, NodeData> nodeDataLookup;

        public NodeGraphDataFactory(BaseNodeGraphData nodeGraphData)
        {
            this.nodeGraphData = nodeGraphData;
            this.CreateNodeLookup();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate Id, so the source graph must have unique Ids.
        /// </summary>
        private void CreateNodeLookup()
        {
            this.nodeDataLookup = new Dictionary<string, NodeData>();

            for (int i = 0; i < this.nodeGraphData.AllNodes.Count; i++)
            {
                this.nodeDataLookup.Add(this.nodeGraphData.AllNodes[i].Id , this.nodeGraphData.AllNodes[i]);
            }
        }

        public int Count()
        {
            return this.nodeDataLookup.Count;
        }

        /// <summary>
        /// Returns a clone of the NodeGraaph
        /// </summary>
        public BaseNodeGraphData New()
        {
            var newGraphData = new BaseNodeGraphData();
            this.PopulateNodes(newGraphData);
            return newGraphData;
        }

        /// <summary>
        /// Creates a NodeData for each in 'this.nodeGraphData', with an Id ascociated to the orignial NodeData
        /// </summary>
        /// <param name="newGraphData"></param>
        private void PopulateNodes(BaseNodeGraphData newGraphData)
        {
            //clone ingoing NodeGraphData
            for (int i = 0; i < this.nodeGraphData.AllNodes.Count; i++)
            {
                // Relies on each node type overriding Clone, since the base NodeData.Clone throws
                // NotSupportedException.
                newGraphData.AllNodes.Add((NodeData)this.nodeGraphData.AllNodes[i].Clone());
            }

            //Recreate the connections for the stored node data
            for (int i = 0; i < newGraphData.AllNodes.Count; i++)
            {
                // Find the orignial Node
                var orignialNode = this.nodeDataLookup[newGraphData.AllNodes[i].Id];

                // The original is found through the clone's Id, so Clone must keep the Id or the
                // dictionary lookup throws KeyNotFoundException. Each of the original's records is
                // then copied and repointed.
                for (int j = 0; j < orignialNode.NodeConnectionDatas.Count; j++)
                {
                    var orignialNodeConnData = orignialNode.NodeConnectionDatas[j];
                    var nodeConnData = new NodeConnectionData(orignialNodeConnData);

                    //connect them with the new nodes
                    nodeConnData.FromNodeData = this.GetNewNodeData(nodeConnData.FromNodeData, newGraphData);
                    // Both ends are repointed, and the From end becomes the clone itself.
                    // GetNewNodeData searches by Id one node at a time and throws if a referenced
                    // node is not in the new graph.
                    nodeConnData.ToNodeData = this.GetNewNodeData(nodeConnData.ToNodeData, newGraphData);

                    // Adds the record directly instead of through AddConnectionData, so records
                    // are copied as they are, duplicates included.
                    newGraphData.AllNodes[i].NodeConnectionDatas.Add(nodeConnData);
                }
            }

        }

        private NodeData GetNewNodeData(NodeData originalNodeData, BaseNodeGraphData baseNodeGraphData)
        {
            for (int i = 0; i < baseNodeGraphData.AllNodes.Count; i++)
            {
                if (baseNodeGraphData.AllNodes[i].Id == originalNodeData.Id)
                {
                    return baseNodeGraphData.AllNodes[i];
                }
            }

            throw new Exception("Could not find a node with Id of " + originalNodeData.Id);
        }

    }
}
