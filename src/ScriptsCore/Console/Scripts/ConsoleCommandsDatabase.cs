using System.Collections.Generic;

namespace Assets.ScriptsCore.Console.Scripts
{
    /// <summary>
    /// The in-game console's commands by name.
    /// </summary>
    public static class ConsoleCommandsDatabase
    {
        private static readonly Dictionary<string, ConsoleCommandCallback> Commands = new Dictionary<string, ConsoleCommandCallback>();

        /// <summary>
        /// A second registration of a name replaces the first.
        /// </summary>
        public static void RegisterCommand(string command, ConsoleCommandCallback callback, string description, string usage)
        {
            Commands[command] = callback;
        }

        /// <summary>
        /// The callback's answer, or a line saying that the command is unknown.
        /// </summary>
        public static string ExecuteCommand(string command, params string[] args)
        {
            ConsoleCommandCallback callback;
            if (!Commands.TryGetValue(command, out callback))
            {
                return string.Format("Unknown command: {0}", command);
            }

            return callback(args);
        }
    }
}
