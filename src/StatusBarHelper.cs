/*
 * Sets or clears the text of the main form's status bar panels, each chosen by its index.
 */
using System.Windows.Forms;
namespace Lanneria
{
    public class StatusBarHelper
    {
        public static void ClearAllPanels()
        {
            // Stops before the last panel, so the last panel's text is kept.
            for (int i = 0; i < Program.MainForm.statusBar.Panels.Count - 1; i++)
				Program.MainForm.statusBar.Panels[i].Text = "";
        }

        public static void ClearPanel(int index) => Program.MainForm.statusBar.Panels[index].Text = "";

        public static void SetPanelText(string text, Cursor cursor, int index) => Program.MainForm.statusBar.Panels[index].Text = text;

        public static void SetFirstPanelText(string text) => Program.MainForm.statusBar.Panels[0].Text = text;
    }
}
