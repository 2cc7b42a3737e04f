using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.Timer
{
	/// <summary>
	/// Drives a MultiTickTimer once per physics step and shows the elapsed game time in each unit.
	/// </summary>
	public class MultiTimerTest : MonoBehaviour
	{
		public Text SecondsText;
		public Text MinutesText;
		public Text HoursText;
		public Text DaysText;
		public Text WeeksText;
		public Text MonthsText;
		public Text YearsText;

		private MultiTickTimer multiTimer;
		private Timeline timeline;

		public void Awake()
		{
			// Create a new MultiTickTimer that calls our OnTick method
			multiTimer = new MultiTickTimer(1, OnTick);

			// Create a timeline from our MultiTickTimer.
			// The timeline defines how many game seconds pass by per real second.
			// A value of 60 game seconds per 1 real second means 1 real hour in the game is equivilent to 1 real minute in game.
			// 1 day in game = 24 minutes of real time.
			timeline = new Timeline(multiTimer, 60);
		}

		/// <summary>
		/// Rate is refreshed every step so that a higher timeScale shortens the real interval
		/// between ticks; a timeScale of zero would make Rate infinite.
		/// </summary>
		public void FixedUpdate()
		{
			// Update the Rate of the timer to reflect the current time scale.
			multiTimer.Rate = 1/Time.timeScale;
			multiTimer.Tick();
		}

		/// <summary>
		/// On Tick Call Back method.
		/// </summary>
		/// <param name="ticks"></param>
		public void OnTick(int ticks)
		{
			Debug.LogFormat("Tick {0}, Ticks Elapsed {1}", ticks, multiTimer.TicksElapsed);

			// Each label is rebuilt from TicksElapsed, so the display is always derived from the
			// total count rather than accumulated per call.
			SecondsText.text = string.Format("Sec:".PadRight(10) + "{0}", timeline.ToTotalSeconds());
			MinutesText.text = string.Format("Min:".PadRight(10) + "{0}", timeline.ToTotalMinutes());
			HoursText.text = string.Format("Hours:".PadRight(10) + "{0}", timeline.ToTotalHours());
			DaysText.text = string.Format("Days:".PadRight(10) + "{0}", timeline.ToTotalDays());
			WeeksText.text = string.Format("Weeks:".PadRight(10) + "{0}", timeline.ToTotalWeeks());
			MonthsText.text = string.Format("Months:".PadRight(10) + "{0}", timeline.ToTotalMonths());
			YearsText.text = string.Format("Years:".PadRight(10) + "{0}", timeline.ToTotalYears());
		}
	}
}
