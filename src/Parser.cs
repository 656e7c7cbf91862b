/*
 * Checks text-box input and tints the box by the result, edits diagram text in place, and reads
 * and writes model and per-day response files. Most validators test the string in a static method,
 * and a companion method passes the result to ValidationHighlighter to set the box colour.
 * InlineEditor is placed over a diagram element by ShowFor, which records the target. On Enter it
 * writes the text back to that target; a host label that is not an IP address is resolved through
 * DNS in the background. ModelFile keeps the file name, writer and reader, and a buffer of pending
 * lines that FlushLines appends after a header. ResponseArchive names its day files from the
 * current model name plus "_yyyy_MM_dd.res".
 */
namespace Lanneria
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	public class FileExistsValidator : TypeBase
	{
		public static bool ValidateFileOrEmpty(TextBox textBox)
		{
			// The non-short-circuit | evaluates both tests. An empty box counts as valid, so the
			// field is optional, but any other text must name an existing file.
			var valid = File.Exists(textBox.Text) | textBox.Text == "";

			// The colour is set before returning, so the box shows the result even if the caller
			// ignores the return value.
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
	}
	public class MinuteValidator : TypeBase
	{
		public override int getUniqueId() { return 7; }
		    
		public static bool IsValidMinute(TextBox textBox)
		{
			// The static bounds below are passed unchanged to IntegerRangeType.Validate, which
			// decides the result. Each range validator in this file follows the same pattern with
			// its own pair of fields.
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
    	
		static int minValue = 1;
		static int maxValue = 60;
	}
	public class ProgressValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 11; }
		    
		public static bool IsValidProgress(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
    	
		static int minValue = 1;
		static int maxValue = 100;
	}
	public class ScaleValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 10; }
		    
		public static bool IsValidScale(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
    	
		static int minValue = 1;
		static int maxValue = 2;
	}
	public class PortValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 8; }
		    
		public static bool IsValidPort(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
		
		/// <summary>
		/// The text "A valid portnumber" is joined directly to the message IntegerRangeType builds
		/// for 0 and 65535.
		/// </summary>
		public static string GetPortMessage()
		    { return  "A valid portnumber" + IntegerRangeType.GetRangeMessage(minValue, maxValue); }
    		
		static int minValue = 0;
		static int maxValue = 65535;
	}	
	public class MaxLengthValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 6; }
		    
		public static bool IsWithinMaxLength(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
		
		static int minValue = 0;
		static int maxValue = 2000;
	}
	public class RatioValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 9; }
		    
		public static bool IsValidRatio(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
    	
		static int minValue = 1;
		static int maxValue = 100;
	}
	public class WidthValidator : IntegerRangeType
	{
		public override int getUniqueId() { return 5; }
		    
		public static bool IsValidWidth(TextBox textBox)
		{
			return IntegerRangeType.Validate(textBox, minValue, maxValue);
		}
    	
		static int minValue = 8;
		static int maxValue = 400;
	}
	public class EmailValidator : TypeBase
	{
		public override int getUniqueId() { return 14; }
		    
		public static bool ValidateEmailBox(TextBox textBox)
		{
			var valid = IsValidEmail(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidEmail(string text)
		{
			// The text is split only at the first "@". Any later "@" stays in the domain part, and
			// IsValidIdentifier does not reject it.
			int atIndex = text.IndexOf("@");
			if (atIndex < 0) return false;

			var user = text.Substring(0, atIndex);
			var domain = text.Substring(atIndex + 1);
			// Both parts must be non-blank with no tab or space. For example, "a@b" passes, while
			// "@b" fails because the user part is empty.
			var userValid = IdentifierValidator.IsValidIdentifier(user);
			var domainValid = IdentifierValidator.IsValidIdentifier(domain);
			var valid = userValid & domainValid;
			return valid;
		}
	}
	public class IpAddressValidator : TypeBase
	{
  		public override int getUniqueId() { return 12; }
		    
		public static bool ValidateIpAddressBox(TextBox textBox)
		{
			var valid = IsValidIpAddress(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidIpAddress(string text)
		{
			// A dot is appended so that every part, including the last, ends in a dot. This means
			// IndexOf always finds one while text is non-empty, and the loop ends once the final
			// part is cut off.
			text += ".";
			var count = 0;

			while (text != "")
			{
				var dotIndex = text.IndexOf(".");
				var part = text.Substring(0, dotIndex);
				count++;
				if (!IntegerType.Validate(part)) return false;
				// Each part is range-checked only after IntegerType.Validate accepts it, so
				// Convert.ToInt32 runs only on text that check passed.
				if (Convert.ToInt32(part) < 0) return false;
				if (Convert.ToInt32(part) > 255) return false;
				text = text.Substring(dotIndex + 1);
			}

			return count == 4;
		}
	}	
	public class NameValidator : TypeBase
	{
		public override int getUniqueId() { return 2; }
		    
		public static bool IsValidName(string text)
		{
			// Unlike IsValidIdentifier, spaces inside the name are allowed. Only blank text and
			// tabs are rejected.
			return text.Trim().Length > 0 & text.IndexOf(Constants.Tab) < 0;
		}
		    
		public static bool ValidateNameBox(TextBox textBox)
		{
			var valid = IsValidName(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
	}	
	/// <summary>
	/// This class does not derive from TypeBase and has no unique id.
	/// </summary>
	public class RequiredValidator
	{
		public static bool ValidateRequiredBox(TextBox textBox)
		{
			var valid = IsNotEmpty(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsNotEmpty(string text)
		{
			// This is an exact comparison with the empty string, so text of only spaces passes.
			return text != "";
		}
	}
	public class IdentifierValidator : TypeBase
	{
		public override int getUniqueId() { return 1; }
		    
		public static bool ValidateIdentifierBox(TextBox textBox)
		{
			var valid = IsValidIdentifier(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidIdentifier(string text)
		{	
			// Trim makes whitespace-only text count as empty. Inside the text, only tab and space
			// are rejected; other characters such as line breaks pass.
			var notEmpty = text.Trim().Length > 0;
			var noTab = text.IndexOf(Constants.Tab) < 0;
			var noSpace = text.IndexOf(" ") < 0;
			return notEmpty & noTab & noSpace;
		}
	}
	public class HostNameValidator : TypeBase
	{
		public override int getUniqueId() { return 16; }
		    
		public static bool ValidateHostNameBox(TextBox textBox)
		{
			var valid = IsValidHostName(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidHostName(string text)
		{
			// This uses the same dot-appending walk as IsValidIpAddress. However, there is no
			// four-part count and no 0–255 range, only the IntegerType.Validate check on each
			// part.
			text += ('.').ToString();
			while (text != "")
			{
				var dotIndex = text.IndexOf(".");
				var part = text.Substring(0, dotIndex);		
				var partValid = IntegerType.Validate(part);
				if (!partValid) return false;
  				text = text.Substring(dotIndex + 1);
  			}
  		    
  		    return true;
		}
	}	
	public class HostValidator : TypeBase
	{
		public override int getUniqueId() { return 15; }
		    
		public static bool ValidateHostBox(TextBox textBox)
		{
			var valid = IsValidHost(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidHost(string text)
		{
			// A host is accepted exactly when IsValidHostName accepts it.
			return HostNameValidator.IsValidHostName(text);
		}
	}
	public class TimeValidator : TypeBase
	{
		public override int getUniqueId() { return 17; }

		public static bool ValidateTimeBox(TextBox textBox)
		{
			var valid = IsValidTime(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsValidTime(string text)
		{
			// The separator comes from the current culture, so the accepted format follows the
			// user's locale. For example, with ":" the text "9:30" gives hour 9 and minute 30.
			var separatorIndex = text.IndexOf(System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator);
		    if (separatorIndex < 0) return false;
		    var hourText = text.Substring(0, separatorIndex);		
		    // Everything after the first separator is treated as the minute text.
		    var minuteText = text.Substring(separatorIndex + 1);		
		    var hourValid = IntegerType.Validate(hourText);
		    var minuteValid = IntegerType.Validate(minuteText);
		    if (hourValid & minuteValid)
		    {
		    	var hour = Convert.ToInt32(hourText);
		    	var minute = Convert.ToInt32(minuteText);
		    	// Hours must be 0–23 and minutes 0–59. Text that fails either integer check
		    	// returns false without conversion.
		    	if (hour >= 0 & hour <= 23 &	minute >= 0 & minute <= 59) return true;
		    	return false;
		    }
		    
		    return false;
		}
	}	
	public class AnyValueValidator : TypeBase
	{
		public override int getUniqueId() { return 18; }
		    
		public static bool ValidateAnyBox(TextBox textBox)
		{
			var valid = IsAnyValue(textBox.Text);
			ValidationHighlighter.ShowValidationColor(textBox, valid);
			return valid;
		}
    	
		public static bool IsAnyValue(string text)
		{
			// Every string is accepted, so ValidateAnyBox always sets the normal background.
			return true;
		}
	
		public override string ToString()
		{
			return "a string";
		}
	}	
	public class ValidationHighlighter
	{
		public static void ShowValidationColor(TextBox textBox, bool valid)
		{
			// Constants.BackColor is also what InlineEditor.ShowFor resets its own colour to.
			if (valid) textBox.BackColor = Constants.BackColor;
			else textBox.BackColor = Constants.HighlightColor;
		}
	}
	public partial class InlineEditor : TextBox
	{
		public InlineEditor()
		{
			// The editor starts hidden inside the main form's container panel. Program.MainForm
			// and its panel must already exist when the editor is constructed.
			this.KeyUp += new KeyEventHandler(OnEditorKeyUp);
			this.Visible = false;
			this.Parent = Program.MainForm.containerPanel;
		}
		public void ShowFor(Object target)
		{
			// Layout is suspended while position, size and text are set, then resumed once at the
			// end.
			this.SuspendLayout();
			this.BackColor = Constants.BackColor;
			// The target is kept so that OnEditorKeyUp can write the text back to the same object
			// later.
			currentTarget = target;
			if (target is TextElement)
			{
				var element = (TextElement)target;
				var bounds = element.gDimension;
				this.Left = bounds.Left;
				this.Top = element.gDimension.Top;
				this.Text = element.Text;
				// Every branch makes the editor 14 pixels wider than the element's gDimension.
				// Only a TextElement gets a multiline box, and only it also gets its height set,
				// 14 pixels taller.
				this.Width = element.gDimension.Width + 14;
				this.Multiline = true;
				var size = element.gDimension;
				this.Height = size.Height + 14;
			}
			if (target is Segment)
			{
				var left = ((Segment)target).View.gDimension;
				this.Left = left.Left;
				var top = ((Segment)target).View.gDimension;
				this.Top = top.Top;
				this.Multiline = false;
				this.Text = ((Segment)target).View.Text;
				var width = ((Segment)target).View.gDimension;
				this.Width = width.Width + 14;
			}
			// For an Annotation, the editor is placed and sized from its Bubble, and Location sets
			// Left and Top together.
			if (target is Annotation)
			{
				var bounds = ((Annotation)target).Bubble.gDimension;
				var location = bounds.Location;
				this.Location = location;
				this.Multiline = false;
				this.Text = ((Annotation)target).Bubble.Text;
				var size = ((Annotation)target).Bubble.gDimension;
				this.Width = size.Width + 14;
			}
			if (target is HostItem)
			{
				var left = ((HostItem)target).Graphic.gDimension;
				this.Left = left.Left;
				var top = ((HostItem)target).Graphic.gDimension;
				this.Top = top.Top;
				// A host shows LabelText() rather than the Text of its Graphic.
				this.Text = ((HostItem)target).LabelText();
				var width = ((HostItem)target).Graphic.gDimension;
				this.Width = width.Width + 14;
				this.Multiline = false;
			}
			if (target is Balloon)
			{
				var left = ((Balloon)target).Label.gDimension;
				this.Left = left.Left;
				var top = ((Balloon)target).Label.gDimension;
				this.Top = top.Top;
				this.Text = ((Balloon)target).Label.Text;
				var width = ((Balloon)target).Label.gDimension;
				this.Width = width.Width + 14;
				this.Multiline = false;
			}
			// The element bounds are in scrolled-content coordinates. In WinForms,
			// AutoScrollPosition is zero or negative when scrolled, so adding it maps them to the
			// visible panel. For example, Top 500 scrolled down by 200 becomes 300.
			this.Left = this.Left + Program.MainForm.containerPanel.AutoScrollPosition.X;
			this.Top = this.Top + Program.MainForm.containerPanel.AutoScrollPosition.Y;
			this.Visible = true;
			// The editor takes focus and selects its text, so typing replaces the old label at
			// once.
			this.Focus();
			this.SelectAll();
			this.BringToFront();
			this.ResumeLayout();
		}

		/// <summary>
		/// Enter writes the text back to what ShowFor showed; an interface label that is not an IP
		/// address is taken as a DNS name and resolved, OnHostResolved then sets the address.
		/// Escape drops the edit.
		/// </summary>
		private void OnEditorKeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					HideEditor();
					return;
				}
				if (e.KeyCode != Keys.Enter)
					return;
				// In the multiline memo box Enter has already put a line break into the text.
				var text = this.Text.Trim();
				// Each kind of target is written through its own property. An Annotation gets
				// Caption and a Balloon gets Text, rather than the Text of the Bubble or Label
				// shown in ShowFor.
				if (currentTarget is TextElement)
					((TextElement)currentTarget).Text = text;
				if (currentTarget is Segment)
					((Segment)currentTarget).View.Text = text;
				if (currentTarget is Annotation)
					((Annotation)currentTarget).Caption = text;
				if (currentTarget is Balloon)
					((Balloon)currentTarget).Text = text;
				if (currentTarget is HostItem)
				{
					var host = (HostItem)currentTarget;
					// A valid IP address becomes the label at once. Any other non-empty text is
					// stored as DnsName and resolved asynchronously, with the host passed as the
					// async state. Empty text leaves the host unchanged.
					if (IpAddressValidator.IsValidIpAddress(text))
						host.SetLabel(text);
					else if (text != "")
					{
						host.DnsName = text;
						System.Net.Dns.BeginResolve(text, new System.AsyncCallback(OnHostResolved), host);
					}
				}
				// Marking the model modified makes PromptSaveChanges and SaveIfNamed treat it as
				// unsaved.
				Program.MibLoader.Modified = true;
				// The editor is hidden before the property panes are refreshed for the edited
				// kind. A TextElement gets no property refresh.
				HideEditor();
				if (currentTarget is Segment)
					Program.MainForm.ShowSegmentProperties((Segment)currentTarget);
				if (currentTarget is Annotation || currentTarget is HostItem)
					Program.MainForm.RefreshNodeProperties();
				if (currentTarget is Balloon)
					Program.MainForm.ShowConnectionProperties((Balloon)currentTarget);
			}
			catch (System.Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}
  
		public static void HideEditor()
		{
			// This acts on the shared Program.Editor instance. The grid is redrawn only when the
			// editor was visible, so repeated calls do nothing.
			if (Program.Editor.Visible)
			{
				Program.Editor.Visible = false;
				DrawingPanel.DrawGrid();
			}
		}
		public void OnHostResolved(System.IAsyncResult result)
		{
			// Called on the DNS callback thread, it goes on on the UI thread, which alone may draw
			// the label and grid. A name that does not resolve (or has no addresses) is only
			// logged.
			if (Program.MainForm.InvokeRequired)
			{
				// The same IAsyncResult is passed again, so the second call on the UI thread ends
				// the same lookup.
				Program.MainForm.BeginInvoke(new System.AsyncCallback(OnHostResolved), result);
				return;
			}
			try
			{
			var hostEntry = System.Net.Dns.EndResolve(result);
			// The label is only updated while Annotation.GetCurrent() returns an object. The first
			// address in the list becomes the label.
			if (Annotation.GetCurrent() != null)
			{
				var item = (HostItem)result.AsyncState;
				var address = hostEntry.AddressList[0].ToString();
				item.SetLabel(address);
				DrawingPanel.DrawGrid();
			}
			HideEditor();
			}
			catch (System.Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}
		
		/// <summary>
		/// This is set by ShowFor and read by OnEditorKeyUp; it stays set after the editor is
		/// hidden.
		/// </summary>
		public object currentTarget;
	}	
	public class NamedTreeNode : TreeNode
	{
		public NamedTreeNode(string aString) : base(aString) 
		{
		}
		
		/// <summary>
		/// The walk casts every parent to NamedTreeNode, so the tree above this node must be built
		/// only from this type. A node that is itself at the top returns null rather than itself.
		/// </summary>
		public NamedTreeNode FindRootNode()
		{
		    var node = this;
			while (node.Parent != null)
			{
			    var parent = (NamedTreeNode)node.Parent;
				node = parent;
			}

			if (node == this) return null;
			else return node;
		}
		
		/// <summary>
		/// This links the tree node to a FieldDef in the model.
		/// </summary>
		public FieldDef ModelReference;
	}		
	public class ModelFile
	{
		protected string fileName;
		public string fileType;
		private int versionNumber;
		public TextWriter writer;
		public TextReader reader;
		public System.Collections.ArrayList lines = new System.Collections.ArrayList();
		/// <summary>
		/// This holds the version text read from the file. It starts empty, so a new model whose
		/// AppVersion is not empty counts as needing a save.
		/// </summary>
		private string versionText = "";

		public ModelFile()
		{
		}

		/// <summary>
		/// Returns true when the caller may go on, and false when it must stop: on Cancel, on a
		/// failed or cancelled save, or on an exception.
		/// </summary>
		public bool PromptSaveChanges()
		{
			try
			{
				var modified = Program.MibLoader.Modified;
				// A model read from a file of another version prompts even if nothing was edited.
				if (modified | versionText != Program.AppVersion)
				{
					var answer = MessageBox.Show("Do you want to save this " + Program.AppName + " model ?", "Lanneria", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (answer == DialogResult.Cancel) return false;
					switch (answer)
					{
						case DialogResult.Yes:
							// The same condition holds inside SaveIfNamed, so this either saves
							// under the current name or asks for a name. Cancelling Save As
							// returns false, which stops the caller.
							if (SaveIfNamed()) return true;
							return false;
						case DialogResult.No:
							return true;
						default:
							return true;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
				return false;
			}
		}

		public bool SaveIfNamed()
		{
			try
			{
				var modified = Program.MibLoader.Modified;
				// When nothing changed and the version matches, this returns false without saving.
				// Callers must not read false as an error.
				if (modified | FileVersion != Program.AppVersion)
				{
					// This file name marks a model that has never been named, so the user is asked
					// for one.
					if (fileName == "ModelWithNoName.mdl") return SaveAs();
					Save();
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
				return false;
			}
		}

		public string FileVersion
		{
			get { return versionText; }
		}

		public void OpenModel()
		{
			try
			{
				// The && short-circuits, so the file dialog only opens once the user has agreed to
				// leave the current model.
				if (PromptSaveChanges() && ChooseModelFile(ref fileName))
				{
					// ChooseModelFile has already stored the name in the field by ref. The copy is
					// passed to SetName after ClearAll, so an override of SetName runs on the
					// cleared model. Load's return value is not checked; only an exception
					// triggers the fallback.
					var chosenName = fileName;
					Program.MibLoader.ClearAll();
					SetName(chosenName);
					// A file that fails to load is logged and falls back to a new model, as at
					// start, so the model is never left without a page.
					try
					{
						Load();
					}
					catch (Exception ex)
					{
						ErrorLogger.LogError(ex);
						Program.MibLoader.LoadNewModel();
						Page.CurrentPage = (Page)Page.Pages[0];
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
			}
		}

		/// <summary>
		/// aFileName is only changed when the user clicks OK and Valid accepts the file. The using
		/// block disposes the dialog on every path.
		/// </summary>
		public bool ChooseModelFile(ref string aFileName)
		{
			using (var dialog = new OpenFileDialog())
			{
				dialog.InitialDirectory = Program.ModelsPath;
				dialog.Filter = "Model files (*.mdl)|*.mdl";
				if (dialog.ShowDialog() != DialogResult.OK) return false;

				if (Valid(dialog.FileName))
				{
					aFileName = dialog.FileName;
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// This can be overridden for stricter checks. A missing file shows an error box that names
		/// fileType.
		/// </summary>
		public virtual bool Valid(string FileName)
		{
			if (!File.Exists(FileName))
			{
				var message = fileType + " file " + FileName + " not available.";
				MessageBox.Show(message, "Lanneria", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else
				return true;
		}

		public virtual bool Load() { return true; }

		public virtual void SetName(string aName) { fileName = aName; }

		public string GetName()
		{
		    return fileName;
		}
		
		public int GetVersion() { return versionNumber; }

		/// <summary>
		/// Known version texts map to numbers. "2.20" becomes 220 and "2.30" becomes 230, while any
		/// other text, including empty, becomes 100; for example, "2.25" gives 100.
		/// </summary>
		public void SetVersionText(string text)
		{
			versionText = text;
			versionNumber = 100;
			if (versionText == "") versionNumber = 100;
			if (FileVersion == "2.20") versionNumber = 220;
			if (FileVersion == "2.30") versionNumber = 230;
		}

		public void WriteHeader()
		{
			// Opening for append creates the file if it is missing. The writer is closed at once,
			// and OpenForAppend reopens it to write the five header lines.
			writer = File.AppendText(fileName);
			if (writer != null)
			{
				writer.Close();
				if (OpenForAppend())
				{
					writer.WriteLine("[Properties]");
					writer.WriteLine("Application=" + Program.AppName);
					writer.WriteLine("Version=" + Program.AppVersion);
					writer.WriteLine("FileType=" + fileType);
					writer.WriteLine("[Data]");
					writer.Close();
				}
				else
				{
					var message = "RootFile, CreateFile, cannot create file " + fileName;
					ErrorLogger.LogError(message);
				}
			}
		}

		public bool OpenForAppend()
		{
			// Unlike OpenForRead, the & evaluates IsFileLocked even when the file is missing. On
			// success, the caller owns the open writer and must close it.
			if (FileExists() & !IsFileLocked())
			{
				writer = File.AppendText(fileName);
				return true;
			}
			else
				return false;
		}

		public void FlushLines()
		{
			// An empty buffer returns before the file is touched, so no header is written and no
			// file is created.
			if (lines.Count == 0) return;
			if (!FileExists()) WriteHeader();
			// If the file cannot be opened, the buffered lines are kept and written by the next
			// flush.
			if (!OpenForAppend())
			{
				return;
			}
			// Lines are appended in the order they were added, after any header, and the buffer is
			// cleared only once all have been written.
			for (var i = 0; i <= lines.Count - 1; i++)
				writer.WriteLine(lines[i]);

			lines.Clear();
			writer.Close();
		}

		public bool FileExists() { return File.Exists(fileName); }

		public bool IsFileLocked()
		{
			try
			{
				// The file is probed by opening it for append. Any exception counts as locked, and
				// a missing file is created as a side effect.
				var testWriter = File.AppendText(fileName);
				testWriter.Close();
				return false;
			}
			catch (Exception)
			{
				return true;
			}
		}

		public bool OpenForRead()
		{
			// Short-circuit &&, so IsFileLocked does not create an empty file for a missing day.
			if (FileExists() && !IsFileLocked())
			{
				// The reader is left open for the caller, who reads it through fields such as
				// Stream and must close it.
				var textReader = File.OpenText(fileName);
				this.reader = textReader;
				return true;
			}
			else
				return false;
		}

		public bool SaveAs()
		{
			try
			{
				var dialog = new SaveFileDialog();
				var modelsPath = Program.ModelsPath;
				var filter = "Model files (*.mdl)|*.mdl";
				dialog.InitialDirectory = modelsPath;
				dialog.Filter = filter;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					var chosenName = dialog.FileName;
					// The new name is set before Save, so Save writes to the chosen file.
					SetName(chosenName);
					this.Save();
					return true;
				}
				else return false;
			}
			catch (Exception ex)
			{
				ErrorLogger.LogError(ex);
				return false;
			}
		}

		public virtual void Save()
		{
		}
	}
	public class ResponseArchive : ModelFile
	{
		public ResponseArchive()
		{
		    
		}			
		
		/// <summary>
		/// Only ".res" files whose prefix equals the current config's model name are listed. The
		/// prefix is the file name without its last 15 characters, which is the length of
		/// "_yyyy_MM_dd.res".
		/// </summary>
		public static Object[] GetResponseFiles()
		{
		    var configName = Program.ConfigStore.GetName();
			var modelName = Path.GetFileNameWithoutExtension(configName);
			
			var dates = new System.Collections.ArrayList();
			var files = Directory.GetFiles(Program.ResponsesPath);
			// The folder gives the names in no set order; "_yyyy_MM_dd" sorts them by date.
			Array.Sort(files, StringComparer.Ordinal);
			for (var i = 0; i < files.Length; i++)
			{
				var file = files[i];
				var extension = Path.GetExtension(file);
				if (extension == ".res")
				{
					var name = Path.GetFileName(file);
					var prefix = name.Substring(0, name.Length - 15);
				
					if (prefix == modelName)
					{
						var datePart = GetDatePartOfName(name);
						// The date part has the form yyyy_MM_dd, so the year is at 0, the month at
						// 5 and the day at 8.
						var month = Convert.ToInt32(datePart.Substring(5, 2));
						var day = Convert.ToInt32(datePart.Substring(8, 2));
						var year = Convert.ToInt32(datePart.Substring(0, 4));
						
						var date = new DateTime(year, month, day);
						// Dates are returned as short date strings in the current culture, in date
						// order, the order the report's day range and the date lists rely on.
						dates.Add(date.ToShortDateString());						
					}
				}
			}

			var result = new Object[dates.Count];
			dates.CopyTo(result);
			return result;
		}

		public static string GetDatePartOfName(string name)
		{
			var baseName = Path.GetFileNameWithoutExtension(name);
			// This returns the last 10 characters of the name without extension, which is the
			// yyyy_MM_dd suffix.
			return baseName.Substring(baseName.Length - 10, 10);
		}

		public string BuildResponseFileName(DateTime date)
		{
			var modelName = Path.GetFileNameWithoutExtension(Program.ConfigStore.GetName());
			var format = "_yyyy_MM_dd";
			// This sets the fileName field as well as returning it, so later OpenForRead or
			// FlushLines calls act on this day's file.
			this.fileName = modelName + date.ToString(format) + ".res";
			var basePath = Program.BasePath;
			var folder = "Responses\\";
			// Program.BasePath is joined without a separator, so it must already end with one.
			this.fileName = basePath + folder + fileName;
			return fileName;
		}		

		private bool readOpened;

		/// <summary>
		/// Opens the day file of the current model for the date, as ServiceTable.ReadDataFile does;
		/// CheckSuccess then tells whether it opened, and Stream reads it from the first header
		/// line on.
		/// </summary>
		public void NewStreamRead(DateTime date)
		{
			BuildResponseFileName(date);
			// This records whether the open succeeded, so CheckSuccess reports on the latest call.
			readOpened = OpenForRead();
		}

		public bool CheckSuccess() { return readOpened; }

		public TextReader Stream
		{
			// This returns the reader from the last successful OpenForRead.
			get { return reader; }
		}
	}
	public class ResponseDirectory : ResponseArchive
	{
		public ResponseDirectory()
		{
			// This value goes into the FileType header line and into Valid's "not available"
			// message.
			fileType = "Responses";
		}
	}
}
