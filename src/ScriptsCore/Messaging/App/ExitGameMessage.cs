/*
 * A message that asks to exit and carries an ExitGameType; MainMenu and App are shared preset
 * instances.
 */
namespace Assets.ScriptsCore.Messaging.App
{
    public class ExitGameMessage : Message
    {
        public static readonly ExitGameMessage MainMenu = new ExitGameMessage { ExitGameType = ExitGameType.MainMenu };

        public static readonly ExitGameMessage App = new ExitGameMessage { ExitGameType = ExitGameType.App };

        public ExitGameMessage()
        {
        }

        public ExitGameType ExitGameType;
    }
}
