/*
 * Typed node graph holding a single root node of type T, created along with the graph. Evaluating
 * the root pulls every node connected upstream of it. Because of the Evaluated flag, repeated
 * Compile or Evaluate calls return without recomputing.
 */
using System;
using Assets.ScriptsCore.NodeGraph.Utility;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.ScriptsCore.NodeGraph.Core
{
    [Serializable]
    public class NodeGraphData<T> : BaseNodeGraphData, INodeGraphData<T> where T:NodeData , new()
    {

        /// <summary>
        /// always only one output node
        /// </summary>
        public T OutputNodeData = new T();

        public NodeGraphData()
        {
            
        }

        public T GetRootNode()
        {
            return OutputNodeData;
        }

        public void Compile()
        {
            if (OutputNodeData.Evaluated)
            {
                return;
            }

            OutputNodeData.Evaluate();
        }

        public virtual T Evaluate()
        {
            if (OutputNodeData.Evaluated)
            {
                return OutputNodeData;
            }

            OutputNodeData.Evaluate();
            return OutputNodeData;
        }
    }
}
