/*
 * An empty Message type; Message is its shared, read-only instance for dispatching.
 */
namespace Assets.ScriptsCore.Messaging.UI
{
    public class ToggleSettingsDetailsPanelMessage : Message
    {
        public static readonly ToggleSettingsDetailsPanelMessage Message = new ToggleSettingsDetailsPanelMessage();

        public ToggleSettingsDetailsPanelMessage()
        {
        }
    }
}
