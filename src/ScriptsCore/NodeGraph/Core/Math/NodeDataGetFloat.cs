/*
 * A graph node that outputs a stored constant: Evaluate copies the prop_value property into
 * out_value after the base evaluation has run.
 */
namespace Assets.ScriptsCore.NodeGraph.Core.Math
{
    using UnityEngine;

    [System.Serializable]
    [NodeCategoryType(NodeCategoryType.Math)]
    public class NodeDataGetFloat : NodeData
    {
        /// <summary>
        /// An input property that is a float.
        /// </summary>
        public float prop_value;

        /// <summary>
        /// The output value.
        /// </summary>
        public float out_value;

        public NodeDataGetFloat()
        {
            Name = "Get Float";
        }

        public override void Evaluate()
        {
            base.Evaluate();

            this.out_value = this.prop_value;
        }

        /// <summary>
        /// The clone keeps Id and prop_value but not out_value, which the next Evaluate recomputes.
        /// </summary>
        public override object Clone()
        {
            return new NodeDataGetFloat
            {
                Id = this.Id,
                prop_value = this.prop_value
            };
        }
    }
}
