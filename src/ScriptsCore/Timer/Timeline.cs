using UnityEngine;

namespace Assets.ScriptsCore.Timer
{
	/// <summary>
	/// Converts a timer's tick count into game time, with each tick worth GameSeconds game seconds.
	/// </summary>
	public class Timeline
	{
		private readonly Timer internalTimer;

		public Timeline(Timer timer, int gameSeconds)
		{
			RealSeconds = 1;
			GameSeconds = gameSeconds;
			internalTimer = timer;
		}

		public int RealSeconds { get; private set; }

		public int GameSeconds { get; private set; }

		public string TimeRatioInSeconds
		{
			get { return string.Format("{0} real second to {1} game seconds", RealSeconds, GameSeconds); }
		}

		public string TimeRatioInMinutes
		{
			get
			{
				// Integer division, so for example 90 game seconds reports 1 game minute.
				return string.Format("{0} real second to {1} game minutes", RealSeconds,
				                     GameSeconds/TimeUtil.SecondsInMinute);
			}
		}

		/// <summary>
		/// Return total seconds elapsed in the game.
		/// </summary>
		/// <returns>Total seconds elapsed.</returns>
		public int ToTotalSeconds()
		{
			// TicksElapsed times GameSeconds is int arithmetic and overflows past int.MaxValue; at
			// 60 game seconds per tick that happens after about 35.8 million ticks.
			return internalTimer.TicksElapsed*GameSeconds;
		}

		/// <summary>
		/// Returns total minute elapsed in game, floored value.
		/// </summary>
		/// <returns>Total minutes elapsed.</returns>
		public int ToTotalMinutes()
		{
			// The product is cast to float before dividing, so very large totals lose precision
			// before the floor is taken.
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInMinute);
		}

		/// <summary>
		/// Returns total hours elapsed in game, floored value.
		/// </summary>
		/// <returns>Total hours elapsed.</returns>
		public int ToTotalHours()
		{
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInHour);
		}

		/// <summary>
		/// Returns total days elapsed in game, floored value.
		/// </summary>
		/// <returns>Total days elapsed.</returns>
		public int ToTotalDays()
		{
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInDay);
		}

		/// <summary>
		/// Returns total weeks elapsed in game, floored value.
		/// </summary>
		/// <returns>Total weeks elapsed.</returns>
		public int ToTotalWeeks()
		{
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInWeek);
		}

		/// <summary>
		/// Returns total months elapsed in game, floored value.
		/// </summary>
		/// <returns>Total months elapsed.</returns>
		public int ToTotalMonths()
		{
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInMonth);
		}

		/// <summary>
		/// Returns total years elapsed in game, floored value.
		/// </summary>
		/// <returns>Total years elapsed.</returns>
		public int ToTotalYears()
		{
			return (int) Mathf.Floor((float) (internalTimer.TicksElapsed*GameSeconds)/TimeUtil.SecondsInYear);
		}

		private static class TimeUtil
		{
			public static int SecondsInMinute { get { return 60; } }
			public static int SecondsInHour { get { return 3600; } }
			public static int SecondsInDay { get { return 86400; } }
			/// <summary>
			/// A month is 28 days (2419200 = 4 × 604800), and a year is 12 such months (29030400).
			/// </summary>
			public static int SecondsInWeek { get { return 604800; } }
			public static int SecondsInMonth { get { return 2419200; } }
			public static int SecondsInYear { get { return 29030400; } }
		}
	}
}
