/*
 * Tests how DesktopInputService turns mouse and scroll input into touch events, and how Refugee
 * walks with the arrow keys. Service creates the component and points every callback into events,
 * which collapses repeated names, and touches, which keeps every event object. Host is reset
 * before and after each test, and these tests do not check the log for errors.
 */
using System;
using System.Collections.Generic;
using Assets.ScriptsCore.PlayerInput;
using Assets.ScriptsCore.PlayerInput.Desktop;
using UnityEngine;
using Xunit;

namespace Assets.Tests
{
	public class InputTests : IDisposable
	{
		private readonly List<string> events = new List<string>();
		private readonly List<ITouchEvent> touches = new List<ITouchEvent>();

		public InputTests()
		{
			Host.Reset();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		private DesktopInputService Service()
		{
			var service = new GameObject("Input").AddComponent<DesktopInputService>();
			// The service is enabled and its handlers set before one frame runs, so it has started
			// before the first press.
			service.ServiceIsEnabled = true;
			service.OnSingleTouch = e => Record("single", e);
			service.OnDoubleTouch = e => Record("double", e);
			service.OnTouchAndHold = e => Record("hold", e);
			service.OnTouchEnded = e => Record("ended", e);
			service.OnTouchMoved = e => Record("moved", e);
			service.OnTouchSwipe = amount => events.Add("swipe " + amount);
			Host.Frame();
			return service;
		}

		private void Record(string name, ITouchEvent touch)
		{
			// A name is added unless it is already the last entry, so a callback firing every
			// frame, such as hold, appears once, while touches still gets every call.
			if (!events.Contains(name) || events[events.Count - 1] != name)
			{
				events.Add(name);
			}

			touches.Add(touch);
		}

		private static void Tap()
		{
			Host.Key(KeyCode.Mouse0, true);
			Host.Frame();
			Host.Key(KeyCode.Mouse0, false);
			Host.Frame();
		}

		[Fact]
		public void ATapIsASingleTouchAndASecondTapSoonAfterIsADoubleTouch()
		{
			Service();
			Host.MoveMouse(100, 100);

			Tap();
			// A one-frame tap reports single and then ended, and OriginalPosition is the mouse
			// pixel with z set to 0.
			Assert.Equal(new[] { "single", "ended" }, events);
			Assert.Equal(new Vector3(100, 100, 0), touches[0].OriginalPosition);

			Host.Frames(10);
			Tap();
			Assert.Equal("double", events[2]);

			Host.Frames(90);
			events.Clear();
			Tap();
			Assert.Equal(new[] { "single", "ended" }, events);

			// The second press of a double click is held and timed on its own.
			Host.Frames(90);
			events.Clear();
			Host.Key(KeyCode.Mouse0, true);
			Host.Frames(18);
			Host.Key(KeyCode.Mouse0, false);
			Host.Frames(2);
			Host.Key(KeyCode.Mouse0, true);
			Host.Frames(50);
			// Neither the 18-frame first press nor the 50-frame second press lasts long enough for
			// a hold, which takes about 70 frames in the next test.
			Assert.Equal(new[] { "single", "ended", "double" }, events);
		}

		[Fact]
		public void HoldingIsATouchAndHoldMovingReportsMovesAndScrollingSwipes()
		{
			Service();
			Host.MoveMouse(100, 100);
			Host.Key(KeyCode.Mouse0, true);
			Host.Frames(70);
			// Holding for 70 frames reports only hold, never single.
			Assert.Equal(new[] { "hold" }, events);

			Host.MoveMouse(130, 140);
			Host.Frame();
			Assert.Equal(new[] { "hold", "moved" }, events);
			var moved = touches[touches.Count - 1];
			Assert.Equal(new Vector3(30, 40, 0), moved.DeltaPosition);
			Assert.Equal(new Vector3(100, 100, 0), moved.LastPosition);
			// The move of (30, 40) from (100, 100) has length sqrt(30² + 40²) = 50, checked to
			// three decimals.
			Assert.Equal(50, moved.TotalDistanceTraveled, 3);
			var touch = new Touch { position = new Vector2(50, 60), deltaPosition = new Vector2(5, -2) };
			// LastPosition is position minus deltaPosition: (50 - 5, 60 - (-2)) = (45, 62).
			Assert.Equal(new Vector3(45, 62, 0), new TouchEvent(touch, new TouchTelemetry()).LastPosition);

			Host.Key(KeyCode.Mouse0, false);
			Host.Frame();
			Assert.Equal("ended", events[events.Count - 1]);
			// The touch was held for more than 70 frames, which is over one second at 60 frames
			// per second.
			Assert.True(touches[touches.Count - 1].TotalTimeHeld > 1);

			Host.Scroll(1);
			Host.Frame();
			// One scroll unit is reported as a swipe of 10.
			Assert.Equal("swipe 10", events[events.Count - 1]);
		}

		[Fact]
		public void HoldingRightArrowWalksARefugeeRightAndReleasingStopsIt()
		{
			// The next frame then starts with a physics step.
			Host.Frame();
			var gameObject = new GameObject("Refugee");
			gameObject.transform.position = new Vector3(-4, 1, 0);
			var refugee = gameObject.AddComponent<Refugee>();
			Host.Frame();
			// Without input, the refugee stays where it was placed.
			Assert.Equal(new Vector3(-4, 1, 0), refugee.transform.position);

			Host.Key(KeyCode.RightArrow, true);
			Host.Frames(60);
			var walked = refugee.transform.position.x + 4;
			// Sixty frames of RightArrow move it about one unit.
			Assert.InRange(walked, 0.5f, 1.5f);

			Host.Key(KeyCode.RightArrow, false);
			Host.Frames(2);
			var stopped = refugee.transform.position.x;
			Host.Frames(60);
			// Two frames after release it has stopped; the next 60 frames leave x unchanged to
			// four decimals.
			Assert.Equal(stopped, refugee.transform.position.x, 4);
		}
	}
}
