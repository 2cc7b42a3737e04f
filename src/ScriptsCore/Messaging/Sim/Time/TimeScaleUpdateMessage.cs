/*
 * A message that carries two time values fixed at construction; the private setters keep receivers
 * from changing them.
 */
namespace Assets.ScriptsCore.Messaging.Sim.Time
{
    public class TimeScaleUpdateMessage : Message
    {
        public TimeScaleUpdateMessage(float rateOfTime, float normalizedTimeScale)
        {
            this.NormalizedTimeScale = normalizedTimeScale;
            this.RateOfTime = rateOfTime;
        }

        public float NormalizedTimeScale { get; private set; }

        public float RateOfTime { get; private set; }
    }
}
