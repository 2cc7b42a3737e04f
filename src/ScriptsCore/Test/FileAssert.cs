/*
 * Debug-only check that a file path exists, logging a Unity error otherwise.
 */
using System.Diagnostics;
using System.IO;
using Debug = UnityEngine.Debug;

namespace Assets.ScriptsCore.Test
{
    public static class FileAssert
    {
        [Conditional("DEBUG")]
        public static void Exists(string filename, object context = null)
        {
            if (File.Exists(filename))
            {
                return;
            }
            // The context is only formatted into the message text; it is not given to the log as a
            // Unity context object.
            Error(string.Format("ASSERT FAILED: File with name '{0}' does not exist. {1}", filename, context));
        }

        private static void Error(string msg)
        {
            Debug.LogError(msg);
        }
    }
}
