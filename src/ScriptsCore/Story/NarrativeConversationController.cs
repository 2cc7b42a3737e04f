namespace Assets.ScriptsCore.Story
{
    /// <summary>
    /// Manages the playback of the current conversation
    /// </summary>
    public class NarrativeConversationController : INarrativeConversationController
    {
        private INarrativeConversation conversation = null;

        private int _ReadIndex = 0;

        /// <summary>
        /// False for a null conversation, a null line array or an empty one.
        /// </summary>
        public bool HasConversation()
        {
            return conversation != null && conversation.GetLines() != null && conversation.GetLines().Length > 0;
        }

        /// <summary>
        /// True when every line has been read, and also when there is nothing to read.
        /// </summary>
        public bool IsRead()
        {
            var hasConversation =  this.HasConversation();
            return (hasConversation && _ReadIndex >= conversation.GetLines().Length) || !hasConversation;
        }

        /// <summary>
        /// Call only while IsRead() is false. The index is not bounds-checked, so reading past the
        /// last line throws IndexOutOfRangeException. With no conversation, a blank line is
        /// returned instead.
        /// </summary>
        public INarrativeLine ReadLine()
        {
            if (!this.HasConversation())
                return new NullConversationLine();
            return this.conversation.GetLines()[_ReadIndex++];
        }

        /// <summary>
        /// Null is accepted and leaves nothing to read.
        /// </summary>
        public void SetConversation(INarrativeConversation theConversation)
        {
            this.conversation = theConversation;

            // resets the read count to the first line
            _ReadIndex = 0;
        }

        /// <summary>
        /// Needs a conversation to be set. Matching is by reference, so an equal copy of the first
        /// line does not count.
        /// </summary>
        public bool IsFirstSpeaker(INarrativeLine line)
        {
            var lines = conversation.GetLines();
            
            return lines != null && lines.Length > 0 && lines[0] == line;
        }

        /// <summary>
        /// Compares the speaker with the line before the first reference match. Returns false for
        /// the first line and for a line not in the conversation.
        /// </summary>
        public bool HasSpeakerChanged(INarrativeLine line)
        {
            var lines = conversation.GetLines();
            for (var x = 0; x < lines.Length; x++)
            {
                // check to see we aren't in the first index, if so, ignore it. x - 1 would go out of bounds if checked
                if (x == 0 && lines[0] == line)
                    return false;

                // we found the target index, so we check to see if the speaker has changed from before
                if (lines[x] == line)
                    return lines[x - 1].GetSpeaker() != line.GetSpeaker();
            }

            return false;
        }

        /// <summary>
        /// Stands in for null, with an empty speaker and empty text.
        /// </summary>
        class NullConversationLine : NarrativeLine
        {
            public NullConversationLine()
            {
                this.Speaker = string.Empty;
                this.Text = string.Empty;
            }
        }
    }
}
