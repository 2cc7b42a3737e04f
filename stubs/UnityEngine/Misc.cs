// Stand-in for the rest of the Unity engine that the game calls: Debug, Gizmos, the inspector
// attributes, Animator, Canvas, CanvasGroup, WaitForSeconds, AsyncOperation and small types.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Prints each line and keeps it for Host.Log.
    /// </summary>
    public static class Debug
    {
        internal static readonly List<string> Lines = new List<string>();

        private static void Write(string line)
        {
            lock (Lines)
            {
                Lines.Add(line);
            }

            System.Console.WriteLine(line);
        }

        public static void Log(object message) { Write(Convert.ToString(message)); }

        /// <summary>
        /// The context object is ignored here, while Unity uses it to highlight that object in the
        /// editor when the message is selected.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Write("Warning: " + message); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogError(object message) { Write("Error: " + message); }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogException(Exception exception) { World.LogException(exception); }

        /// <summary>
        /// This draws nothing in this stub, while Unity draws the line in the Scene view for the
        /// given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// This draws nothing in this stub, while Unity draws the gizmo line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] Types;

        public RequireComponent(Type requiredComponent) { Types = new[] { requiredComponent }; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2) { Types = new[] { requiredComponent, requiredComponent2 }; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute() { }

        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }

        public int order { get; set; }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }

    public class Animator : Behaviour
    {
        [NonSerialized]
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public float speed { get; set; } = 1f;

        public void SetFloat(string name, float value) { floats[name] = value; }

        internal override string Describe()
        {
            return "animator " + string.Join(" ", floats.Select(f => f.Key + "=" + f.Value)) + string.Format(" speed={0:F2}", speed);
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;

        internal override string Describe()
        {
            return "canvas " + (enabled ? "shown" : "hidden") + " order " + sortingOrder;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;

        internal override string Describe()
        {
            return string.Format("alpha {0:F2}", alpha);
        }
    }

    public enum TextAnchor
    {
        MiddleLeft,
        MiddleCenter
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public float fixedHeight;
    }

    public class Material : Object
    {
    }

    /// <summary>
    /// Waits in scaled time.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
