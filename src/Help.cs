namespace Lanneria
{
	/// <summary>
	/// Explanation texts shown on the explanation line of the dialogs. Inside namespace Lanneria
	/// this name hides System.Windows.Forms.Help, so the help file is opened through the
	/// qualified name.
	/// </summary>
	public class Help
	{
		/// <summary>
		/// The Interval field of the Monitor tab: the minutes between two polls of a service,
		/// as MinuteValidator checks it.
		/// </summary>
		public const string HistoryIntervalsExplain = "Integer >=1 and <= 60: the number of minutes between two polls of the service.";
	}
}
