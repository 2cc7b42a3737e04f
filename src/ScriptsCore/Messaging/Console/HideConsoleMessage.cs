/*
 * An empty Message type; Hide is a shared instance, so dispatching needs no new allocation.
 */
namespace Assets.ScriptsCore.Messaging.Console
{
    public class HideConsoleMessage : Message
    {
        public static readonly HideConsoleMessage Hide = new HideConsoleMessage();

        public HideConsoleMessage()
        {
        }
    }
}
