/*
 * Holds a conversation's lines and returns that same array through the interface.
 */
namespace Assets.ScriptsCore.Story
{
    public class NarrativeConversation : INarrativeConversation
    {
        public NarrativeLine[] Lines;

        public INarrativeLine[] GetLines()
        {
            return this.Lines;
        }
    }
}
