/*
 * Builds a text report of service statistics for a chosen date and time range and lets the user
 * save it as a file. The create handler validates the date combos and time boxes, then stores the
 * range in the public fields StartMinutes, EndMinutes, ReportStartDate and ReportEndDate. It then
 * calls ServiceTable.WriteServiceSections, which reads those fields back through
 * Program.ReportsForm, so they must be set before that call. WriteServiceSections then calls
 * WriteReport for the header and appends one line per service. Moving or resizing the form starts
 * a timer whose tick reloads the date lists.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Lanneria {
public partial class FormReports
   : FormExplainClose {

   private TextBox textBoxColumnHeader;
   public  TextBox ReportOutput;
   public  TextBox EndTimeBox;
   public  TextBox StartTimeBox;
   private Button buttonSave;
   private Button buttonCreate;
   public  CheckBox IncludeHeaderCheck;
   public  CheckBox DownServicesOnlyCheck;
   private GroupBox groupBoxServices;
   public  RadioButton SelectedNodeRadio;
   public  RadioButton ServicesWithReportsRadio;
   public  RadioButton AllServicesRadio;
   public  ComboBox EndDateCombo;
   public  ComboBox StartDateCombo;
   private Label labelDates;
   private Label labelTimes;

   public int StartMinutes;
   public int EndMinutes;
   public int ReportInterval;
   public int ReportCount;

   public DateTime ReportStartDate;
   public DateTime ReportEndDate;
   public DateTime SelectedStartDate;

   private Timer timerDelay;
   public DateTime SelectedEndDate;
   private System.ComponentModel.IContainer components = null;

   /// <summary>
   /// Holds the per-service statistics. It is rebuilt by each report run, and its NameColumnWidth
   /// sets the padding that WriteReport uses.
   /// </summary>
   private ServiceTable hashtableReport = new ServiceTable();

   public FormReports () {
      InitializeComponent();
   }
   protected override void Dispose (bool disposing) {
      if (disposing && (components != null)) components.Dispose();
      base.Dispose(disposing);
   }
   /// <summary>
   /// Starts the delay timer, so the date lists are reloaded on the tick rather than in the move or
   /// resize handler itself.
   /// </summary>
   private void onMoveOrResize (object sender, EventArgs e) {
      timerDelay.Start();
   }
   /// <summary>
   /// The result only needs to be zero or nonzero for WriteReport. For all services it is 1
   /// whatever the number of services. For the reports option it is the number of flagged services.
   /// For the selected-node option it is 1 only when a current Annotation exists.
   /// </summary>
   public int CountReportableServices () {
      int i = 0;

      if (AllServicesRadio.Checked) {
         i = 1;
      }

      if (ServicesWithReportsRadio.Checked) {
         foreach (NetworkService service in NetworkService.Instances) {
            if (service.context.Report.IncludeInReport) {
               i++;
            }
         }
      }

      if (SelectedNodeRadio.Checked && Annotation.GetCurrent() != null) {
         i = 1;
      }

      return i;
   }
   /// <summary>
   /// The column header is built first because it is also printed as the last header line. Its
   /// width comes from the longest service name found by LoadEntries, with the two-space indent of
   /// the service lines.
   /// </summary>
   public void WriteReport () {
      textBoxColumnHeader.Text  = "Service".PadRight(hashtableReport.NameColumnWidth) + Constants.Tab
                         + "Min"      + Constants.Tab
                         + "Max"      + Constants.Tab
                         + "Avg"      + Constants.Tab
                         + "Up%"      + Constants.Tab
                         + "Down%"    + Constants.Tab
                         + "Unknown%";

      // With zero, the box gets an explanation for the chosen option instead of a header.
      if (CountReportableServices() == 0) {
         ReportOutput.Clear();

         if (ServicesWithReportsRadio.Checked) {
            ReportOutput.AppendText("There are no services checked for reporting." + Constants.CrLf);
            ReportOutput.AppendText(Constants.CrLf);
            ReportOutput.AppendText("To include a service in the reports, check the Reports checkbox." + Constants.CrLf);
            ReportOutput.AppendText("(Right mouse button at a node, Node properties, select a service, Edit, Report tab)");
         }

         if (SelectedNodeRadio.Checked) {
            ReportOutput.AppendText("No node selected. To select a node, click at a node on a page");
         }
         return;
      }

      ReportOutput.Clear();

      // Without the header option the box is left empty here, and the caller appends the service
      // lines.
      if (!IncludeHeaderCheck.Checked) return;

      ReportOutput.AppendText("For best layout, select a non-proportional font, like Courier New" + Constants.ParagraphBreak);
      ReportOutput.AppendText("Report created by : "    + Constants.Tab + Program.AppName + " " + Program.AppVersion + Constants.CrLf);
      ReportOutput.AppendText("Report Creation Date : " + Constants.Tab + DateTime.Now.ToString() + Constants.CrLf);
      ReportOutput.AppendText("Report Start Date : "    + Constants.Tab + StartDateCombo.Text    + Constants.CrLf);
      ReportOutput.AppendText(StringDecoder.Decode("ﺋ֛ಣ\u139F\u1A9F↞⡇⽩㚏㶂䐻䭜剶妆恴本湃甦", 1606811193) + Constants.Tab + EndDateCombo.Text + Constants.ParagraphBreak);
      // The column header is the last header line, so the service lines start under it.
      ReportOutput.AppendText(textBoxColumnHeader.Text + Constants.ParagraphBreak);
   }

   private void onTimer (object sender, EventArgs e) {
      // The timer is stopped first so one tick reloads the lists once.
      timerDelay.Stop();
      LoadDateLists();
   }
   public void LoadDateLists () {
      // The same array fills both combos, so an index means the same date in each. AssignTimeSlots
      // depends on this when it reads the end combo's items between the start and end indexes.
      object[] aa = ResponseArchive.GetResponseFiles();

      StartDateCombo.Items.Clear();
      StartDateCombo.Items.AddRange(aa);
      // The newest entry is assumed to be last. On an empty list this sets -1, which leaves
      // nothing selected.
      StartDateCombo.SelectedIndex = (StartDateCombo.Items.Count - 1);

      EndDateCombo.Items.Clear();
      EndDateCombo.Items.AddRange(aa);
      EndDateCombo.SelectedIndex   = (StartDateCombo.Items.Count - 1);
   }

   private void onComboBoxEndDateChanged (object sender, EventArgs e) {
      ValidateInput();
   }

   private void onComboBoxStartDateChanged (object sender, EventArgs e) {
      ValidateInput();
   }

   private void onTextBoxTimeChanged (object sender, EventArgs e) {
      ValidateInput();
   }

   public bool ValidateInput () {
      bool bBool = false;

      // With an empty end date bBool stays false, so the input is invalid whatever the times hold.
      if (EndDateCombo.Text != "") {
         bBool = TextUtils.HighlightDateRange(StartDateCombo, EndDateCombo);
      }

      // Both time boxes are validated even when an earlier check failed, so each box gets its own
      // feedback.
      bool b1 = TimeValidator.ValidateTimeBox(StartTimeBox);
      bool b2 = TimeValidator.ValidateTimeBox(EndTimeBox);

      return bBool && b1 && b2;
   }

   private void onButtonCreateClicked (object sender, EventArgs e) {
      try {
         if (!ValidateInput()) return;

         SelectedStartDate = System.Convert.ToDateTime(Program.ReportsForm.StartDateCombo.Text);
         // Only TimeOfDay is used from this conversion, so any date part it carries is ignored.
         DateTime time     = System.Convert.ToDateTime(Program.ReportsForm.StartTimeBox.Text);
         ReportStartDate   = SelectedStartDate;
         // The time is added to the selected day. For example, a start day at midnight plus 14:35
         // gives that day at 14:35.
         ReportStartDate   = ReportStartDate.AddTicks(time.TimeOfDay.Ticks);
         // Minutes since midnight, for example 14:35 gives 14*60+35 = 875. The bounds methods
         // round it down to a multiple of each service's monitor interval.
         StartMinutes      = time.Hour * 60 + time.Minute;

         SelectedEndDate   = System.Convert.ToDateTime(Program.ReportsForm.EndDateCombo.Text);
         time              = System.Convert.ToDateTime(Program.ReportsForm.EndTimeBox.Text);
         ReportEndDate     = SelectedEndDate;
         ReportEndDate     = ReportEndDate.AddTicks(time.TimeOfDay.Ticks);
         EndMinutes        = time.Hour * 60 + time.Minute;

         // The button stays disabled while the report is built, because the build pumps messages
         // and a second click could start it again. If an exception occurs, the handler logs it
         // and enables the button again.
         buttonCreate.Enabled = false;
         hashtableReport.WriteServiceSections();
         buttonCreate.Enabled = true;
      }

      catch (Exception ex) {
         ErrorLogger.LogError(ex);
         buttonCreate.Enabled = true;
      }
   }
   private void onbuttonSave (object sender, EventArgs e) {
      try {
         // The using blocks close the file and dispose the dialog on an error as well.
         using (SaveFileDialog saveFileDialog1 = new SaveFileDialog()) {
            saveFileDialog1.InitialDirectory = Program.ReportsPath;
            saveFileDialog1.Filter           = "Report files (*.txt)|*.txt|All files (*.*)|*.*";

            while (true) {
               // When the typed name has no extension, the dialog adds .txt.
               saveFileDialog1.DefaultExt  = "txt";

               if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                  // Lines splits the box text, and WriteLine ends each line with the writer's
                  // newline.
                  string[] aa = ReportOutput.Lines;
                  // The dialog has asked before replacing an existing file, so the file holds only
                  // this report.
                  using (TextWriter tw = File.CreateText(saveFileDialog1.FileName)) {
                     foreach (string line in aa) {
                        tw.WriteLine(line);
                     }
                  }
                  break;
               }
               // Either dialog result leaves the loop, so the dialog is shown once per click.
               break;
            }
         }
      }
      catch (Exception ex) {
         ErrorLogger.LogError(ex);
      }
   }
   private void onRadioButtonAllMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Include all services in the report.");
   }
   private void onRadioButtonCheckedForReportsMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Include only the services which have its Include In Reports property checked.");
   }
   private void onComboBoxStartDateMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Start date of the report.");
   }
   private void onComboBoxEndDateMouseEnter (object sender, EventArgs e) {
      ShowExplanation("End date of the report.");
   }
   private void onTextBoxStartTimeMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Start time of the report.");
   }
   private void onTextBoxEndTimeMouseEnter (object sender, EventArgs e) {
      ShowExplanation("End time of the report.");
   }
   private void onRadioButtonSelectedMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Include only the currently selected node in the report.");
   }
   private void onCheckBoxIncludeDownMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Only include services which have been down during the selected reporting period.");
   }
   private void onCheckBoxIncludeHeaderMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Include a report header.");
   }
   private void onButtonCreateMouseEnter (object sender, EventArgs e) {
      // Gray text on the Create button marks invalid input. onDateTimeLeave sets the normal color
      // back.
      if (!ValidateInput()) {
         string s = "Some fields at this form contain an invalid value.";
         ShowError(s);
         buttonCreate.ForeColor = SystemColors.GrayText;
      }
      else {
         ShowExplanation("Start creating the report.");
         buttonCreate.ForeColor = SystemColors.ControlText;
      }
   }
   private void onButtonSaveMouseEnter (object sender, EventArgs e) {
      ShowExplanation("Save the report as a text file.");
   }
   private void onTextWindowMouseEnter (object sender, EventArgs e) {
      ShowExplanation("The report.");
   }
   private void onDateTimeLeave (object sender, EventArgs e) {
      StopHelp();
      buttonCreate.ForeColor = SystemColors.ControlText;
   }

}
}
