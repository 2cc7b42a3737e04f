/*
 * Adds up frame time and, once Rate seconds have built up, passes the callback the number of whole
 * periods that elapsed, carrying the remainder into the next call. A positive Ticks caps the total
 * and deactivates the timer when it is reached; a Ticks of zero never stops.
 */
using System;
using UnityEngine;

namespace Assets.ScriptsCore.Timer
{
	public class Timer
	{
		public bool IsActive;
		public float Rate;
		public int Ticks;
		public int TicksElapsed;
		public float Last;
		public Action<int> CallBack;

		public Timer(float rate, Action<int> callback)
		{
			Rate = (rate >= 0) ? rate : 0;
			CallBack = callback;
			Last = 0;
			TicksElapsed = 0;
			IsActive = true;
		}

		public Timer(float rate, int ticks, Action<int> callback) : this(rate, callback)
		{
			Ticks = (ticks >= 0) ? ticks : 0;
		}

		public virtual void Tick()
		{
			Last += Time.deltaTime;

			if (!IsActive || Last < Rate)
			{
				return;
			}

			// Rate 1 and Last 2.5 give 2 ticks and leave Last at 0.5.
			var ticks = (int) Mathf.Floor(Last/Rate);
			// A limited timer releases no more than the ticks it has left.
			ticks = (Ticks > 0) ? Math.Min(ticks, Ticks - TicksElapsed) : ticks;

			Last = Last - ticks*Rate;
			TicksElapsed += ticks;

			CallBack.Invoke(ticks);

			if (Ticks <= 0 || Ticks != TicksElapsed)
			{
				return;
			}

			IsActive = false;
		}
	}
}
