/*
 * Source node holding a string: evaluation copies prop_string into out_str. A clone keeps Id and
 * prop_string but starts with no connections and with Evaluated false.
 */
using System;
using Assets.ScriptsCore.NodeGraph.Core;
using Debug = UnityEngine.Debug;

namespace Assets.ScriptsCore.NodeGraph.Core.Text
{
    [NodeCategoryType(NodeCategoryType.String)]
    public class NodeDataString : NodeData
    {
        public string prop_string;

        public string out_str;

        public NodeDataString()
        {
            Name = "String";
        }

        public override void Evaluate()
        {
            base.Evaluate();

            this.out_str = this.prop_string;
        }

        public override object Clone()
        {
            return new NodeDataString() { Id = this.Id, prop_string = this.prop_string };
        }
    }
}
