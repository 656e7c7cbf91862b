using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.IO;

namespace Lanneria
{
	public partial class PingGraph
	{
		/// <summary>
		/// A queued request to redraw one service for one day.
		/// </summary>
		public class HistoryEntry
		{
			public NetworkService Target;
			public DateTime Time;
		}

		static DateTime date; //The day to be displayed
		static NetworkService stats;
		
		static ArrayList entries;
		static System.Windows.Forms.Timer sTimer;
		static bool rawDataProcessing;
		static int labelOffset;
		static int YHeight;
		static float scaleY;
		static Array outStatus;
		static Array statusFlags;
		static int positiveCount;
		static bool pending;
		static long maxStatus;
		static long outTime;
		static long allTimeMax;
		static double average;
		static Graphics g;
		static ScaledGraphics drawGraphics;
		static Matrix matrix;

		/// <summary>
		/// Draws lines given in graph units (minute, value) on the graph panel, mapping each point
		/// through the matrix. The points are mapped here instead of through Graphics.Transform,
		/// because Mono's libgdiplus widens the pen under unequal x and y scales.
		/// </summary>
		public class ScaledGraphics
		{
			Graphics target;
			Matrix transform;

			public ScaledGraphics(Graphics aTarget, Matrix aTransform)
			{
				target = aTarget;
				transform = aTransform;
			}

			public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
			{
				PointF[] points = new PointF[] { new PointF(x1, y1), new PointF(x2, y2) };
				transform.TransformPoints(points);
				target.DrawLine(pen, points[0], points[1]);
			}
		}

		static PingGraph()
		{
			entries = new ArrayList();
			sTimer = new System.Windows.Forms.Timer();
			labelOffset = 14;
			YHeight = 18;

			// Indexed from -1440 to 1440, so DrawSegment can read indexes one or two intervals
			// before minute 0 without leaving the bounds.
			int[] lengths = new int[1];
			lengths[0] = 2881;
			int[] lowerBounds = new int[1];
			lowerBounds[0] = -1440;
			outStatus = System.Array.CreateInstance(typeof(long), lengths, lowerBounds);

			// Indexed from -1 to 1440, one flag per minute of the day plus one slot below.
			int[] flagLengths = new int[1];
			flagLengths[0] = 1442;
			int[] dimension = new int[1];
			dimension[0] = -1;
			statusFlags = System.Array.CreateInstance(typeof(bool), flagLengths, dimension);

			IntPtr n = Program.MainForm.panelData.Handle; 

			g = System.Drawing.Graphics.FromHwnd(n);
			matrix = new System.Drawing.Drawing2D.Matrix();

			sTimer.Tick+=new EventHandler(TimerEventProcessor);
			sTimer.Enabled=true;
			// Every 100 ms the timer handles the pending draw requests.
			sTimer.Interval = 100;

			date = DateTime.Today;

			Program.MainForm.panelData.Width = 1470;
			Program.MainForm.panelTime.Width = 1470; 
		}

		public static void ResetState()
		{
		}


		public static void RedrawCurrent()
		{
			// A pending request redraws the whole panel anyway; queueing the shown graph after it
			// would draw the old service or day again instead of the newly chosen one.
			if (entries.Count == 0)
				AddEntry(stats, date);
		}

		public static void AddEntry(NetworkService theDevice, DateTime tbd)
		{
			 //"tbd" = "to be drawn"

			HistoryEntry he = new HistoryEntry();
			he.Target = theDevice;
			he.Time = tbd;
			entries.Add(he);
		} 

		public static DateTime GetCurrentDay()
		{
			return date;
		}

		public static NetworkService GetCurrentTarget()
		{
			return stats;
		}


		public static void RefreshList()
		{
			if (Program.SelectionMemory == Program.TreeViewMemory)
			{
			}
			else
				return;
			
			HostItem b = HostItem.Current;
			if (b == null)
				return;

			//clear the list
			Program.MainForm.graphServicesListBox.Items.Clear();
			
			//fill the new list
			for(int i = 0 ; i <= b.ServiceCount() - 1 ; i++)
			{
				Program.MainForm.graphServicesListBox.Items.Add((NetworkService)(b.GetService(i)));
			}
		}

		private static void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{
			try
			{

			if (rawDataProcessing == false & entries.Count > 0)
			{
				// Drops all queued entries except the newest, so a run of quick selections draws
				// only the last one.
				while (entries.Count > 1)
				{
					RemoveUnneeded(0);
				}

				// Keeps a timer tick that fires while ProcessCurrent is still running from
				// starting a second redraw.
				rawDataProcessing = true;
				HistoryEntry he = (HistoryEntry)entries[0];
				stats = he.Target;
				date = he.Time;
				// A redraw that throws still drops its request and clears the flag, so later
				// requests are drawn.
				try
				{
					ProcessCurrent();
				}
				finally
				{
					RemoveUnneeded(0);
					rawDataProcessing = false;
				}
			}
			}
			catch(Exception e)
			{
				ErrorLogger.LogError(e);
			}
		}

		/// <summary>
		/// Draws the day of the current service on panelData: one pixel per minute from the left
		/// edge, the values scaled so the highest of the day reaches YHeight from the top, with
		/// value 0 labelOffset above the bottom; minutes flagged in the day file are marked red in
		/// the bottom strip, and the average is shown by averageLine with the averageLineLabel
		/// label above it.
		/// </summary>
		private static void ProcessCurrent()
		{
			Panel panel = Program.MainForm.panelData;
			g.Clear(panel.BackColor);
			// The average line and its label change visibility only when they must: hiding them
			// uncovers panelData, whose paint queues this graph again, without end.
			if (stats == null)
			{
				Program.MainForm.averageLine.Visible = false;
				Program.MainForm.averageLineLabel.Visible = false;
				ShowValues(-1, -1, -1, -1);
				return;
			}

			ReadDayFile(stats);
			int interval = stats.context.Monitor.Interval;
			int last = GetLastMinute();

			// The lowest, highest and the average of what is drawn: the values themselves for
			// priority 0, the difference between two samples one interval apart for priority 1.
			maxStatus = 0;
			long minimum = -1;
			long total = 0;
			int count = 0;
			for (int index = 0; index <= last; index += interval)
			{
				long value = GetPlotValue(index, interval);
				if (value < 0)
					continue;
				total += value;
				count++;
				if (value > maxStatus)
					maxStatus = value;
				if (minimum < 0 || value < minimum)
					minimum = value;
			}
			average = 0;
			if (count > 0)
				average = (double)total / count;
			ShowValues(GetCurrentValue(), minimum, count > 0 ? (long)Math.Round(average) : -1, count > 0 ? maxStatus : -1);

			int baseLine = panel.Height - labelOffset;
			// Values per pixel; a day without values above 0 keeps one value per pixel.
			scaleY = 1;
			if (maxStatus > 0 && baseLine > YHeight)
				scaleY = (float)maxStatus / (baseLine - YHeight);

			// x stays the minute; y turns upwards from the base line, 1 / scaleY pixel per value.
			matrix = new Matrix(1, 0, 0, -1 / scaleY, 0, baseLine);
			drawGraphics = new ScaledGraphics(g, matrix);
			for (int index = 0; index <= last; index += interval)
			{
				DrawSegment(index);
			}

			for (int minute = 0; minute <= 1440; minute++)
			{
				if ((bool)statusFlags.GetValue(minute))
					g.DrawLine(Pens.Red, minute, baseLine + 2, minute, panel.Height - 2);
			}

			if (positiveCount > stats.priority)
			{
				DrawAveragerates((long)Math.Round(average), 0);
			}
			Program.MainForm.averageLine.Visible = positiveCount > stats.priority;
			Program.MainForm.averageLineLabel.Visible = positiveCount > stats.priority;
		}

		/// <summary>
		/// Writes the last, lowest, average and highest value of the graph into the labels above
		/// it; -1 stands for none.
		/// </summary>
		private static void ShowValues(long last, long minimum, long avg, long maximum)
		{
			Program.MainForm.lastValueLabel.Text = "Last : " + FormatValue(last);
			Program.MainForm.minimumLabel.Text = "Min : " + FormatValue(minimum);
			Program.MainForm.averageLabel.Text = "Avg : " + FormatValue(avg);
			Program.MainForm.maximumLabel.Text = "Max : " + FormatValue(maximum);
		}

		/// <summary>
		/// A value as the labels show it: "---" for none, and for priority 1 the rate per second,
		/// as averageLineLabel and the report show it.
		/// </summary>
		private static string FormatValue(long value)
		{
			if (value < 0)
				return "---";
			if (stats != null && stats.priority == 1)
				value = value / (MonitorTimers.GetPeriodSeconds() * stats.context.Monitor.Interval);
			return value.ToString();
		}

		/// <summary>
		/// The value drawn at a minute, as DrawSegment draws it, or -1 where there is none.
		/// </summary>
		private static long GetPlotValue(int index, int interval)
		{
			long value = (long)outStatus.GetValue(index);
			if (stats.priority == 0)
				return value;
			int previous = index - interval;
			if (previous < 0 || value < 0 || (long)outStatus.GetValue(previous) < 0)
				return -1;
			// The same wrap-around counter difference as DrawSegment.
			return (long)((uint)value - (uint)(long)outStatus.GetValue(previous));
		}

		public static void DrawGrid(Graphics j)
		{
			
			int i;
			for (i = 0; i <= 24; i += 1)
			{
				// One pixel per minute, so every hour is 60 pixels wide and the 24 hours span 1440
				// pixels, which fits within the 1470-pixel panels.
				int temp1 = i* 60;

				j.DrawLine(System.Drawing.Pens.Black, temp1, 2, temp1, 12);
				j.DrawString(i.ToString(), Constants.SmallFont, Brushes.Black, temp1 +2, 6);
				
				int minutes;
				minutes = 1;
				while (minutes <= 11)
				{
					j.DrawLine(System.Drawing.Pens.Black, temp1 + minutes * 5, 2, temp1 + minutes * 5, 6);
					minutes += 1;
				}

				int quarters;
				quarters = 1;
				while (quarters <= 3)
				{
					j.DrawLine(System.Drawing.Pens.Black, temp1 + quarters * 15, 2, temp1 + quarters * 15, 9);
					quarters += 1;
				}
			}
			
		}

		private static void RemoveUnneeded(int i)
		{
			entries.RemoveAt(i);
		}

		private static void ReadDayFile(NetworkService b)
		{
			int minute = -1440;
			while (minute <= 1440)
			{
				// -2 marks a minute with no sample; the drawing code treats negative values as
				// gaps.
				outStatus.SetValue((long)(-2), minute);
				minute = minute + 1;
			}

			for (int j = 0; j <= 1440; j++)
			{
				statusFlags.SetValue(false, j);
			}

			string id = b.UniqueId.ToString();
			// A day without a file has no values either.
			positiveCount = 0;
			StatusNotifier.Update();
			Program.DataReader.NewStreamRead(date);
			bool succeeded = Program.DataReader.CheckSuccess();
			if (!succeeded)
				return;

			// Skips the five header lines of the day file.
			for (int lines = 1; lines <= 5; lines++)
			{
				Program.DataReader.Stream.ReadLine();
			}

			string inString;
			// A row that does not parse still closes the file, in the finally below.
			try
			{
				while ((inString = Program.DataReader.Stream.ReadLine()) != null)
				{
					String nrSub = inString.Substring(0, inString.IndexOf(Constants.Tab));
					if (nrSub != id)
					{
						continue;
					}

					// Fields are tab-separated: field 2 is the minute index, 3 is the value, 4 is the
					// flag.
					int index = TextUtils.ReadInt32(inString, 2, Constants.Tab);
					long value = TextUtils.ReadInt64(inString, 3, Constants.Tab);
					outStatus.SetValue(value, index);
					statusFlags.SetValue(TextUtils.ReadBool(inString, 4, Constants.Tab), index);
					if (value > 0)
					{
						positiveCount++;
					}
				}
			}
			finally
			{
				Program.DataReader.Stream.Close();
			}
		}

		private static void DrawSegment(int index)
		{
			int previous = index - stats.context.Monitor.Interval;
			int beforePrevious = index - 2 * stats.context.Monitor.Interval;

			if (stats.priority == 0)
			{
				if ((long)outStatus.GetValue(index) >= 0 & (long)outStatus.GetValue(previous) >= 0 & previous >= 0)
				{
					drawGraphics.DrawLine(Pens.Black, (float)previous, (float)(long)outStatus.GetValue(previous), (float)index, (float)(long)outStatus.GetValue(index));
				}
			}

			if (stats.priority != 1)
				return;

			if (previous >= 0 & (long)outStatus.GetValue(index) >= 0 & (long)outStatus.GetValue(previous) >= 0 & (long)outStatus.GetValue(beforePrevious) >= 0)
			{
				// For priority 1 the stored values are cumulative counters, so each point is the
				// difference between consecutive samples. The uint subtraction gives the right
				// delta when a 32-bit counter wraps.
				int y1 = (int)((uint)(long)outStatus.GetValue(previous) - (uint)(long)outStatus.GetValue(beforePrevious));
				int y2 = (int)((uint)(long)outStatus.GetValue(index) - (uint)(long)outStatus.GetValue(previous));
				drawGraphics.DrawLine(Pens.Black, previous, y1, index, y2);
			}
		}

		private static void DrawAveragerates(long allTimeMaxDown, long allTimeMaxUp)
		{
			if (positiveCount > stats.priority)
			{
				Label labelDown = Program.MainForm.averageLine;
				Panel panel = Program.MainForm.panelTime;
				labelDown.Top = (panel.Height - labelOffset) - (int)System.Math.Round((double)((allTimeMaxDown - allTimeMaxUp) / scaleY));
				Program.MainForm.averageLineLabel.Top = Program.MainForm.averageLine.Top - 14;
				if (stats.priority == 1)
				{
					// Changes the total into a per-second rate: the seconds per period times the
					// number of periods in the interval.
					allTimeMaxDown = allTimeMaxDown / (MonitorTimers.GetPeriodSeconds() * stats.context.Monitor.Interval);
				}
				
				Program.MainForm.averageLineLabel.Text = "Avg: " + allTimeMaxDown.ToString();
			}
		}

		private static int GetLastMinute()
		{
			int interval = stats.context.Monitor.Interval;
			int lastMinute;
			if (date == DateTime.Today)
			{
				// Rounds down to a multiple of the interval; for example minute 727 with an
				// interval of 5 gives 725.
				lastMinute = MonitorClock.GetPreviousMinute()/interval * interval;
			}
			else //1440 minutes pr day
			{
				lastMinute = 1440/interval * interval;
			}
			return lastMinute;
		}

		private static long GetCurrentValue()
		{
			int lastMinute = GetLastMinute();
			int previous = lastMinute - stats.context.Monitor.Interval;
			if (stats.priority == 0 & lastMinute >= 0)
			{
				return (long)outStatus.GetValue(lastMinute);
			}

			// A counter delta needs two positive samples, one interval apart.
			if (stats.priority == 1 & !(previous < 0) & (long)outStatus.GetValue(lastMinute) > 0 & (long)outStatus.GetValue(previous) > 0)
			{
				return (long)((uint)(long)outStatus.GetValue(lastMinute) - (uint)(long)outStatus.GetValue(previous));
			}

			// -1 means no current value is available.
			return -1;
		}
	}
}
