using System.IO;    // For writing bug log file.
using System.Windows.Forms;

namespace Lanneria
{
    /// <summary>
    /// Handle exceptions and log them.
    /// </summary>
    public class ErrorLogger : StateHolder
    {
        static string logFileName = Application.StartupPath + "\\Lanneria.bug";

        /// <summary>
        /// Overload LogError with an exception argument - argument converted to string and LogError invoked.
        /// </summary>
        /// <param name="e">Exception item.</param>
        public static void LogError(System.Exception e)
        {
            LogError(e.ToString());
            return;       
        } // LogError
        /// <summary>
        /// Logs an error item to the log window and the bug file.
        /// </summary>
        /// <param name="item"></param>
        public static void LogError(string item)
        {
            TextUtils.LimitLines(Program.MainForm.errorsTextBox);

            // The timestamp is prefixed once here and shared by the window line and the file line.
            item = System.DateTime.Now.ToString() + " " + item;

            // Log window
            Program.MainForm.errorsTextBox.Text += item + Constants.CrLf;

            // The bug file is opened and closed on every call, so each error reaches disk even if
            // the program later ends abruptly.
            System.IO.TextWriter tw = System.IO.File.AppendText(logFileName);
            tw.WriteLine(item);
            tw.Close();
            // Appends the string generated above into the error txt file.
            return;
        } // LogError
    } // ErrorLogger
}
