/*
 * An empty Message type whose single static instance, Message, can be reused.
 */
namespace Assets.ScriptsCore.Messaging.UI
{
    public class ToggleSystemMenuMessage : Message
    {
        public static readonly ToggleSystemMenuMessage Message = new ToggleSystemMenuMessage();

        public ToggleSystemMenuMessage()
        {
        }
    }
}
