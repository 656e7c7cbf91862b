using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;

namespace Lanneria {
   /// <summary>
   /// Maps each service's UniqueId to its statistic object for a single report run.
   /// </summary>
   public class ServiceTable
      : Hashtable {

      /*!
        Used to pad to the right the first part of every line in the report.
      */
      public int NameColumnWidth;

      public ServiceTable() {

      }
      /// <summary>
      /// Rebuilt on every report, so no statistics carry over from the previous run. DoEvents keeps
      /// the form responsive while services are loaded.
      /// </summary>
      public void LoadEntries () {
         Clear();
         NameColumnWidth = 0;

         foreach (NetworkService service in NetworkService.Instances) {
            SnmpStatistic serviceProperties;

            Application.DoEvents();
            // Priority zero selects the counter kind of statistic, and every other priority
            // selects the detailed kind.
            if (service.priority == 0) {
               serviceProperties = new CounterStatistic(service);
            }
            else {
               serviceProperties = new DetailedStatistic(service);
            }
            // Add throws if two services share a UniqueId.
            Add(service.UniqueId, serviceProperties);
            // The service lines indent the name by two spaces, so the column is two wider.
            NameColumnWidth = Math.Max(NameColumnWidth, service.GetDescription().Length + 2);
         }
      }
      /// <summary>
      /// Walks the combo indexes from the start date to the end date. The daily window is set
      /// before each file is read: the first day and last day are partial, and the days between
      /// them are full.
      /// </summary>
      public void AssignTimeSlots () {
         int first = Program.ReportsForm.StartDateCombo.SelectedIndex;
         ComboBox cbo = Program.ReportsForm.EndDateCombo;
         int last = cbo.SelectedIndex;
         // Reports nothing when the start index is after the end index.
         string nString = "";

         /*
         Loop all the dates from the start till the end date and read the data of each day
         */
         for (int j = first; j <= last; j++) {
            nString = (string) Program.ReportsForm.EndDateCombo.Items[j];
            Program.ReportsForm.ReportOutput.Text = "Creating report, please wait. Reading " + nString;

            if (j == first && first == last) {
               SetOneDayBounds();
            }
            if (j == first && first < last) {
               SetFirstDayBounds();
            }
            if (j == last && first < last) {
               SetLastDayBounds();
            }
            if (j > first && j < last) {
               ResetBounds();
            }
            ReadDataFile(Convert.ToDateTime(nString));
         }
      }
      /// <summary>
      /// A missing or unreadable file for the day is skipped silently.
      /// </summary>
      public void ReadDataFile (DateTime oneDay) {
         string s;
         ushort serviceId;
         long value;
         int minute;

         ResponseDirectory tr = new ResponseDirectory();
         tr.BuildResponseFileName(oneDay);

         if (!tr.OpenForRead()) return;

         // Skip the header lines of the file
         for (int i = 1; i <= 5; i++) {
            tr.reader.ReadLine();
         }

         // Each row begins with the service id before the first tab. Rows whose id is not in the
         // table are ignored.
         // A row that does not parse still closes the file, in the finally below.
         try {
            while ((s = tr.reader.ReadLine()) != null) {
               System.Windows.Forms.Application.DoEvents();

               // Locate the correct service
               serviceId = Convert.ToUInt16(s.Substring(0, s.IndexOf(Constants.Tab)));
               // Convert.ToUInt16 gives a ushort key, so this lookup finds an entry only if the
               // keys were stored as the same type. Otherwise the indexer returns null and the row
               // is skipped.
               SnmpStatistic serviceProperties = (SnmpStatistic) this[serviceId];

               if (serviceProperties == null) continue;

               value    = TextUtils.ReadInt64(s, 3, Constants.Tab);
               minute   = TextUtils.ReadInt32(s, 2, Constants.Tab);

               // Only samples that fall on a multiple of the service's interval are counted.
               if (minute % serviceProperties.Service.context.Monitor.Interval != 0) continue;

               // Only samples inside the window feed the up/down and min/max figures. The last
               // value and timestamp are updated for every aligned row.
               if (
                     minute >= serviceProperties.WindowStart &&
                     minute <= serviceProperties.WindowEnd
                  ) {
                  serviceProperties.SetUpDown(value);
                  serviceProperties.SetMinMax(value, minute);
               }
               serviceProperties.LastValue     = value;
               serviceProperties.LastTimestamp = minute;
            }
         }
         finally {
            tr.reader.Close();
         }
      }
      public void SetFirstDayBounds () {
         foreach (DictionaryEntry entry in this) {
            SnmpStatistic hashData = (SnmpStatistic) entry.Value;
            int interval = hashData.Service.context.Monitor.Interval;
            // Integer division rounds the time down to the interval grid. For example, 605 with an
            // interval of 15 gives 600.
            hashData.WindowStart = Program.ReportsForm.StartMinutes / interval * interval;
            // 23 * 60 + 59 = 1439, the last minute of the day.
            hashData.WindowEnd   = 23 * 60 + 59;
         }
      }
      public void SetLastDayBounds () {
         foreach (DictionaryEntry entry in this) {
            SnmpStatistic hashData = (SnmpStatistic) entry.Value;
            int interval = hashData.Service.context.Monitor.Interval;
            hashData.WindowStart = 0;
            hashData.WindowEnd   = Program.ReportsForm.EndMinutes / interval * interval;
         }
      }
      public void ResetBounds () {
         foreach (DictionaryEntry entry in this) {
            SnmpStatistic hashData = (SnmpStatistic) entry.Value;
            hashData.WindowStart = 0;
            hashData.WindowEnd   = 23 * 60 + 59;
         }
      }
      public void SetOneDayBounds () {
         foreach (DictionaryEntry entry in this) {
            SnmpStatistic hashData = (SnmpStatistic) entry.Value;
            int interval = hashData.Service.context.Monitor.Interval;
            hashData.WindowStart = Program.ReportsForm.StartMinutes / interval * interval;
            hashData.WindowEnd   = Program.ReportsForm.EndMinutes / interval * interval;
         }
      }
      /// <summary>
      /// The steps must run in this order: build the entries, read the data, then write the header
      /// and the per-node lines.
      /// </summary>
      public void WriteServiceSections () {
         /*
         Create a hashtable entry for each service
         */
         LoadEntries();

         AssignTimeSlots();

         // Begin printing the text into the report box at the reports form
         Program.ReportsForm.WriteReport();

         foreach (Annotation page in Annotation.Instances) {
            foreach (HostItem node in page.Children) {
               bool first = true;

               foreach (NetworkService service in node.Services) {
                  System.Windows.Forms.Application.DoEvents();

                  // Every service on a page must be in NetworkService.Instances, or this cast
                  // yields null and the next line throws.
                  SnmpStatistic serviceProperties = (SnmpStatistic) this[service.UniqueId];

                  string s = serviceProperties.GetSummary();

                  // If nothing found this time, continue with next lap
                  if (s == "") continue;

                  // Node heading before its first service
                  if (first)
                  {
                     Program.ReportsForm.ReportOutput.AppendText(((Annotation) node.Owner).Bubble.Text + " " + node.LabelText() + Constants.CrLf);
                  }

                  Program.ReportsForm.ReportOutput.AppendText(("  " + service.GetDescription()).PadRight(NameColumnWidth) + s + Constants.CrLf);
                  first = false;
               }
            }
         }
      }
   }

}
