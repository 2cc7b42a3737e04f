/*
 * Xunit tests for the node graph: linking and unlinking nodes through NodeDataUtility, pull-style
 * evaluation, copying a graph with NodeGraphDataFactory, and a serialization round trip of a
 * NodeGraphDataDefinition. SumGraph builds the shared 2 + 3 fixture that the copy and
 * serialization tests both check against.
 */
using System.Linq;
using Assets.ScriptsCore.NodeGraph.Core;
using Assets.ScriptsCore.NodeGraph.Core.Math;
using Assets.ScriptsCore.NodeGraph.Core.Text;
using Assets.ScriptsCore.NodeGraph.Utility;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
	public class NodeGraphTests
	{
		/// <summary>
		/// Xunit builds a new instance for every test, so Host is reset before each one.
		/// </summary>
		public NodeGraphTests()
		{
			UnityEngine.Host.Reset();
		}

		[Fact]
		public void ConnectReplacesAnInputsLinkAndDisconnectRemovesItFromBothNodes()
		{
			var a = new NodeDataGetFloat();
			var b = new NodeDataGetFloat();
			var add = new NodeDataAdd();

			NodeDataUtility.Connect(a, 0, add, 0);
			NodeDataUtility.Connect(b, 0, add, 1);
			Assert.Same(a, add.InputFields[0].GetNodeConnectionData().ToNodeData);
			Assert.Equal("a", add.InputFields[0].Name);

			// Reconnecting input 0 replaces its link, so a loses its only connection and b now
			// holds two, one for each input of add.
			NodeDataUtility.Connect(b, 0, add, 0);
			Assert.Empty(a.NodeConnectionDatas);
			Assert.Same(b, add.InputFields[0].GetNodeConnectionData().ToNodeData);
			Assert.Equal(2, b.NodeConnectionDatas.Count);

			// After the disconnect only input 1 keeps its link, and getting the connection of an
			// empty input throws, so callers must test HasNodeConnectionData first.
			NodeDataUtility.Disconnect(add.InputFields[0].GetNodeConnectionData());
			Assert.False(add.InputFields[0].HasNodeConnectionData());
			Assert.True(add.InputFields[1].HasNodeConnectionData());
			Assert.Single(b.NodeConnectionDatas);
			Assert.Throws<System.Exception>(() => add.InputFields[0].GetNodeConnectionData());
		}

		/// <summary>
		/// The nodes are added in the order two, three, add, output, and the tests index AllNodes
		/// by that order: 2 is the add node and 3 the output. Evaluating the output gives 2 + 3 =
		/// 5.
		/// </summary>
		private static BaseNodeGraphData SumGraph(out NodeDataSetFloat output)
		{
			var two = new NodeDataGetFloat { prop_value = 2 };
			var three = new NodeDataGetFloat { prop_value = 3 };
			var add = new NodeDataAdd();
			output = new NodeDataSetFloat();
			NodeDataUtility.Connect(two, 0, add, 0);
			NodeDataUtility.Connect(three, 0, add, 1);
			NodeDataUtility.Connect(add, 0, output, 0);
			var graph = new BaseNodeGraphData();
			graph.AllNodes.AddRange(new NodeData[] { two, three, add, output });
			return graph;
		}

		[Fact]
		public void EvaluationPullsValuesThroughTheConnectedNodes()
		{
			var graph = new NodeGraphData<NodeDataSetFloat>();
			var two = new NodeDataGetFloat { prop_value = 2 };
			var add = new NodeDataAdd();
			NodeDataUtility.Connect(two, 0, add, 0);
			// One node feeds both inputs, so the root reads 2 + 2 = 4, and the source node is
			// marked evaluated because the root pulled from it.
			NodeDataUtility.Connect(two, 0, add, 1);
			NodeDataUtility.Connect(add, 0, graph.GetRootNode(), 0);

			Assert.Equal(4, graph.Evaluate().prop_value);
			Assert.True(two.Evaluated);

			// A node with no connections still fills its output when evaluated alone.
			var text = new NodeDataString { prop_string = "hi" };
			text.Evaluate();
			Assert.Equal("hi", text.out_str);
		}

		[Fact]
		public void TheFactoryCopiesAGraphWithItsConnections()
		{
			NodeDataSetFloat output;
			var factory = new NodeGraphDataFactory(SumGraph(out output));

			var copy = factory.New();

			Assert.Equal(4, factory.Count());
			var copiedOutput = (NodeDataSetFloat) copy.AllNodes[3];
			Assert.NotSame(output, copiedOutput);
			// The copy holds new node objects that keep the template's Ids, and its links point at
			// the copied add node, not at the template's.
			Assert.Equal(output.Id, copiedOutput.Id);
			Assert.Same(copy.AllNodes[2], copiedOutput.InputFields[0].GetNodeConnectionData().ToNodeData);
			copiedOutput.Evaluate();
			Assert.Equal(5, copiedOutput.prop_value);
			// Evaluating the copy leaves the template's output unevaluated.
			Assert.False(output.Evaluated);
		}

		[Fact]
		public void SerializationRoundTripsTheNodesAndTheirConnections()
		{
			NodeDataSetFloat output;
			var definition = ScriptableObject.CreateInstance<NodeGraphDataDefinition>();
			definition.Init();
			definition.BaseNodeGraphData.AllNodes.AddRange(SumGraph(out output).AllNodes);

			definition.OnBeforeSerialize();
			// Clearing the live list between the two calls means the asserted nodes can only come
			// from the serialized data.
			definition.BaseNodeGraphData.AllNodes.Clear();
			definition.OnAfterDeserialize();

			var nodes = definition.BaseNodeGraphData.AllNodes;
			Assert.Equal(new[] { "Get Float", "Get Float", "Add", "Set Float" }, nodes.Select(n => n.Name));
			Assert.IsType<NodeDataSetFloat>(nodes[3]);
			Assert.Equal(output.Id, nodes[3].Id);
			Assert.Same(nodes[2], nodes[3].InputFields[0].GetNodeConnectionData().ToNodeData);
			nodes[3].Evaluate();
			Assert.Equal(5, ((NodeDataSetFloat) nodes[3]).prop_value);
			Assert.Equal("Assets/Temp/NodeGraph/NodeGraphDataDefinition.asset", NodeGraphDataDefinition.SaveDataAssetPath);
		}
	}
}
