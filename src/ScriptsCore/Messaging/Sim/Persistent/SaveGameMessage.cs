/*
 * An empty Message type, dispatched through its shared, read-only Save instance.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Persistent
{
    public class SaveGameMessage : Message
    {
        public static readonly SaveGameMessage Save = new SaveGameMessage();

        public SaveGameMessage()
        {
        }
    }
}
