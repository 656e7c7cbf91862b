/*
 * Parses MIB module text and creates a MibTreeNode for each object it defines. Constructing a
 * MibFile adds it to the shared Instances list; LoadFile reads its text, and Parse walks it word
 * by word through a window of three tokens that ReadToken shifts. Parse dispatches on the current
 * token to handlers that each consume one construct. The handlers that define an OID read its
 * braced value with ReadOidValue and name the node after the token before the keyword. Parsing
 * stops once END is the lookahead, and OidLookup finds an OID in the tree held by the SNMP
 * browser.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace Lanneria
{
	public class MibFile
	{
		private int position;

		/// <summary>
		/// previousToken, currentToken and nextToken slide one word per ReadToken; handlers take a
		/// definition's name from previousToken while its keyword is current, as with "sysDescr
		/// OBJECT-TYPE".
		/// </summary>
		private string previousToken;

		private string currentToken;

		private string nextToken;

		public static ArrayList Instances = new ArrayList();

		public string ModuleName;

		public string Content;

		public string FileName;

		public TreeNode Node;

		public MibFile(string varFileName)
		{
			this.FileName = varFileName;
			MibFile.Instances.Add(this);
		}

		public static void RegisterStandardFiles()
		{
			new MibFile("RFC1155-SMI.my");
			new MibFile("RFC1213-MIB.my");
			new MibFile("RFC1514.MIB");
			new MibFile("RDBMS.MIB");
			new MibFile("Application.mib");
			new MibFile("perfmib.mib");
		}

		public void LoadFile()
		{
			// MibsPath and FileName are joined as is, so MibsPath must end in a separator; a
			// missing file is skipped silently.
			string path = Program.MibsPath + this.FileName;
			if (!System.IO.File.Exists(path))
				return;
			this.ReadFile(path);
		}

		public void ReadFile(string path)
		{
			System.IO.TextReader reader = System.IO.File.OpenText(path);
			// The added space leaves whitespace after the last word, normally END, where
			// ReadToken's character loop stops.
			this.Content = reader.ReadToEnd() + " ";
			this.position = 0;
			reader.Close();
			this.Parse();
		}

		private void Parse()
		{
			// With nextToken empty, the first ReadToken leaves currentToken empty and the first
			// word as lookahead, so the first pass matches nothing.
			this.nextToken = "";
			ReadToken();
			// These are separate ifs, so once a handler has moved the window, later checks in the
			// same pass test the new current token. Handlers for OID definitions read their own
			// "::=", so the "::=" check only meets assignments such as "DisplayString ::= OCTET
			// STRING".
			do
			{
				if (this.currentToken == "IMPORTS")
				{
					this.SkipImports();
				}
				if (this.currentToken == "DEFINITIONS")
				{
					this.ReadModuleName();
				}
				if (this.currentToken == "OBJECT")
				{
					this.ParseObjectIdentifier();
				}
				if (this.currentToken == "OBJECT-TYPE")
				{
					this.ParseObjectType();
				}
				if (this.currentToken == "::=")
				{
					this.ParseAssignment();
				}
				if (this.currentToken == "TRAP-TYPE")
				{
					this.SkipTrapType();
				}
				if (this.currentToken == "MODULE-IDENTITY")
				{
					this.ParseModuleIdentity();
				}
				if (this.currentToken == "OBJECT-IDENTITY")
				{
					this.ParseObjectIdentity();
				}
				if (this.currentToken == "OBJECT-GROUP")
				{
					this.ParseObjectGroup();
				}
				if (this.currentToken == "NOTIFICATION-TYPE")
				{
					this.ParseNotificationType();
				}
				if (this.currentToken == "MODULE-COMPLIANCE")
				{
					this.ParseModuleCompliance();
				}
				ReadToken();
			}
			while (this.nextToken != "END");
		}

		/// <summary>
		/// A token holding a semicolon ends the list even when it is attached to a name, as in
		/// "RFC1155-SMI;".
		/// </summary>
		private void SkipImports()
		{
			do
			{
				ReadToken();
			}
			while (this.currentToken.IndexOf(";") < 0 && this.nextToken != "END");
		}

		/// <summary>
		/// Entered with "::=" current, this reads the assigned type and skips its body. With "X ::=
		/// OCTET STRING (SIZE (0..255))" it reads OCTET, STRING and the two size tokens; any type
		/// not listed is logged.
		/// </summary>
		private void ParseAssignment()
		{
			ReadToken();
			if (this.currentToken == "OCTET")
			{
				ReadToken();
				if (this.currentToken != "STRING")
				{
					ErrorLogger.LogError("GetType Unknown Assignment1 " + this.previousToken + " " + this.currentToken);
					return;
				}
				// A size clause such as "(SIZE (0..255))" is read as two tokens and skipped.
				if (this.nextToken[0] == '(')
				{
					ReadToken();
					ReadToken();
				}
				return;
			}
			if (this.currentToken == "SEQUENCE")
			{
				do
				{
					ReadToken();
				}
				while (this.currentToken != "}" && this.nextToken != "END");
				return;
			}
			if (this.currentToken == "INTEGER")
			{
				// A range without spaces, as in "INTEGER (0..65535)", is one token and one read
				// skips it; otherwise reading runs to the closing brace of an enumeration.
				if (this.nextToken[0] == '(')
				{
					ReadToken();
					return;
				}
				do
				{
					ReadToken();
				}
				while (this.currentToken != "}" && this.nextToken != "END");
				return;
			}
			if (this.currentToken == "OBJECT")
			{
				ReadToken();
				return;
			}
			if (this.currentToken == "TimeTicks")
			{
				return;
			}
			if (this.currentToken == "DisplayString")
			{
				return;
			}
			// Up to 20 characters, starting 10 before the read position and cut at the text's end,
			// show where the type was met.
			string excerpt = this.Content.Substring(this.position - 10, Math.Min(20, this.Content.Length - this.position + 10));
			ErrorLogger.LogError("GetType Unknown Assignment2 " + this.previousToken + " " + this.currentToken + " " + excerpt);
		}

		/// <summary>
		/// The final read moves past "::=" onto the token after it, so Parse's next read passes
		/// that value over.
		/// </summary>
		private void SkipTrapType()
		{
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			ReadToken();
		}

		/// <summary>
		/// Skips every clause up to "::=" and makes a node from the OID value alone; the four
		/// methods below do the same for their own keywords.
		/// </summary>
		private void ParseModuleIdentity()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		private void ParseObjectGroup()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		private void ParseModuleCompliance()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		private void ParseObjectIdentity()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		private void ParseNotificationType()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			do
			{
				ReadToken();
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		private void ParseObjectIdentifier()
		{
			string parent = "";
			string number = "";
			string name = this.previousToken;
			ReadToken();
			ReadToken();
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, "", "", "", "", this.ModuleName, 0);
		}

		/// <summary>
		/// Reads "{ parent number }" or "{ number }". With "{ 1 }", parent is empty and number is
		/// "1"; with "{ mib-2 4 }", parent is "mib-2" and number is "4". The two-part form also
		/// reads the closing brace. In a longer form such as "{ iso org(3) dod(6) 1 }" each
		/// "name(n)" becomes a node under the one before it, so parent is "dod" and number "1".
		/// </summary>
		private void ReadOidValue(ref string parent, ref string number)
		{
			ReadToken();
			string first = ReadToken();
			string second = ReadToken();
			if (second == "}")
			{
				parent = "";
				number = first;
				return;
			}
			parent = first;
			number = second;
			string token;
			// Later plain numbers are joined: "{ internet 4 1 }" gives parent "internet" and
			// number "4.1".
			while ((token = ReadToken()) != "}" && token != "END")
			{
				// A "name(n)" is split only when the token after it is read, so in "{ iso org(3)
				// }" number stays "org(3)".
				int open = number.IndexOf('(');
				if (open > 0)
				{
					new MibTreeNode(parent, number.Substring(0, open), number.Substring(open + 1).TrimEnd(')'), "", "", "", "", this.ModuleName, 0);
					parent = number.Substring(0, open);
					number = token;
				}
				else
					number = number + "." + token;
			}
		}

		private void ParseObjectType()
		{
			string name = this.previousToken;
			string description = "";
			string access = "";
			string index = "";
			string syntax = "";
			do
			{
				ReadToken();
				if (this.currentToken == "SYNTAX")
				{
					// Only the word after SYNTAX is kept: "SYNTAX OCTET STRING" records "OCTET",
					// and the remaining words are read by the loop.
					syntax = ReadToken();
				}
				if (this.currentToken == "ACCESS" | this.currentToken == "MAX-ACCESS")
				{
					access = ReadToken();
				}
				if (this.currentToken == "DESCRIPTION")
				{
					// Tokens are joined with single spaces, so line breaks collapse and quotes
					// stay; any clause between DESCRIPTION and INDEX or "::=" is added as well.
					do
					{
						description = description + ReadToken() + " ";
					}
					while (this.nextToken != "::=" && this.nextToken != "INDEX" && this.nextToken != "END");
				}
				if (this.currentToken == "INDEX")
				{
					// Skips "{" and joins the names with no separator: "INDEX { a, b }" gives
					// "a,b".
					ReadToken();
					do
					{
						index += ReadToken();
					}
					while (this.nextToken != "::=" && this.nextToken != "}" && this.nextToken != "END");
				}
			}
			while (this.currentToken != "::=" && this.nextToken != "END");
			string parent = "";
			string number = "";
			this.ReadOidValue(ref parent, ref number);
			new MibTreeNode(parent, name, number, syntax, description, index, access, this.ModuleName, 1);
		}

		private string ReadToken()
		{
			// After END appears in the lookahead the window stops moving, so a loop still reading
			// gets END instead of running off the end of the text; each loop also stops there.
			if (this.nextToken == "END")
			{
				return "END";
			}
			this.previousToken = this.currentToken;
			this.currentToken = this.nextToken;
			this.SkipWhiteSpace();
			this.nextToken = "";
			// Braces count as tokens by themselves even when written against a word; "{iso" gives
			// "{" and then "iso", and "iso}" gives "iso" and then "}".
			while (!this.IsWhiteSpace() && this.nextToken != "{" && this.nextToken != "}" && (this.nextToken == "" || "{}".IndexOf(this.Content[this.position]) < 0))
			{
				this.nextToken = this.nextToken + this.ReadChar();
			}
			return this.currentToken;
		}

		private bool IsWhiteSpace()
		{
			char c = this.Content[this.position];
			return c == ' ' || c == char.Parse(Constants.CarriageReturn) || c == char.Parse(Constants.LineFeed) || c == Constants.TabChar;
		}

		private char ReadChar()
		{
			char c = this.Content[this.position];
			this.position++;
			return c;
		}

		private void SkipWhiteSpace()
		{
			// An exception here is logged with the three tokens and not rethrown, so parsing goes
			// on from the position reached.
			try
			{
				if (this.position >= this.Content.Length)
					return;
				char c = this.Content[this.position];
				if (c == Constants.Space || c == Constants.CarriageReturnChar || c == Constants.LineFeedChar || c == Constants.TabChar)
				{
					this.position++;
					this.SkipWhiteSpace();
				}
				// c is still the character read before any recursion, and this length check keeps
				// position + 1 in range for the second dash.
				if (this.position >= this.Content.Length - 1)
					return;
				if (c == Constants.DashChar && this.Content[this.position + 1] == Constants.DashChar)
				{
					while (this.Content[this.position] != Constants.LineFeedChar)
					{
						this.position++;
					}
					this.SkipWhiteSpace();
				}
			}
			catch (Exception ex)
			{
				string message = ex.ToString() + " " + this.previousToken + " " + this.currentToken + " " + this.nextToken;
				ErrorLogger.LogError(message);
			}
		}

		public void ReadModuleName()
		{
			// With "M DEFINITIONS ::= BEGIN", this takes M as ModuleName and reads past "::=" and
			// BEGIN, so Parse does not treat that "::=" as an assignment.
			this.ModuleName = this.previousToken;
			ReadToken();
			ReadToken();
		}
	}

	/// <summary>
	/// Program.Oids: finds an OID in the MIB tree that the MIB files fill, which lives in the SNMP
	/// browser (FormSnmpMan.MibTree). Find gives the deepest node the OID reaches, as
	/// FindNodeByOid does, or null while no browser holds a loaded tree.
	/// </summary>
	public class OidLookup
	{
		public TreeNode Find(string oid)
		{
			FormSnmpMan browser = Program.SnmpManForm;
			if (browser == null || browser.IsDisposed || browser.MibTree.Nodes.Count == 0)
				return null;
			return browser.FindNodeByOid(oid);
		}
	}
}
