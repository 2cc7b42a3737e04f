namespace Assets.ScriptsCore.NodeGraph.Core
{
    using System;
    using System.Reflection;

    public class Field
    {
        public string Name; // cached for usability

        public FieldInfo FieldInfo; // actual reflection data

        /// <summary>
        /// Stays Property unless a subclass constructor changes it, and that change runs after this
        /// base constructor has finished.
        /// </summary>
        public ConnectionType ConnectionType = ConnectionType.Property; // Input, Output or Property

        public NodeData OwnerNodeData;

        public Field(NodeData nodeData, FieldInfo fieldInfo)
        {
            this.OwnerNodeData = nodeData; // context - the nodegraph and node this field belongs to basically
            this.FieldInfo = fieldInfo; // context2 for the reflection

            // Prefixes map to display names: in_a becomes a, out_result becomes result, and
            // prop_value becomes value.
            this.Name = FormatVariableName(this.FieldInfo.Name); // cache the name and shorten it
        }

        /// <summary>
        /// Only applicable for Input Fields.
        /// </summary>
        public virtual bool HasNodeConnectionData() // only applicable for Input fields
        {
            // False in the base class, so test this before calling GetNodeConnectionData, which
            // throws here.
            return false;
        }

        /// <summary>
        /// Only applicable for Input Fields.
        /// </summary>
        public virtual NodeConnectionData GetNodeConnectionData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only applicable for Output Fields.
        /// </summary>
        public virtual NodeConnectionData[] GetNodeConnectionDatas()
        {
            // Throws here; connection data comes only from a subclass that overrides this.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Strips out naming conventions.
        /// </summary>
        private static string FormatVariableName(string name)
        {
            // gotta strip away the in_ or out_ parts of the name for the UI
            // since we're going to add the functionality of inputs/outputs the UI
            string formattedName = null;

            if (name.StartsWith("in_"))
            {
                formattedName = name.Remove(0, 3);
            }
            else if (name.StartsWith("out_"))
            {
                formattedName = name.Remove(0, 4);
            }
            else if (name.StartsWith("prop_"))
            {
                formattedName = name.Remove(0, 5);
            }

            return formattedName;
        }
    }
}
