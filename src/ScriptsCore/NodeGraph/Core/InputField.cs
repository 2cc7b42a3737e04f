namespace Assets.ScriptsCore.NodeGraph.Core
{
    using System.Reflection;

    public class InputField : Field
    {
        public InputField(NodeData nodeData, FieldInfo fieldInfo) : base(nodeData, fieldInfo)
        {
            // Set after the base constructor has already cached Name, so Name never depends on it.
            this.ConnectionType = ConnectionType.Input; // these are input fields
        }

        public override NodeConnectionData GetNodeConnectionData()
        {
            return this.OwnerNodeData.GetNodeConnectionData(this); // delegate to the ownerNode to do it, it's picky!
        }

        public override bool HasNodeConnectionData()
        {
            return this.OwnerNodeData.HasConnectionData(this);
        }
    }
}
