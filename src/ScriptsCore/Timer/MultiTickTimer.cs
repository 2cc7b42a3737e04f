using System;
using UnityEngine;

namespace Assets.ScriptsCore.Timer
{
	/// <summary>
	/// MultiTickTimer allows multiple ticks to be sent per frame to "catch-up" gameplay logic that may have been delayed based
	/// on the framerate of the game.
	/// </summary>
	public class MultiTickTimer : Timer
	{
		public MultiTickTimer(float rate, Action<int> callback) : base(rate, callback)
		{
		}

		public MultiTickTimer(float rate, int ticks, Action<int> callback) : base(rate, ticks, callback)
		{
		}

		public override void Tick()
		{
			Last += Time.deltaTime;

			// Time still accrues while inactive, so reactivating can release a burst of ticks at
			// once.
			if (!IsActive || Last < Rate)
			{
				return;
			}

			// Whole ticks owed since the last release; e.g. Last 2.5 with Rate 1 gives 2 ticks and
			// leaves 0.5 carried over.
			var ticks = (int) Mathf.Floor(Last/Rate);
			ticks = (Ticks > 0) ? Math.Min(ticks, Ticks - TicksElapsed) : ticks;

			Last = Last - ticks*Rate;
			TicksElapsed += ticks;

			CallBack.Invoke(ticks);

			// A Ticks of zero or less means the timer runs without limit; otherwise it stops once
			// all of its Ticks are released.
			if (Ticks <= 0 || Ticks != TicksElapsed)
			{
				return;
			}

			IsActive = false;
		}

		/// <summary>
		/// Tell the timer to force sending a Tick to its CallBack.
		/// </summary>
		/// <remarks>No checking of activity is done!</remarks>
		public void ForceTick()
		{
			CallBack.Invoke(0);
		}
	}
}
