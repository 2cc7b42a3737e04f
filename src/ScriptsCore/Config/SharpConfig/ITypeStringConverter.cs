/*
 * Declares a two-way converter between strings and values of its ConvertibleType, which takes a
 * Type hint when parsing.
 */
using System;

namespace Assets.ScriptsCore.Config.SharpConfig {

    public interface ITypeStringConverter {
        Type ConvertibleType { get; }

        string ConvertToString(object value);

        object ConvertFromString(string value, Type hint);
    }
}
