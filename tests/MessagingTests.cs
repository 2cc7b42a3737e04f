/*
 * Tests MessageBus, which delivers each dispatched message to the listeners registered for that
 * message type, in the order they were added, until they are removed. It also tests the
 * confirmation builder, which dispatches the message it built. Each test removes every listener it
 * adds, so nothing stays on the static bus for later tests.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Messaging.UI;
using Xunit;

namespace Assets.Tests
{
	public class MessagingTests
	{
		public MessagingTests()
		{
			UnityEngine.Host.Reset();
		}

		[Fact]
		public void ListenersGetTheMessagesOfTheirTypeInOrderAndARemovedOneNoMore()
		{
			var received = new List<string>();
			MessageBus.MessageBusHandler<DebugLogMessage> first = m => received.Add("first " + m);
			MessageBus.MessageBusHandler<DebugLogMessage> second = m => received.Add("second " + m);
			// This handler listens for ResetGameMessage, so it never hears the DebugLogMessage
			// dispatches; that shows delivery is by message type.
			MessageBus.MessageBusHandler<ResetGameMessage> other = m => received.Add("other");
			MessageBus.AddListener(first);
			MessageBus.AddListener(second);
			MessageBus.AddListener(other);

			MessageBus.Dispatch(new DebugLogMessage("a"));
			MessageBus.RemoveListener(first);
			MessageBus.Dispatch(new DebugLogMessage("b"));
			MessageBus.RemoveListener(second);
			MessageBus.Dispatch(new DebugLogMessage("c"));
			MessageBus.RemoveListener(other);

			// "a" reaches both listeners in order, "b" reaches only the one still registered, and
			// "c" reaches none.
			Assert.Equal(new[] { "first a", "second a", "second b" }, received);
			// Dispatching a null message throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => MessageBus.Dispatch<DebugLogMessage>(null));
		}

		[Fact]
		public void TheConfirmationBuilderDispatchesTheMessageItBuilt()
		{
			ShowConfirmationMessage received = null;
			var confirmed = false;
			MessageBus.MessageBusHandler<ShowConfirmationMessage> handler = m => received = m;
			MessageBus.AddListener(handler);

			var builder = ShowConfirmationMessage.Build().TitleText("Quit?").BodyText("Progress is lost.")
			                                     .Confirm("Yes", () => confirmed = true).Cancel("No");
			builder.Dispatch();
			MessageBus.RemoveListener(handler);

			// The listener receives the same instance that Message() returns.
			Assert.Same(builder.Message(), received);
			Assert.Equal("Quit?", received.TitleText);
			Assert.Equal("No", received.CancelText);
			// Cancel given only a label leaves OnCancel null.
			Assert.Null(received.OnCancel);
			// OnConfirm is the lambda passed to Confirm, so calling it sets the flag.
			received.OnConfirm();
			Assert.True(confirmed);
		}
	}
}
