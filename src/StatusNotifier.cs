using System;

namespace Lanneria
{
	/// <summary>
	/// The writer of the day files Responses\&lt;model&gt;_yyyy_MM_dd.res. Program keeps three of them,
	/// TodayArchive, YesterdayArchive and TomorrowArchive, each named for its day by
	/// BuildResponseFileName. Every poll result is queued on TodayArchive as one row,
	/// "uniqueId TAB minute TAB value TAB flag", and the queue goes to the file below the five
	/// header lines once a minute, where PingGraph and ServiceTable read it back.
	/// </summary>
	public class StatusNotifier : ResponseDirectory
	{
		public StatusNotifier()
		{
		}

		/// <summary>
		/// Queues the outcome of the service's last poll. NetworkService.Connect calls this at every
		/// minute tick before the next poll starts, so the outcome belongs to the previous minute of
		/// the day. The value is the ResponseTime (milliseconds, an SNMP value, -1 for a timeout,
		/// -2 for a skipped poll); the flag is 1 while the service is Down or in Error, else 0.
		/// </summary>
		public static void Report(NetworkService service)
		{
			string flag = "0";
			if (service.GetStatus() != StatusIndicator.Up)
				flag = "1";
			string row = service.UniqueId.ToString() + Constants.Tab +
				MonitorClock.GetPreviousMinute().ToString() + Constants.Tab +
				service.ResponseTime.ToString() + Constants.Tab + flag;
			Program.TodayArchive.lines.Add(row);
		}

		/// <summary>
		/// Runs at each minute tick, before the day may roll over, so the rows of the minute that
		/// has passed are written to the file of the day they belong to.
		/// </summary>
		public static void MinuteElapsed()
		{
			Program.TodayArchive.FlushLines();
		}

		/// <summary>
		/// Writes the rows queued so far, so a reader of today's file also sees the current minute.
		/// </summary>
		public static void Update()
		{
			Program.TodayArchive.FlushLines();
		}

		/// <summary>
		/// Writes the last queued rows when the program closes.
		/// </summary>
		public static void Stop()
		{
			Program.TodayArchive.FlushLines();
		}

		/// <summary>
		/// Runs when the model is cleared, while the file name is still the old model's: the queued
		/// rows go to that file, so none of them ends up in the next model's file under a unique id
		/// that may mean another service there.
		/// </summary>
		public static void Reset()
		{
			Program.TodayArchive.FlushLines();
		}
	}
}
