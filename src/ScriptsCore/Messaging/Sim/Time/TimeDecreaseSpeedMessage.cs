/*
 * An empty Message type; DecreaseSpeed is a shared instance, and because the field is not readonly
 * it can be reassigned.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Time
{
    public class TimeDecreaseSpeedMessage : Message
    {
        /// <summary>
        /// The Decrease Speed
        /// </summary>
        public static TimeDecreaseSpeedMessage DecreaseSpeed = new TimeDecreaseSpeedMessage();

        public TimeDecreaseSpeedMessage()
        {
        }
    }
}
