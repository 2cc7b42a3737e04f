/*
 * Declares node graph building blocks: connection and category enums, a factory that counts and
 * creates items, and graph data exposing a root node, Compile and Evaluate.
 */
using System;

namespace Assets.ScriptsCore.NodeGraph.Core {

    [Serializable]
    public enum ConnectionType : byte {
        Property,
        Input,
        Output
    }

    public interface INodeGraphDataFactory<T> {
        int Count();

        T New();
    }

    /// <summary>
    /// T must derive from NodeData and have a parameterless constructor.
    /// </summary>
    public interface INodeGraphData<T> where T : NodeData, new() {
        T GetRootNode();

        void Compile();

        T Evaluate();
    }

    [Serializable]
    public enum NodeCategoryType : byte {
        Invalid,
        Math,
        String
    }
}
