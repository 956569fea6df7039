using System;
using System.Globalization;

/// <summary>
/// Dates as the game keeps them, and the time of day.
/// </summary>
public static class DateTimeUtil
{
	private const string DATE_FORMAT = "yyyy/MM/dd";

	/// <summary>
	/// The period of the current hour: 4-7 EarlyMorning, 7-11 Morning, 11-14 Noon, 14-17 Afternoon,
	/// 17-20 Evening, 20-24 Night, 0-4 Midnight.
	/// </summary>
	public static GameTime.TimeZone GetNowTimePeriodB()
	{
		int hour = DateTime.Now.Hour;
		if (hour < 4)
		{
			return GameTime.TimeZone.Midnight;
		}
		int[] starts = { 4, 7, 11, 14, 17, 20 };
		int period = 0;
		while (period + 1 < starts.Length && hour >= starts[period + 1])
		{
			period++;
		}
		return (GameTime.TimeZone)period;
	}

	/// <summary>Today as a date string.</summary>
	public static string GetDateDays()
	{
		return DateToString(DateTime.Now);
	}

	/// <summary>The day of that time as a date string.</summary>
	public static string DateToString(DateTime date)
	{
		return date.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
	}

	public static DateTime StringToDate(string date)
	{
		return DateTime.ParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture);
	}
}
