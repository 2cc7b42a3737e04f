/*
 * An attribute that tags a node class with a NodeCategoryType, as in
 * [NodeCategoryType(NodeCategoryType.Math)].
 */
namespace Assets.ScriptsCore.NodeGraph.Core
{
    using System;

    public class NodeCategoryTypeAttribute : Attribute
    {
        public NodeCategoryType Type;

        public NodeCategoryTypeAttribute(NodeCategoryType type)
        {
            this.Type = type;
        }
    }
}
