namespace Assets.ScriptsCore.NodeGraph.Core.Math
{
    using UnityEngine;

    [System.Serializable]
    [NodeCategoryType(NodeCategoryType.Math)]
    public class NodeDataSetFloat : NodeData
    {
        /// <summary>
        /// An input property that is a float.
        /// </summary>
        public float prop_value;

        /// <summary>
        /// An input  that is a float.
        /// </summary>
        public float in_a;

        public NodeDataSetFloat()
        {
            Name = "Set Float";
        }

        public override void Evaluate()
        {
            base.Evaluate();

            // Writes the input over the configured property, so a value entered in prop_value
            // lasts only until the first Evaluate.
            this.prop_value = this.in_a;
        }

        public override object Clone()
        {
            return new NodeDataSetFloat
            {
                Id = this.Id,
            };
        }
    }
}
