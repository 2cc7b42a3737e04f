/*
 * Unity asset that holds a BaseNodeGraphData and passes Unity's serialization callbacks on to it,
 * with static helpers that locate the saved asset on disk. Init must assign the graph before Unity
 * serializes the object, since both callbacks use it without a null check.
 */
using Assets.ScriptsCore.NodeGraph.Utility;
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace Assets.ScriptsCore.NodeGraph.Core
{
    [Serializable]
    public class NodeGraphDataDefinition : ScriptableObject , ISerializationCallbackReceiver
    {

        public BaseNodeGraphData BaseNodeGraphData;

        public void Init()
        {
            BaseNodeGraphData = new BaseNodeGraphData();
        }

        public void OnBeforeSerialize()
        {
            BaseNodeGraphData.OnBeforeSerialize();     
        }

        
        public void OnAfterDeserialize()
        {
            BaseNodeGraphData.OnAfterDeserialize();
        }

        #region Static Initializer

        /// <summary>
        /// Reading this path has a side effect: the folder built from 'Assets/' and DataPath is
        /// created if it is missing, so IsSaveDataAvailableAtDisk creates it too.
        /// </summary>
        public static string SaveDataAssetPath
        {
            get
            {
                if (!System.IO.Directory.Exists(FileUtility.PathCombine("Assets/", NodeGraphSettings.File.DataPath)))
                {
                    System.IO.Directory.CreateDirectory(FileUtility.PathCombine("Assets/", NodeGraphSettings.File.DataPath));
                }

                return FileUtility.PathCombine("Assets/", NodeGraphSettings.File.DataPath, NodeGraphSettings.File.DataName);
            }
        }

        
        public static bool IsSaveDataAvailableAtDisk()
        {
            return System.IO.File.Exists(SaveDataAssetPath);
        }
        #endregion
    }

    }
