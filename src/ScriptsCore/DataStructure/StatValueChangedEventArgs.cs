/*
 * An EventArgs subclass that adds no data of its own.
 */
using System;

namespace Assets.ScriptsCore.DataStructure
{
    public class StatValueChangedEventArgs : EventArgs
    {
    }
}
