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
		public void ATimerReleasesTicksByElapsedTimeAndStopsAtItsLimit()
		{
			var timer = new Assets.ScriptsCore.Timer.Timer(0.25f, ticks.Add);
			Tick(timer, 2);
			Assert.Empty(ticks);
			Tick(timer, 3);
			Assert.Equal(new[] { 1, 1 }, ticks);

			ticks.Clear();
			var limited = new Assets.ScriptsCore.Timer.Timer(0.03f, 6, ticks.Add);
			Tick(limited, 3);
			Assert.Equal(new[] { 3, 3 }, ticks);
			Assert.False(limited.IsActive);
			Assert.Equal(6, limited.TicksElapsed);
		}

		[Fact]
		public void AMultiTickTimerCatchesUpTimeThatPassedWhileInactive()
		{
			var timer = new MultiTickTimer(1f, ticks.Add);
			Tick(timer, 10);
			Assert.Equal(new[] { 1 }, ticks);

			timer.IsActive = false;
			Tick(timer, 20);
			timer.IsActive = true;
			Tick(timer, 1);
			Assert.Equal(new[] { 1, 2 }, ticks);
			timer.ForceTick();
			Assert.Equal(new[] { 1, 2, 0 }, ticks);
		}

		[Fact]
		public void ATimelineConvertsTicksIntoGameTime()
		{
			var timer = new Assets.ScriptsCore.Timer.Timer(1f, t => { });
			var timeline = new Timeline(timer, 60);

			timer.TicksElapsed = TimeUnits.Year + TimeUnits.Month + TimeUnits.Day + 90;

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
			Assert.True(controller.HasSpeakerChanged(controller.ReadLine()));
			Assert.True(controller.IsRead());

			controller.SetConversation(new NarrativeConversation { Lines = new NarrativeLine[0] });
			Assert.False(controller.HasConversation());
			Assert.True(controller.IsRead());
		}
	}
}
