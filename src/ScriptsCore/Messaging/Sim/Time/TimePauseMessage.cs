/*
 * An empty Message type; Pause is a shared instance held in a writable static field.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Time
{
    public class TimePauseMessage : Message
    {
        /// <summary>
        /// The Pause
        /// </summary>
        public static TimePauseMessage Pause = new TimePauseMessage();

        public TimePauseMessage()
        {
        }
    }
}
