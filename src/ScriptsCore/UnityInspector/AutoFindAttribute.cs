using System;

namespace Assets.ScriptsCore.UnityInspector
{
    /// <summary>
    /// Tells the editor to fill the field with the component of Type on this object, or in its
    /// children; data only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AutoFindAttribute : Attribute
    {
        public Type Type;
        public bool InChildren;

        public AutoFindAttribute(Type type, bool inChildren)
        {
            Type = type;
            InChildren = inChildren;
        }
    }
}
