/*
 * Test component that ticks a one-second Timer on each physics step, with its Rate set from
 * timeScale, then logs each batch and calls OnTickAction if one is set.
 */
using System;
using UnityEngine;

namespace Assets.ScriptsCore.Timer
{
	public class TimerTest : MonoBehaviour
	{
		public Action OnTickAction;

		private Timer internalSecondsTimer;

		public void Awake()
		{
			internalSecondsTimer = new Timer(1, OnTick);
		}

		public void FixedUpdate()
		{
			internalSecondsTimer.Rate = 1/Time.timeScale;
			internalSecondsTimer.Tick();
		}

		public void OnTick(int ticks)
		{
			Debug.LogFormat("Tick {0}, Ticks Elapsed {1}", ticks, internalSecondsTimer.TicksElapsed);

			if (OnTickAction != null)
			{
				OnTickAction();
			}
		}
	}
}
