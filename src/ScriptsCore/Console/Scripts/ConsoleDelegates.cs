/*
 * Declares a command callback that takes variadic strings and returns a string, and a per-line log
 * handler.
 */
namespace Assets.ScriptsCore.Console.Scripts {

    public delegate string ConsoleCommandCallback(params string[] args);

    public delegate void OnConsoleLog(string line);
}
