/*
 * One line of dialogue, a speaker name and its text, exposed through the INarrativeLine getters.
 */
namespace Assets.ScriptsCore.Story
{
    public class NarrativeLine : INarrativeLine
    {
        public string Speaker;
        public string Text;

        public string GetSpeaker()
        {
            return this.Speaker;
        }

        public string GetText()
        {
            return this.Text;
        }
    }
}
