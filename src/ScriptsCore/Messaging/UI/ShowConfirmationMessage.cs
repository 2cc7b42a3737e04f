/*
 * Describes a confirmation prompt: title and body text plus cancel, confirm and action labels,
 * each with its own optional Action. Build returns a Builder that fills in one message through
 * chained calls. The Builder's Dispatch sends that same instance on the MessageBus, and its
 * Message method returns it. Any part left unset stays null.
 */
namespace Assets.ScriptsCore.Messaging.UI
{
    using System;

    public class ShowConfirmationMessage : Message
    {
        public class Builder
        {
            private readonly ShowConfirmationMessage message = new ShowConfirmationMessage();

            public Builder TitleText(string text)
            {
                this.message.TitleText = text;
                return this;
            }

            public Builder BodyText(string text)
            {
                this.message.BodyText = text;
                return this;
            }

            public Builder Cancel(string text, Action onCancel = null)
            {
                this.message.CancelText = text;
                this.message.OnCancel = onCancel;
                return this;
            }

            /// <summary>
            /// Unlike Cancel, the callback here has no default value, but null is still accepted.
            /// </summary>
            public Builder Confirm(string text, Action onConfirm)
            {
                this.message.ConfirmText = text;
                this.message.OnConfirm = onConfirm;
                return this;
            }

            public Builder Action(string text, Action onAction)
            {
                this.message.ActionText = text;
                this.message.OnAction = onAction;
                return this;
            }

            /// <summary>
            /// Dispatching twice sends the same object twice, and builder calls made after a
            /// dispatch change that already-sent object.
            /// </summary>
            public void Dispatch()
            {
                MessageBus.Dispatch(this.message);
            }

            public ShowConfirmationMessage Message()
            {
                return this.message;
            }
        }

        public String TitleText;

        public String BodyText;

        public String CancelText;

        public String ConfirmText;

        public String ActionText;

        public Action OnCancel;

        public Action OnConfirm;

        public Action OnAction;

        public static Builder Build()
        {
            return new Builder();
        }
    }
}
