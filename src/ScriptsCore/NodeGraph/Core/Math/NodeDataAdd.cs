namespace Assets.ScriptsCore.NodeGraph.Core.Math
{
    [System.Serializable]
    [NodeCategoryType(NodeCategoryType.Math)]
    public class NodeDataAdd : NodeData
    {
        /// <summary>
        /// The lefthand side float.
        /// </summary>
        public float in_a;
        
        /// <summary>
        /// The righthand side float.
        /// </summary>
        public float in_b;

        /// <summary>
        /// The output value.
        /// </summary>
        public float out_result;

        public NodeDataAdd()
        {
            Name = "Add";
        }

        public override void Evaluate()
        {
            base.Evaluate();

            // base.Evaluate runs first, then the sum is computed from the current inputs. For
            // example, 2 and 3 give 5.
            this.out_result = this.in_a + this.in_b;
        }

        public override object Clone()
        {
            return new NodeDataAdd
            {
                Id = this.Id,
            };
        }
    }
}
