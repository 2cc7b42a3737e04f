/*
 * An empty Message type whose type alone is the signal to its listeners.
 */
namespace Assets.ScriptsCore.Messaging.App
{
    public class LoadingCompleteMessage : Message
    {
        public LoadingCompleteMessage()
        {
        }
    }
}
