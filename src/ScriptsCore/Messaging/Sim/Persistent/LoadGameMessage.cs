/*
 * An empty Message type; the static Load field holds a shared, read-only instance.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Persistent
{
    public class LoadGameMessage : Message
    {
        public static readonly LoadGameMessage Load = new LoadGameMessage();

        public LoadGameMessage()
        {
        }
    }
}
