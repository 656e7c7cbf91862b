using System.Diagnostics;   // For running program
using System.Windows.Forms; // For restoring window
using System.Xml;           // For saving / loading Alarms

namespace Lanneria
{
    /// <summary>
    /// Class used to handle response to events.
    /// </summary>
    public class Alarm
    {
        /// <summary>
        /// True if alarm should beep computer speaker beep when alarm is triggered.
        /// </summary>
        public bool BeepSpeaker;
        /// <summary>
        /// True if alarm should restore window.
        /// </summary>
        public bool RestoreWindow;
        /// <summary>
        /// True if alarm should mail report to recipients listed in alarm.
        /// </summary>
        public bool SendMail;
        /// <summary>
        /// True if alarm should add its message to the log window.
        /// </summary>
        public bool AddToWindow;
        /// <summary>
        /// True if alarm should run a program when service goes in alarm mode.
        /// </summary>
        public bool RunProgram;

        #region Import kernel32.dll functions
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool Beep(int freq, int dur);
        #endregion

        /// <summary>
        /// True if alarm should popup window.
        /// </summary>
        public bool PopupWindow = true;
        /// <summary>
        /// Contains mail server and message settings of the alarm.
        /// </summary>
        public MailSettings MailSettings = new MailSettings();
        /// <summary>
        /// Contains filename of program to run when alarm is in alarm mode.
        /// </summary>
        public ProgramInfo ProgramSettings = new ProgramInfo();

        /// <summary>
        /// Sends notification about alarm.
        /// </summary>
        public void Notify(IMessageContent service)
        {
            // A status change reported by a socket callback arrives on that socket's thread; the
            // actions show windows, so they run on the main window's thread while the caller waits.
            if (Program.MainForm.InvokeRequired)
            {
                Program.MainForm.Invoke(new VoidCallback(delegate { Notify(service); }));
                return;
            }
            // Each action is checked independently, so any combination of flags may fire for one
            // notification.
            if (AddToWindow)
                Logger.AppendLog(service.notifyMessage);
            if (BeepSpeaker)
                Beep(500, 50);
            if (RunProgram)
                try
                {
                    // A failed program start is logged and swallowed so the remaining alarm
                    // actions still run.
                    Process.Start(ProgramSettings.ProgramName, service.progParams);
                }
                catch
                {
                    ErrorLogger.LogError(" Service.Notify, Unable to run program: " + ProgramSettings.ProgramName);
                }
            if (RestoreWindow)
            {
                Program.MainForm.Show();
                // Show alone would leave a minimised window minimised; setting the state brings it
                // back into view.
                Program.MainForm.WindowState = FormWindowState.Maximized;
            }
            if (SendMail)
            {
                // Create subject and message
                MailMessage message = new MailMessage();
                message.CopyFrom(MailSettings);
                message.Subject = service.mailSubject;
                // The service text is appended to the body copied from the mail settings, after a
                // line break.
                message.Body += Constants.CrLf + service.mailContents;
                // Mail is sent to the configured server on the port of the Mail tab.
                SmtpClient client = new SmtpClient(MailSettings.ServerAddress, MailSettings.SmtpPort, message);
                // The same empty handler is passed for every outcome, so delivery results are
                // ignored.
                client.Fire(new VoidCallback(HandleFired), new VoidCallback(HandleFired), new VoidCallback(HandleFired), new VoidCallback(HandleFired));
            }
            if (PopupWindow)
                Program.PopupWindowForm.ShowMessage(service.popupMessage);
        } // Notify

        /// <summary>
        /// Called when the mail client reports back.
        /// </summary>
        public void HandleFired()
        {
        } // HandleFired

        /// <summary>
        /// Loads alarm from an XmlNode.
        /// </summary>
        /// <param name="node">XmlNode</param>
        public void ReadState(XmlNode node)
        {
            node = node.FirstChild;
            // The first child holds the alarm flags, the second the mail settings and the third
            // the program settings, the same order SaveAlarm writes them in; reordering either
            // side breaks loading.
            ReadAlarmProperties(node);
            node = node.NextSibling;
            MailSettings.LoadFromXml(node);
            node = node.NextSibling;
            ProgramSettings.ReadXml(node);
        } // ReadState
        /// <summary>
        /// Loads alarm from an XmlNode.
        /// </summary>
        /// <param name="node">XmlNode</param>
        public void ReadSettings(XmlNode node, SyncSettings settings)
        {
            // Settings read here are positional, so each flag must follow the previous one
            // exactly; a missing element leaves node null and the next InnerText throws.
            node = node.FirstChild;
            int version = Program.ConfigStore.GetVersion();
            // Files of version 220 carry a retry count before the flags, which must be consumed
            // first or every flag shifts by one.
            if (version == 220)
            {
                settings.Retries = System.Convert.ToInt32(node.InnerText);
                node = node.NextSibling;
            }
            // Flags are stored as integers, so "0" is false and any other number true; text such
            // as "true" throws a FormatException.
            BeepSpeaker = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
            node = node.NextSibling;
            RestoreWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
            node = node.NextSibling;
            SendMail = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
            node = node.NextSibling;
            AddToWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
            node = node.NextSibling;
            RunProgram = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
            // Files older than 230 have no popup element, so PopupWindow keeps its current value
            // instead of reading past the last flag.
            if (Program.ConfigStore.GetVersion() < 230) return;
            // Version supports popup
            node = node.NextSibling;
            PopupWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
        } // ReadSettings
        /// <summary>
        /// Sets default alarm properties
        /// </summary>
        public void Initialize()
        {
            MailSettings.Init();
            ProgramSettings.Reset();
            // PopupWindow is not reset here and keeps whatever value it had, true by default on a
            // new alarm.
            BeepSpeaker = true;
            RestoreWindow = true;
            AddToWindow = true;
            SendMail = true;
            RunProgram = false;
        } // Initialize
        /// <summary>
        /// Returns alarmproperties in an XmlNode structure.
        /// </summary>
        /// <returns>XmlNode structure</returns>
        public XmlNode SaveAlarm()
        {
            XmlNode xmlAlarm = XmlNodeFactory.CreateElement("alarmProperties", "");
            xmlAlarm.AppendChild(BuildAlarmNode());
            xmlAlarm.AppendChild(MailSettings.SaveToXml());
            xmlAlarm.AppendChild(ProgramSettings.WriteXml());
            return xmlAlarm;
        } // SaveAlarm
        /// <summary>
        /// Creates an XmlNode with alarm information.
        /// </summary>
        /// <returns>XmlNode structure.</returns>
        public XmlNode BuildAlarmNode()
        {
            XmlNode alarm = XmlNodeFactory.CreateElement("alarm", "");
            // Child order is what ReadAlarmProperties relies on, since it reads by position and
            // not by element name.
            alarm.AppendChild(XmlNodeFactory.CreateElement("beepSpeaker", BeepSpeaker));
            alarm.AppendChild(XmlNodeFactory.CreateElement("restoreWindow", RestoreWindow));
            alarm.AppendChild(XmlNodeFactory.CreateElement("sendMail", SendMail));
            alarm.AppendChild(XmlNodeFactory.CreateElement("addToWindow", AddToWindow));
            alarm.AppendChild(XmlNodeFactory.CreateElement("runProgram", RunProgram));
            alarm.AppendChild(XmlNodeFactory.CreateElement("popupWindow", PopupWindow));
            return alarm;
        } // BuildAlarmNode
        /// <summary>
        /// Loads alarm information from an XmlNode.
        /// </summary>
        /// <param name="node">XmlNode</param>
        public void ReadAlarmProperties(XmlNode node)
        {
            // Get alarm information
            node = node.FirstChild;
            // The element order here must match BuildAlarmNode: beep, restore, mail, log, program,
            // popup.
            BeepSpeaker = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));

            node = node.NextSibling;
            RestoreWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));

            node = node.NextSibling;
            SendMail = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));

            node = node.NextSibling;
            AddToWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));

            node = node.NextSibling;
            RunProgram = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));

            node = node.NextSibling;
            PopupWindow = System.Convert.ToBoolean(System.Convert.ToInt32(node.InnerText));
        } // ReadAlarmProperties
    } // Alarm
} // Lanneria
