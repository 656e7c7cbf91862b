using System.Windows.Forms;

namespace Lanneria
{
	/// <summary>
	/// A semicolon-separated list of recipients.
	/// </summary>
	public class RecipientList
	{
		protected string text = "";

		public RecipientList()
		{
		}

		public void CopyFrom( RecipientList list )
		{
			text = list.text;
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public override string ToString()
		{
			return Text;
		}

		/// <summary>
		/// Returns the help text for recipient lists.
		/// </summary>
		/// <returns></returns>
		public static string GetHelpText()
		{
			return "The recipients in this list, separated by ; .";
		}


		/// <summary>
		/// Validates the recipient list in a text box and marks the box accordingly.
		/// </summary>
		public static bool Validate( System.Windows.Forms.TextBox tb )
		{
			RecipientList recipientList = new RecipientList();

			recipientList.Text = tb.Text;
			bool ret = recipientList.Validate();

			ValidationHighlighter.ShowValidationColor( tb, ret );
			return ret;
		}


		/// <summary>
		/// Checks that every recipient in the list is a valid e-mail address.
		/// </summary>
		public  bool Validate()
		{
			bool ret = true;
			int recipientCount = Count;

			for ( int i=1; ((i<=recipientCount) & ret); i++)
			{
				ret = EmailValidator.IsValidEmail( GetItem( i ) );
			}

			return ret;
		}

		/// <summary>
		/// Returns the number of recipients in this string
		/// </summary>
		public int Count
		{
			get
			{
				int separators = 0;

				for ( int i = 0; i < Text.Length; i++ )
				{
					if ( Text[i] == char.Parse( ";" ) )
						separators++;
				}

				return separators + 1;
			}
		}

		/// <summary>
		/// Returns the recipient at the given position, starting at 1.
		/// </summary>
		public  string GetItem(int n)
		{
			return TextUtils.ReadField( Text, n, ";" );
  		}
	}
}
