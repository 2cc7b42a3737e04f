/*
 * Lengths of time units in minutes: a day is 24 hours, a week 7 days and a month 4 weeks.
 */
namespace Assets.ScriptsCore.Timer
{
	public static class TimeUnits
	{
		public static int Minute { get { return 1; } }
		public static int Hour { get { return 60; } }
		public static int Day { get { return 1440; } }
		public static int Week { get { return 10080; } }
		public static int Month { get { return 40320; } }
		public static int Year { get { return 120960; } }
	}
}
