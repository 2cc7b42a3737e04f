/*
 * Declares conversations as arrays of lines, each with a speaker and text. A controller holds one
 * conversation, reads its lines in turn, and reports speaker changes and whether all lines are
 * read.
 */
namespace Assets.ScriptsCore.Story {

    public interface INarrativeConversation {
        INarrativeLine[] GetLines();
    }

    public interface INarrativeConversationController {
        bool HasConversation();

        bool IsFirstSpeaker(INarrativeLine line);

        bool HasSpeakerChanged(INarrativeLine line);

        bool IsRead();

        void SetConversation(INarrativeConversation conversation);

        INarrativeLine ReadLine();
    }

    public interface INarrativeLine {
        string GetSpeaker();

        string GetText();
    }
}
