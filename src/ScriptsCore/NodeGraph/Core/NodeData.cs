/*
 * Base class for graph nodes. The constructor finds a subclass's public fields by name prefix and
 * sorts them into input, output and property slots, and connection records refer to those slots by
 * array position. Evaluation pulls values: for each connected input, a node first evaluates the
 * upstream node if it is not yet evaluated, then copies that node's output value into its own
 * input field by reflection, and then marks itself Evaluated. Connection records live in
 * NodeConnectionDatas and are looked up by type and by the owner-side field index.
 */
using Assets.ScriptsCore.DataStructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Assets.ScriptsCore.NodeGraph.Core
{
    [Serializable]
    [NodeCategoryType(NodeCategoryType.Invalid)]
    public class NodeData : ICloneable , IEquatable<NodeData>
    {

        public FloatVec2 GraphUIPosition;

        public string Name;

        public string Id;

        /// <summary>
        /// Set by Evaluate once the inputs have been pulled. Upstream checks and NodeGraphData skip
        /// nodes where it is already true, and no code shown clears it.
        /// </summary>
        public bool Evaluated;

        /// <summary>
        /// Stores connection data
        /// </summary>
        public List<NodeConnectionData> NodeConnectionDatas;

        /// <summary>
        /// All fields prefixed with 'prop_'
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public Field[] PropertyFields;

        /// <summary>
        /// All fields prefixed with 'in_'
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public InputField[] InputFields;

        /// <summary>
        /// All fields prefixed with 'out_'
        /// </summary>
        [NonSerialized]
        [JsonIgnore]
        public OutputField[] OutputFields;

        public NodeData()
        {
            // Every instance gets a fresh GUID string. Clones must copy Id themselves to stay
            // equal to their original and to be found by NodeGraphDataFactory.
            Id = Guid.NewGuid().ToString();

            GraphUIPosition = new FloatVec2();

            NodeConnectionDatas = new List<NodeConnectionData>();

            var inputs = new List<InputField>();
            var outputs = new List<OutputField>();
            var properties = new List<Field>();

            // GetFields returns the public fields of the runtime subclass, including inherited
            // ones. Fields without one of the three prefixes, such as Name or Id, are skipped. For
            // NodeDataString this gives PropertyFields [prop_string], OutputFields [out_str] and
            // no inputs. Stored field indices are positions in these arrays, so they follow the
            // order GetFields returns.
            var fieldInfos = GetType().GetFields();

            foreach (var fieldInfo in fieldInfos)
            {
                if (fieldInfo.Name.StartsWith("in_"))
                {
                    inputs.Add(new InputField(this, fieldInfo));
                }
                else if (fieldInfo.Name.StartsWith("out_"))
                {
                    outputs.Add(new OutputField(this, fieldInfo));
                }
                else if (fieldInfo.Name.StartsWith("prop_"))
                {
                    properties.Add(new Field(this, fieldInfo));
                }
            }

            InputFields = inputs.ToArray();
            OutputFields = outputs.ToArray();
            PropertyFields = properties.ToArray();
        }

        /// <summary>
        /// Records a link owned by this node. The duplicate check uses NodeConnectionData.Equals,
        /// so a second record with the same nodes and indices is dropped even if its type differs.
        /// </summary>
        public void AddConnectionData(NodeData nodeData, ConnectionType connType, int fromFieldIndex, int toFieldIndex)
        {
            var connectionData = new NodeConnectionData(this, nodeData, connType, fromFieldIndex, toFieldIndex);

            if (NodeConnectionDatas.Contains(connectionData))
            {
                return;
            }

            NodeConnectionDatas.Add(connectionData);
        }

        /// <summary>
        /// Matches by Equals on nodes and indices, so connType does not affect which record is
        /// removed. List.Remove takes out only the first match and does nothing when there is none.
        /// </summary>
        public void RemoveNodeConnectionData(NodeData nodeData, ConnectionType connType, int fromFieldIndex, int toFieldIndex)
        {
            NodeConnectionDatas.Remove(new NodeConnectionData(this, nodeData, connType, fromFieldIndex, toFieldIndex));
        }

        public void RemoveNodeConnectionData(NodeConnectionData connData)
        {
            NodeConnectionDatas.Remove(connData);
        }

        /// <summary>
        /// Returns the first record of the given type whose owner-side index matches.
        /// NodeDataUtility.Connect keeps one link per input, so an input index has at most one such
        /// record.
        /// </summary>
        public bool TryGetNodeConnectionData(ConnectionType connType, int fromFieldIndex, out NodeConnectionData refConnData)
        {
            refConnData = null;

            for (var i = 0; i < NodeConnectionDatas.Count; i++)
            {
                if (NodeConnectionDatas[i].ConnectionType != connType || NodeConnectionDatas[i].FromFieldIndex != fromFieldIndex)
                {
                    continue;
                }

                refConnData = NodeConnectionDatas[i];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds a record on this node whose far end equals the given record's near end, that is,
        /// the counterpart of a record stored on another node. The type is not checked.
        /// </summary>
        public bool TryGetNodeConnectionData(NodeConnectionData mirroredConnectionData, out NodeConnectionData refConnData)
        {
            refConnData = null;

            for (var i = 0; i < NodeConnectionDatas.Count; i++)
            {
                if (NodeConnectionDatas[i].ToNodeData != mirroredConnectionData.FromNodeData || NodeConnectionDatas[i].ToFieldIndex != mirroredConnectionData.FromFieldIndex)
                {
                    continue;
                }

                refConnData = NodeConnectionDatas[i];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false for a field that is not one of this node's fields (index -1). Otherwise it
        /// looks for a record of the field's type at that index.
        /// </summary>
        public bool HasConnectionData(Field field)
        {
            var fieldIndex = GetFieldIndex(field);

            if (fieldIndex < 0)
            {
                return false;
            }

            for (var i = 0; i < NodeConnectionDatas.Count; i++)
            {
                if (NodeConnectionDatas[i].ConnectionType != field.ConnectionType || NodeConnectionDatas[i].FromFieldIndex != fieldIndex)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        public NodeConnectionData GetNodeConnectionData(Field field)
        {
            if (!HasConnectionData(field))
            {
                // This check means the loop below normally finds a match; the loop repeats the
                // same search to return the record.
                throw new Exception(string.Format("There is not a NodeConnectionData on Node '{0}' of ConnectionType '{1}' and FieldIndex {2}", Id, field.ConnectionType, field));
            }

            var fieldIndex = GetFieldIndex(field);

            for (var i = 0; i < NodeConnectionDatas.Count; i++)
            {
                if (NodeConnectionDatas[i].ConnectionType != field.ConnectionType || NodeConnectionDatas[i].FromFieldIndex != fieldIndex)
                {
                    continue;
                }

                return NodeConnectionDatas[i];
            }

            throw new Exception(string.Format("There is not a NodeConnectionData on Node '{0}' of ConnectionType '{1}' and FieldIndex {2}", Id, field.ConnectionType, fieldIndex));
        }

        /// <summary>
        /// Finds the field's position with == inside the array for its ConnectionType. Returns -1
        /// for a field of another node, and throws for any type other than the three handled.
        /// </summary>
        public int GetFieldIndex(Field field)
        {
            switch (field.ConnectionType)
            {
                case ConnectionType.Property:
                    {
                        for (var i = 0; i < PropertyFields.Length; i++)
                        {
                            if (PropertyFields[i] == field)
                            {
                                return i;
                            }
                        }

                        break;
                    }
                case ConnectionType.Input:
                    {
                        for (var i = 0; i < InputFields.Length; i++)
                        {
                            if (InputFields[i] == field)
                            {
                                return i;
                            }
                        }

                        break;
                    }
                case ConnectionType.Output:
                    {
                        for (var i = 0; i < OutputFields.Length; i++)
                        {
                            if (OutputFields[i] == field)
                            {
                                return i;
                            }
                        }

                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("connType", field.ConnectionType, null);
                    }
            }

            return -1;
        }

        public virtual void Evaluate()
        {
            // Only connected inputs are read; unconnected inputs keep their current field value.
            for (var i = 0; i < InputFields.Length; i++)
            {
                if (!InputFields[i].HasNodeConnectionData())
                {
                    continue;
                }
                var connData = InputFields[i].GetNodeConnectionData();
                
                // On an input record, ToNodeData is the upstream node and ToFieldIndex is its
                // output slot, so the value comes from that node's OutputFields at that index.
                var evaluatedNode = connData.ToNodeData;
                // Skipping nodes already evaluated means a node that feeds several inputs is
                // evaluated only once.
                if (!evaluatedNode.Evaluated)
                {
                    evaluatedNode.Evaluate();
                }
                
                InputFields[i].FieldInfo.SetValue(this, evaluatedNode.OutputFields[connData.ToFieldIndex].FieldInfo.GetValue(evaluatedNode));
            }

            // Set only after all inputs have been pulled, so a subclass that calls base.Evaluate
            // first can then compute its outputs from fresh inputs.
            Evaluated = true;
        }

		public virtual object Clone()
		{
            // Cloneable subclasses such as NodeDataString override this. NodeGraphDataFactory.New
            // calls it on every node and needs the clone to keep the original Id.
            throw new NotSupportedException();
        }

        public bool Equals(NodeData other)
        {
            // Identity is the Id alone, so a clone that keeps the Id equals its original.
            return other != null && this.Id == other.Id;
        }
    }
}
