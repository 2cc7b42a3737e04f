/*
 * A message with an optional completion Action; the shared static Message instance has no
 * callback, so passing a callback needs a new instance.
 */
namespace Assets.ScriptsCore.Messaging.UI
{
    using System;

    public class HideToolPanelMessage : Message
    {
        /// <summary>
        /// The Message
        /// </summary>
        public static readonly HideToolPanelMessage Message = new HideToolPanelMessage();

        public Action OnCompleteCallback;

        public HideToolPanelMessage(Action onCompleteCallback = null)
        {
            this.OnCompleteCallback = onCompleteCallback;
        }
    }
}
