/*
 * Accumulates SNMP polling results for one network service and formats them as tab-separated
 * report columns. The base class holds the counters, works out how many polls the report period
 * spans from the reports form and the monitor interval, and builds the summary row. The subclasses
 * decide how each response updates the counts and extremes. CounterStatistic uses each response as
 * the value itself. DetailedStatistic uses the difference between consecutive readings and scales
 * it by the poll period. A response of -1 counts as a failure, and no negative response is used as
 * a value.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Lanneria
{
  public class SnmpStatistic
  {
    public int WindowStart;
    public int WindowEnd;
    public int LastTimestamp;

    public NetworkService Service;

    /// <summary>
    /// Max starts at the lowest value and Min at the highest, so the first value replaces both;
    /// while either is untouched its getter prints "---".
    /// </summary>
    public long MaxResponse = Int64.MinValue;
    public long MinResponse = Int64.MaxValue;

    public double TotalResponse = 0;

    public int ResponseCount = 0;
    public int SampleCount = 0;
    public int FailureCount = 0;

    /// <summary>
    /// A negative value means there is no previous reading; DetailedStatistic computes a difference
    /// only when this is non-negative.
    /// </summary>
    public long LastValue = - 2;

    public SnmpStatistic(NetworkService aService)
    {
      Service = aService;
    }

    public virtual void SetUpDown(long aResponse)
    { }

    public virtual void SetMinMax(long aResponse, int aTimestamp)
    { }

    public virtual string GetMin()
    {
      return "";
    }

    public virtual string GetMax()
    {
      return "";
    }

    public virtual string GetAvg()
    {
      return "";
    }

    public int GetPollCount()
    {
      MonitorSettings settings = Service.context.Monitor;
      int interval = settings.Interval;

      // Both window values are rounded down to a whole interval, e.g. 37 with interval 5 becomes 35.
      // The start is the form's start time (its StartMinutes): over several days WindowStart holds
      // the last day's window, which starts at 0.
      int startMinutes = (Program.ReportsForm.StartMinutes / interval) * interval;
      int endMinutes = (WindowEnd / interval) * interval;

      DateTime endDate = Program.ReportsForm.SelectedEndDate;
      DateTime startDate = Program.ReportsForm.SelectedStartDate;

      TimeSpan timeBetween = new TimeSpan(endDate.Ticks - startDate.Ticks);
      // Counts whole days as 1440 minutes each. For example, with end minutes 35 on the next day,
      // start 35 and interval 5, this gives 1475, and the count below is (1475 - 35) / 5 + 1 =
      // 289.
      int intervalBetween = timeBetween.Days * 1440 + endMinutes;

      // The span counts the polls, one per interval, as the samples are counted; the +1 makes it
      // inclusive, e.g. start 35, end 35 on the same day gives 1.
      int retInterval = (intervalBetween - startMinutes) / interval + 1;

      return retInterval;
    }

    public string GetPercentageText()
    {
      int polls = GetPollCount();

      // Up and down are shares of the polls in the period, e.g. 30 samples over 60 gives 50.00;
      // the unknown share takes whatever is left and can go negative.
      double percentUp = (double) SampleCount / polls * 100;
      double percentDown = (double) FailureCount / polls * 100;
      double percentUnknown = 100 - (percentUp + percentDown);

      string percentage = percentUp.ToString("F2");
      percentage = percentage + Constants.Tab + percentDown.ToString("F2");
      percentage = percentage + Constants.Tab + percentUnknown.ToString("F2");

      return percentage;
    }

    public string GetSummary()
    {
      string retValue = "";

      // A service is included when all services are chosen, or when only services with reports are
      // chosen and it is marked for reports; otherwise it must belong to the current annotation
      // with the selected-node option set.
      bool allServices = Program.ReportsForm.AllServicesRadio.Checked ||
        (Program.ReportsForm.ServicesWithReportsRadio.Checked && Service.context.Report.IncludeInReport);

      if (allServices ||
        (Program.ReportsForm.SelectedNodeRadio.Checked && Service.Parent.Owner == Annotation.GetCurrent()))
      {
        bool notDownOnly = !Program.ReportsForm.DownServicesOnlyCheck.Checked;
        bool downOnly = Program.ReportsForm.DownServicesOnlyCheck.Checked;

        // With the down-only option on, only services with at least one failure produce a row; any
        // other case returns an empty string.
        if (notDownOnly || (downOnly && FailureCount != 0))
        {
          retValue = Constants.Tab + GetMin();
          retValue += Constants.Tab + GetMax();
          retValue += Constants.Tab + GetAvg();
          retValue += Constants.Tab + GetPercentageText();
        }
        else
        {
          retValue = "";
        }
      }
      else
      {
        retValue = "";
      }

      return retValue;
    }

  }

  public class CounterStatistic : SnmpStatistic
  {
    public CounterStatistic(NetworkService aService): base(aService)
    {
    }

    /// <summary>
    /// Non-negative responses count as samples and -1 counts as a failure; any other negative, such
    /// as -2, counts as neither, so it falls into the unknown share.
    /// </summary>
    public override void SetUpDown(long aResponse)
    {
      if (aResponse >= 0)
      {
        SampleCount++;
      }
      else
      if (aResponse == - 1)
      {
        FailureCount++;
      }
    }

    /// <summary>
    /// The sum of valid responses is divided by SampleCount in GetAvg.
    /// </summary>
    public override void SetMinMax(long aResponse, int aTimestamp)
    {
      if (aResponse < 0)
        return;

      TotalResponse += aResponse;

      if (aResponse > MaxResponse)
        MaxResponse = aResponse;

      if (aResponse < MinResponse)
        MinResponse = aResponse;
    }

    public override string GetMin()
    {
      return (MinResponse == Int64.MaxValue ? "---" : MinResponse.ToString());
    }

    public override string GetMax()
    {
      return (MaxResponse == Int64.MinValue ? "---" : MaxResponse.ToString());
    }

    public override string GetAvg()
    {
      // Math.Round rounds halves to even, e.g. totals 10 and 15 give 12.5, which prints 12.
      return (SampleCount > 0 ? System.Math.Round(TotalResponse / SampleCount).ToString() : "---");
    }
  }

  public class DetailedStatistic : SnmpStatistic
  {
    public DetailedStatistic(NetworkService aService): base(aService)
    {
    }

    public override void SetUpDown(long aResponse)
    {
      if (aResponse >= 0)
      {
        SampleCount++;
      }
      else
      if (aResponse == - 1)
      {
        FailureCount++;
      }
    }

    public override void SetMinMax(long aResponse, int aTimestamp)
    {
      // A difference is taken only when both readings are valid and exactly one interval apart,
      // e.g. with interval 5, timestamps 35 and 40.
      if (aResponse < 0 || LastValue < 0 || aTimestamp - LastTimestamp != Service.context.Monitor.Interval)
        return;

      // Convert.ToUInt32 throws on values above the uint range. In an unchecked context the
      // subtraction wraps at 2^32, so a reading of 5 after 4294967290 gives 11.
      uint delta = Convert.ToUInt32(aResponse) - Convert.ToUInt32(LastValue);

      if (delta > MaxResponse)
        MaxResponse = delta;

      if (delta < MinResponse)
        MinResponse = delta;

      TotalResponse += delta;
      ResponseCount++;
    }

    public override string GetMin()
    {
      if (MinResponse == Int64.MaxValue)
        return "---";

      // Integer division truncates, e.g. a delta of 600 with a divisor of 300 gives 2, and 899
      // also gives 2.
      return (MinResponse / (MonitorTimers.GetPeriodSeconds() * Service.context.Monitor.Interval)).ToString();
    }

    public override string GetMax()
    {
      if (MaxResponse == Int64.MinValue)
        return "---";

      return (MaxResponse / (MonitorTimers.GetPeriodSeconds() * Service.context.Monitor.Interval)).ToString();
    }

    public override string GetAvg()
    {
      if (ResponseCount <= 0)
        return "---";

      // The average is rounded to a whole number before the same truncating division as the
      // minimum and maximum.
      long average = Convert.ToInt64(System.Math.Round(TotalResponse / ResponseCount));
      return (average / (MonitorTimers.GetPeriodSeconds() * Service.context.Monitor.Interval)).ToString();
    }
  }
}
