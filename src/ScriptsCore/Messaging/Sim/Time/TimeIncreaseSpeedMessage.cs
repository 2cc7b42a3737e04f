/*
 * An empty Message type with a shared IncreaseSpeed instance, held in a static field that is not
 * readonly.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Time
{
    public class TimeIncreaseSpeedMessage : Message
    {
        /// <summary>
        /// The Increase Speed
        /// </summary>
        public static TimeIncreaseSpeedMessage IncreaseSpeed = new TimeIncreaseSpeedMessage();

        public TimeIncreaseSpeedMessage()
        {
        }
    }
}
