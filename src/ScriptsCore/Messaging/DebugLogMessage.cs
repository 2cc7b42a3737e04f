/*
 * A message that carries one log string, which ToString returns unchanged, so a null message gives
 * a null string.
 */
namespace Assets.ScriptsCore.Messaging
{
    public class DebugLogMessage : Message
    {
        public string LogString;

        public DebugLogMessage(string message)
        {
            this.LogString = message;
        }

        public override string ToString()
        {
            return this.LogString;
        }
    }
}
