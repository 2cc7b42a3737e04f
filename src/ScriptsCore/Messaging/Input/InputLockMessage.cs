/*
 * An empty Message type; InputLock is a single shared instance for dispatching.
 */
namespace Assets.ScriptsCore.Messaging.Input
{
    public class InputLockMessage : Message
    {
        public static readonly InputLockMessage InputLock = new InputLockMessage();

        public InputLockMessage()
        {
        }
    }
}
