using System;
using System.Windows.Forms;

namespace Lanneria
{
    /// <summary>
    /// Writes numbered, time-stamped debug lines to the text box of the main form.
    /// </summary>
    public class Logger : StateHolder
    {
        /// <summary>
        /// Add info to debugWindow
        /// </summary>
        /// <param name="s">Info string to be added to window.</param>
        public static void DebugInfo(string s)
        {
            AppendLog("DEBUG INFO " + s);
        }
        /// <summary>
        /// Add debug info to window.
        /// </summary>
        /// <param name="s">Debug text to be added to win</param>
        public static void AppendLog(string s)
        {
            // Trimming runs before the counter is bumped so the new line is never the one removed.
            TextUtils.LimitLines(Program.MainForm.alarmsTextBox);
            SharedCounter = SharedCounter + 1;
            TextBox textBox = Program.MainForm.alarmsTextBox;
            string[] messages;
            
            // Each line is counter, space, timestamp, colon and message, appended after the
            // existing text; for example "12 <time>: DEBUG INFO x".
            messages = new string[] { Program.MainForm.alarmsTextBox.Text, SharedCounter.ToString(), " ", DateTime.Now.ToString(), ": ", s, Constants.CrLf };

            textBox.Text = String.Concat(messages);
        }
    } // Logger
}
