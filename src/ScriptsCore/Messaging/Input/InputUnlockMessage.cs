/*
 * An empty Message type with one shared, read-only instance, InputUnlock.
 */
namespace Assets.ScriptsCore.Messaging.Input
{
    public class InputUnlockMessage : Message
    {
        public static readonly InputUnlockMessage InputUnlock = new InputUnlockMessage();

        public InputUnlockMessage()
        {
        }
    }
}
