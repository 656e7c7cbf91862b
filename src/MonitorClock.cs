/*
 * Drives a once-a-minute monitoring cycle. MonitorClock keeps a running minute count seeded from
 * the time of day, and rolls the daily response archives over when the count reaches the first
 * minute of a day. MonitorTimers owns a one-minute timer that advances that count, and a 100 ms
 * poll timer that connects the NetworkService instances in turn, spreading the connects across the
 * minute. StartMonitoring must run first: it replaces both timers and runs one minute tick at
 * once.
 */
using System;
using System.Windows.Forms;
namespace Lanneria
{
    public class MonitorClock
    {
        public static int minuteCounter;
        private static DateTime currentDay;

        public static DateTime StartTime = new DateTime();

        public static void StartMonitoring()
        {
            StartTime = DateTime.Now;
            // Counts minutes since midnight: started at 13:45 it holds 825, and the immediate tick
            // below raises it to 826.
            int hourMinutes = DateTime.Now.Hour * 60;
            minuteCounter = hourMinutes + DateTime.Now.Minute;
            currentDay = DateTime.Today;
            MonitorTimers.MinuteTimer.Dispose();
            MonitorTimers.PollTimer.Dispose();
            MonitorTimers.InitTimers();
            MonitorTimers.MinuteTimer.Enabled = true;
            MonitorTimers.OnMinuteTick(null, null);
        }

        public static void RollOverDay()
        {
            // Steps on from the stored day rather than the clock. It then points today's,
            // tomorrow's and yesterday's archives at their files, and writes a header if today's
            // file does not exist yet.
            currentDay = currentDay.AddDays(1.0);
            Program.TodayArchive.BuildResponseFileName(currentDay);
            if(!Program.TodayArchive.FileExists())
				Program.TodayArchive.WriteHeader();
            Program.MainForm.responseDatesListBox.Items.Clear();
            Program.MainForm.responseDatesListBox.Items.AddRange(ResponseArchive.GetResponseFiles());
            Program.TomorrowArchive.BuildResponseFileName(currentDay.AddDays(1.0));
            Program.YesterdayArchive.BuildResponseFileName(currentDay.AddDays(-1.0));
            PingGraph.AddEntry(PingGraph.GetCurrentTarget(), DateTime.Today);
        }

        /// <summary>
        /// Minute of the day, 0 to 1439, for a non-negative count: a count of 1441 gives 1.
        /// </summary>
        public static int GetCurrentMinute() => minuteCounter % 1440;

        public static int GetPreviousMinute() => (minuteCounter - 1) % 1440;

        public static int GetMinuteCounter() => minuteCounter;

		public static void StopTimers()
		{
            MonitorTimers.PollTimer.Enabled = false;
            MonitorTimers.MinuteTimer.Enabled = false;
		}
    }

    public class MonitorTimers
    {
		public static Timer MinuteTimer = new Timer();
        public static Timer PollTimer = new Timer();
        public static int CurrentIndex;
        private static long lastMinuteTicks;

        public static void InitTimers()
        {
            MinuteTimer = new Timer();
            MinuteTimer.Enabled = false;
            MinuteTimer.Interval = 60000;
            MinuteTimer.Tick += OnMinuteTick;
            PollTimer = new Timer();
            PollTimer.Enabled = false;
            PollTimer.Interval = 100;
            PollTimer.Tick += OnPollTick;
        }

        ~MonitorTimers()
        {
            MinuteTimer.Dispose();
            PollTimer.Dispose();
        }

		public static void OnMinuteTick(object sender, EventArgs e)
		{
			try
			{
                lastMinuteTicks = DateTime.Now.Ticks;
                StatusNotifier.MinuteElapsed();
                bool unregistered = !Registration.IsRegistered();
                // Without registration, the minute timer stops two hours after StartMonitoring.
                // Because CurrentIndex is then no longer reset, no new poll round starts.
                if (unregistered & DateTime.Now > MonitorClock.StartTime.AddHours(2.0))
				{
                    MinuteTimer.Enabled = false;
                    string message = "The monitor function has stopped.";
                    message = message + Constants.CrLf + "Close en re-open Lanneria to restart monitoring.";
                    message = message + Constants.ParagraphBreak + "For license information, see Options | License Information";
                    MessageBox.Show(message, "Lanneria | UNRegistered version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                MonitorClock.minuteCounter++;
                if (MonitorClock.GetCurrentMinute() == 1)
					MonitorClock.RollOverDay();
                CurrentIndex = -1;
                PollTimer.Enabled = true;
            }
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
        }

		public static void OnPollTick(object sender, EventArgs e)
		{
			try
			{
                long now = DateTime.Now.Ticks;
                // Ticks are 100 ns, so 5.98E+08 ticks is 59.8 seconds, and the share of the minute
                // gone sets how far through the list to connect. With 11 services, 30 s after the
                // minute tick, 0.5017 × 10 rounds to 5, so services 0 to 5 have been connected.
                // The cap keeps the index in range once more than 59.8 s have passed.
                double fraction = (now - lastMinuteTicks) / 5.98E+08;
                int last = (int)Math.Round(fraction * (NetworkService.Instances.Count - 1));
                if (last > NetworkService.Instances.Count - 1)
					last = NetworkService.Instances.Count - 1;
                while (CurrentIndex < last)
				{
                    CurrentIndex++;
                    NetworkService service = (NetworkService)NetworkService.Instances[CurrentIndex];
                    service.Connect();
                }
            }
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
        }

        public static long GetPeriodSeconds() => 60L;
    }
}
