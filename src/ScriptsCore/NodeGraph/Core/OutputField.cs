/*
 * Field type for 'out_' fields: marks itself as Output after the base constructor runs, and throws
 * NotSupportedException from GetNodeConnectionDatas.
 */
using System;
using UnityEngine;

namespace Assets.ScriptsCore.NodeGraph.Core
{
    public class OutputField : Field
    {
        public OutputField(NodeData nodeData, System.Reflection.FieldInfo fieldInfo)
            : base(nodeData, fieldInfo)
        {
            this.ConnectionType = ConnectionType.Output;
        }

        public override NodeConnectionData[] GetNodeConnectionDatas()
        {
            throw new NotSupportedException();
        }
    }
}
