/*
 * Constant settings for node graph storage and for the editor's drawing sizes and image paths,
 * plus shared GUIStyles built once when the nested GUI class is first used.
 */
using UnityEngine;

namespace Assets.ScriptsCore.NodeGraph.Utility
{
    public class NodeGraphSettings
    {
        public class File
        {
            public const string UnityLocalDatapath = "Assets";

			public const string DataPath = "Temp/NodeGraph";

            public const string DataName = "NodeGraphDataDefinition.asset";

            public const bool IgnoreMeta = true;

            public const string UnityMetafileExtension = ".meta";

            public const char UnityFolderSeparator = '/';

            public const string DotstartHiddenFileHeadstring = ".";
        }

        /// <summary>
        /// Inside NodeGraphSettings this name hides UnityEngine.GUI, so code here that needs
        /// Unity's GUI must qualify it.
        /// </summary>
        public static class GUI
        {
            public const string ResourceBasepath = "Assets/ScriptsCore/NodeGraph/Editor/GraphicResources/";

            public const float NodeBaseWidth = 200.0f;

            public const float NodeBaseHeight = 100.0f;

            public const float NodeWidthPadding = 5.0f;

            public const float ConnectionLineDraggingWidth = 5.0f;

            public const float ConnectionBackground = 30.0f;

            public const float ToolbarHeight = 20.0f;

            /// <summary>
            /// Resource paths are joined with ResourceBasepath at compile time, so moving the image
            /// folder means changing only that constant.
            /// </summary>
            public const string ResourceArrow = ResourceBasepath + "Arrow.png";

            public const string ResourceConnectionpointEnable = ResourceBasepath + "ConnectionPoint_EnableMark.png";

            public const string ResourceConnectionpointInput = ResourceBasepath + "ConnectionPoint_InputMark.png";

            public const string ResourceConnectionpointOutput = ResourceBasepath + "ConnectionPoint_OutputMark.png";

			public const string ResourceConnectionpointOutputConnected = ResourceBasepath + "ConnectionPoint_OutputMark_Connected.png";

            public const string ResourceInputBg = ResourceBasepath + "EmptyNode.png";

            public const string ResourceOutputBg = ResourceBasepath + "EmptyNode.png";

            /// <summary>
            /// These are mutable statics shared by every caller, so changing one affects every
            /// place that reads it.
            /// </summary>
            public static Color TitleBarColor = Color.gray;

            public static GUIStyle TitleBarStyle;

            public static GUIStyle NodeHeaderLabelStyle;

            public static GUIStyle NodeConnectionLabelStyle;

            /// <summary>
            /// Runs once, before the first access to a static field of this class; reading a const
            /// does not trigger it. Both label styles take fixedHeight from ConnectionBackground,
            /// which is 30.
            /// </summary>
            static GUI()
            {
                NodeHeaderLabelStyle = new GUIStyle()
                {
                    alignment = TextAnchor.MiddleCenter,
                    fixedHeight = ConnectionBackground,
                };

                NodeConnectionLabelStyle = new GUIStyle()
                {
                    alignment = TextAnchor.MiddleLeft,
                    fixedHeight = ConnectionBackground,
                };

                TitleBarStyle = new GUIStyle();
            }
        }
    }
}
