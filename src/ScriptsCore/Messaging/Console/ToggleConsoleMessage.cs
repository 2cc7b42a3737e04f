/*
 * An empty Message type that carries no data; the static Toggle instance can be reused when
 * dispatching.
 */
namespace Assets.ScriptsCore.Messaging.Console
{
    public class ToggleConsoleMessage : Message
    {
        public static readonly ToggleConsoleMessage Toggle = new ToggleConsoleMessage();

        public ToggleConsoleMessage()
        {
        }
    }
}
