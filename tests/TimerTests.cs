/*
 * Xunit tests for Timer and MultiTickTimer tick release, Timeline time conversion and
 * NarrativeConversationController line reading. Each Tick call in these tests sees the same
 * tenth-of-a-second frame set up in the constructor.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.Story;
using Assets.ScriptsCore.Timer;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
	public class TimerTests : IDisposable
	{
		private readonly List<int> ticks = new List<int>();

		/// <summary>
		/// Frames of a tenth of a second: timeScale 6 at 60 frames a second.
		/// </summary>
		public TimerTests()
		{
			Host.Reset();
			Time.timeScale = 6;
			Host.Frame();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		private static void Tick(Assets.ScriptsCore.Timer.Timer timer, int times)
		{
			for (var i = 0; i < times; i++)
			{
				timer.Tick();
			}
		}

		[Fact]
		public void LimitedTimersReleaseTheirTicksAndNoMoreThenStop()
		{
			// With a 0.03 interval and a limit of 4, the first tick of 0.1 s releases 3, the
			// second only the 1 left, and the third nothing, as the timer has stopped.
			var timer = new Assets.ScriptsCore.Timer.Timer(0.03f, 4, ticks.Add);
			Tick(timer, 3);
			Assert.Equal(new[] { 3, 1 }, ticks);
			Assert.False(timer.IsActive);

			ticks.Clear();
			// With a 0.25 interval, the ticks reach 0.1, 0.2 and 0.3 seconds, and only the third
			// releases 1.
			var multi = new MultiTickTimer(0.25f, 3, ticks.Add);
			Tick(multi, 3);
			Assert.Equal(new[] { 1 }, ticks);

			multi.IsActive = false;
			// Ten ticks while inactive release nothing; the one tick after reactivation releases
			// 2, the rest of the limit of 3, and the timer stops.
			Tick(multi, 10);
			multi.IsActive = true;
			Tick(multi, 1);
			Assert.Equal(new[] { 1, 2 }, ticks);
			Assert.False(multi.IsActive);
			// Forcing a tick on a stopped timer still calls back, with 0.
			multi.ForceTick();
			Assert.Equal(new[] { 1, 2, 0 }, ticks);
		}

		[Fact]
		public void ATimelineConvertsTicksIntoGameTime()
		{
			var timer = new Assets.ScriptsCore.Timer.Timer(1f, t => { });
			var timeline = new Timeline(timer, 60);

			timer.TicksElapsed = TimeUnits.Year + TimeUnits.Month + TimeUnits.Day + 90;

			// The 60 makes each tick sixty game seconds, so total minutes equal the tick count
			// 162810. Hours, days and weeks are truncated quotients: 162810 / 60 = 2713, 2713 / 24
			// = 113, 113 / 7 = 16.
			Assert.Equal(162810 * 60, timeline.ToTotalSeconds());
			Assert.Equal(162810, timeline.ToTotalMinutes());
			Assert.Equal(2713, timeline.ToTotalHours());
			Assert.Equal(113, timeline.ToTotalDays());
			Assert.Equal(16, timeline.ToTotalWeeks());
			Assert.Equal(4, timeline.ToTotalMonths());
			Assert.Equal(0, timeline.ToTotalYears());
			Assert.Equal("1 real second to 1 game minutes", timeline.TimeRatioInMinutes);
		}

		[Fact]
		public void TheConversationControllerReadsLinesInOrderAndTracksSpeakers()
		{
			// With no conversation the controller counts as read, and ReadLine returns a line with
			// empty text rather than failing.
			var controller = new NarrativeConversationController();
			Assert.False(controller.HasConversation());
			Assert.True(controller.IsRead());
			Assert.Equal("", controller.ReadLine().GetText());

			controller.SetConversation(new NarrativeConversation
			{
				Lines = new[]
				{
					new NarrativeLine { Speaker = "Foo", Text = "one" },
					new NarrativeLine { Speaker = "Foo", Text = "two" },
					new NarrativeLine { Speaker = "Bar", Text = "three" }
				}
			});

			var first = controller.ReadLine();
			Assert.True(controller.IsFirstSpeaker(first));
			Assert.False(controller.HasSpeakerChanged(first));
			var second = controller.ReadLine();
			Assert.Equal("two", second.GetText());
			Assert.False(controller.IsFirstSpeaker(second));
			Assert.False(controller.HasSpeakerChanged(second));
			Assert.False(controller.IsRead());
			// The third line's speaker differs from the second's, and reading it finishes the
			// conversation.
			Assert.True(controller.HasSpeakerChanged(controller.ReadLine()));
			Assert.True(controller.IsRead());

			// An empty line array counts as no conversation.
			controller.SetConversation(new NarrativeConversation { Lines = new NarrativeLine[0] });
			Assert.False(controller.HasConversation());
			Assert.True(controller.IsRead());
		}
	}
}
