using System;

namespace Assets.ScriptsCore.UnityInspector
{
    /// <summary>
    /// Shows the field in the inspector without letting it be edited; data only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ReadOnlyAttribute : Attribute
    {
    }
}
