/*
 * Declares a command callback that takes variadic strings and returns a string, and a per-line
 * console log handler.
 */
namespace Assets.UnityConsole.Console.Scripts {

    public delegate string ConsoleCommandCallback(params string[] args);

    public delegate void OnConsoleLog(string line);
}
