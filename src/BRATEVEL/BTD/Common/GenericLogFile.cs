using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using BRATEVEL.Common;

namespace BRATEVEL.BTD.Common
{
	/// <summary>
	/// Writes a log of events and errors to Console, TextBox (multi-line), Message Box and File
	/// New output options can be added in the future
	/// </summary>

	public class GenericLogFile
	{
		#region Private Members

		public GenericLogFile.OptionFlags ConsoleOptions; // Can't be defaulted due to been changed before loading the saved state from the ini file

		/// <summary>
		/// Each category is a single bit, so the destination masks below select categories with a
		/// bitwise AND.
		/// </summary>
		public const ushort CategoryGeneral = 1; //categories must be in range 2^0-2^15 (and assume they can be binary ANDed)
		public const ushort CategoryLogging = 2; //categories must be in range 2^0-2^15 (and assume they can be binary ANDed)
		public const ushort CategoryAll = 0xFFFF;
		/// <summary>
		/// All categories except CategoryLogging, which is bit value 2. The logger's own error
		/// reports therefore reach only the console by default.
		/// </summary>
		public const ushort CategoryAllButLogging = 0xFFFF - 2;

		/// <summary>
		/// The levels the server connection logs at, as SW debug log categories: debug levels are the
		/// server's rx, tx and terminal traffic.
		/// </summary>
		public static class ErrorLevel
		{
			public const ushort Serious = (ushort)SwDebug.LogCategories.UnhandledError;
			public const ushort Normal = (ushort)SwDebug.LogCategories.ServerIOError;
			public const ushort Debug = (ushort)SwDebug.LogCategories.ServerRx;
			public const ushort Debug1 = (ushort)SwDebug.LogCategories.ServerTx;
			public const ushort Debug2 = (ushort)SwDebug.LogCategories.ServerRxTerminal;
			public const ushort Debug3 = (ushort)SwDebug.LogCategories.ServerTxTerminal;
		}
		
		public int AutoNewFilePeriodSeconds;  // Automatically start a new log file at 0, this many seconds and so on. If 0, manual new log files are required. Must be a whole 60 second boundary
		private DateTime currentLogFileTime;
		private DateTime filePeriodStart; // If automatically switching files, then this is the time for the file in use, 0 if manual file management
		private string folderPath;        // So can automatically delete older files, and detect NEW files
		private string prefix;
		private StreamWriter TW;
		private TextBox outputTextBox = null;
		private bool FileErrorReported = false;
		private bool TextBoxErrorReported = false;
		private bool UpdatingTextBox = false;
		private DateTime lastDeleteCheck = new DateTime(); //0 time

		//User configurable options
		public OptionFlags FileOptions = OptionFlags.OutputDateTime; // Can't be defaulted due to been changed before loading the saved state from the ini file
		public OptionFlags TextBoxOptions = OptionFlags.ClearEnabled; // Can't be defaulted due to been changed before loading the saved state from the ini file
		public OptionFlags MessageBoxOptions = OptionFlags.VerboseExceptions; // Can't be defaulted due to been changed before loading the saved state from the ini file
		public ushort FileCategories = CategoryAllButLogging; // Categories to be written to the log file
		public ushort ConsoleCategories = CategoryAll; // Categories to be written to the console
		public ushort TextBoxCategories = CategoryAllButLogging; // Categories to be written to the textBox log
		public ushort MessageBoxCategories = CategoryAllButLogging; // Categories to be written to the message box
		public string NewLineReplacement = "||"; // What to replace linebreaks with, if option chosen
		public int TextBoxMaxLines = 100; // Maximum number of lines shown in the text box, when options AddToTop selected may be limited display update speed (evey new line redraws entire box)
		private string logFilePath = ""; // So requests to change the format during a log file are ignored until a new log file
		private string[] outputTextBoxLines = new string[0];

		//Threading
		private readonly object fileWriteLock = new object();
		private readonly object consoleLock = new object();
		private readonly object textBoxLock = new object();
		private readonly object messageBoxLock = new object();

		#endregion

		#region Properties

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Constructor
		/// </summary>
		public GenericLogFile()
		{
        }

		#endregion

		#region Private Functions

		/// <summary>
		/// Opens a new (auto-generated file name) 
		///  for the log file, ready for output
		/// </summary>
		/// <param name="FolderPath">Folder path for the log files</param>
		/// <param name="Prefix">Leading part of generated log file name</param>
		/// <param name="LogFileTime">UTC or local time for log filename (if AutoNewFilePeriodSeconds > 0 then the time used for period filename)</param>
		/// <returns>Error flag</returns>
		public bool Open(string FolderPath, string Prefix, DateTime LogFileTime)
		{
			folderPath = FolderPath;
			prefix = Prefix;
			// With DateTimeFileLocalTime the name uses local time. Period boundaries are still
			// computed from UTC in NewFileCheck.
			if (FileOptions.HasFlag(OptionFlags.DateTimeFileLocalTime)) // Non-period and period boundary files use these, although after first file start is always local time for UTC period boundaries - but will still force UTC time period boundaries if chosen option
				currentLogFileTime = LogFileTime.ToLocalTime();
			else
				currentLogFileTime = LogFileTime;
			if (AutoNewFilePeriodSeconds > 0)
				filePeriodStart = PeriodStart(LogFileTime);
			// Use the passed LogFileTime to generate a logfile name
			if (FileOptions.HasFlag(OptionFlags.Enabled))
			{
				//Open Log File
				FileErrorReported = false; //reset output error flag to try at least once
				// The "u" format yields "yyyy-MM-dd HH:mm:ssZ". After the trailing Z is optionally
				// removed and the colons stripped, the name becomes "Prefix yyyy-MM-dd
				// HHmmss[Z].log". DeleteOldFiles and ExportActivityLogFile depend on exactly this
				// shape.
				logFilePath = Prefix + " " + currentLogFileTime.ToString("u", CultureInfo.InvariantCulture); //UTC is always the time used internally in the log file name
				if (FileOptions.HasFlag(OptionFlags.DateTimeFileLocalTime))
					logFilePath = logFilePath.Substring(0, logFilePath.Length - 1); //Remove the Z at the end of 'U'
				logFilePath = logFilePath.Replace(":", ""); //Remove the : as not valid in filename
				logFilePath = Path.Combine(FolderPath, logFilePath + ".log");
				try
				{
					// CreateDirectory does nothing if the folder already exists, so calling it on
					// every open is harmless.
					Directory.CreateDirectory(FolderPath);
				}
				catch (Exception ex)
				{
					// Enabled is cleared around the error report so that Write does not route the
					// error back into file output. It is restored afterwards so the user setting
					// survives.
					FileOptions &=~OptionFlags.Enabled; //Temporarily disable the File Output
					Write("Could not create folder for log file", ex, CategoryLogging);
					FileOptions |= OptionFlags.Enabled; //Remember option is still enabled
					return false;
				}
				try
				{
					// Append mode, so reopening within the same period continues the same file
					// instead of truncating it.
					TW = new StreamWriter(logFilePath, true); //True for appending (we have our own UTC time log)
				}
				catch (Exception ex)
				{
					FileOptions &= ~OptionFlags.Enabled; //Temporarily disable the File Output
					Write("Unable to open new log file '" + logFilePath, ex, CategoryLogging);
					FileOptions |= OptionFlags.Enabled; //Remember option is still enabled
					return false;
				}
			}
			return !false; // No error
		}

		public bool NewFileCheck(out bool NewFileRequired)
		{
			DateTime FilePeriodStart;

			NewFileRequired = false;
			if (FileOptions.HasFlag(OptionFlags.Enabled) && TW != null && AutoNewFilePeriodSeconds > 0)
			{
				// Must compare against UTC boundaries. Measuring in local time would make the
				// period start differ from the stored one and reopen files repeatedly.
				FilePeriodStart = PeriodStart(DateTime.UtcNow); // Always a UTC time for measuring the period, otherwise multiple log files per location open will occur
				// A different period start means the clock has crossed a boundary. The current
				// writer is closed before Open so that only one file per location stays open.
				if (FilePeriodStart != filePeriodStart)
				{
					Close(); // New file will be created
					NewFileRequired = true;
					// Opens with the UTC period start, so the new file name reflects the boundary
					// rather than the exact moment of the switch.
					return Open(folderPath, prefix , FilePeriodStart);
				}
			}
			return true;
		}

		public DateTime PeriodStart(DateTime aDateTime)
		{
			int Seconds;

			// Rounds the time of day down to a whole multiple of the period. With 900 seconds,
			// 10:37:12 is 38232 s, and 38232 / 900 * 900 = 37800, which gives 10:30:00. Integer
			// division does the truncation. A period of 0 here would throw DivideByZeroException,
			// so callers check AutoNewFilePeriodSeconds > 0 first.
			Seconds =  ((aDateTime.Hour * 60 + aDateTime.Minute) * 60 + aDateTime.Second) / AutoNewFilePeriodSeconds * AutoNewFilePeriodSeconds;

			// The result is always marked Utc whatever the Kind of the input, so Open with
			// DateTimeFileLocalTime will call ToLocalTime on it.
			return new DateTime(aDateTime.Year, aDateTime.Month, aDateTime.Day, Seconds / 3600, (Seconds / 60) % 60, Seconds % 60, DateTimeKind.Utc);
		}

		public void DeleteOldFiles(DateTime OlderThan)
		{
			DateTime FileTime;
			Exception ex = null;

			if (FileOptions.HasFlag(OptionFlags.Enabled))
			{
				if (folderPath == null)
					return;
				if (!Directory.Exists(folderPath))
					return;
				// Runs the scan at most once per AutoNewFilePeriodSeconds, and always on the first
				// call. With a period of 0 the TimeSpan is zero, so every call scans. For 3600 the
				// TimeSpan is 1:00:00.
				if (lastDeleteCheck == new DateTime() || lastDeleteCheck <= (DateTime.UtcNow - new TimeSpan(AutoNewFilePeriodSeconds / 3600, (AutoNewFilePeriodSeconds / 60) % 60, AutoNewFilePeriodSeconds % 60)))
				{
					// Seventeen wildcard characters, one for each character of "yyyy-MM-dd
					// HHmmss". The same length is used below to cut the timestamp out of the file
					// name.
					string timestampPattern = "????-??-?? ??????";
					string zoneSuffix;
					// The trailing Z is present only when file names use UTC. Files written under
					// the other setting are not matched and are left alone.
					if (FileOptions.HasFlag(OptionFlags.DateTimeFileLocalTime))
						zoneSuffix = "";
					else
						zoneSuffix = "Z";
					foreach (string FilePath in Directory.GetFiles(folderPath, prefix + " " + timestampPattern + zoneSuffix + ".log"))
					{
						// Any name that matches the wildcard but does not parse as a timestamp is
						// skipped rather than deleted.
						if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(FilePath).Substring(prefix.Length + 1, timestampPattern.Length), "yyyy-MM-dd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out FileTime))
							if (FileTime < OlderThan)
								try
								{
									File.Delete(FilePath);
								}
								catch (Exception Fex)
								{
									// Keeps only the first deletion failure so that the remaining
									// files are still attempted. That failure is rethrown after
									// the scan.
									if (ex == null)
										ex = Fex;
								}
					}
					// Set before the rethrow, so a failure still counts as a completed check, and
					// the next attempt waits a full period.
					lastDeleteCheck = DateTime.UtcNow; //Some files may not have been deleted due to file open (connect log being used), so will check again
					if (ex != null)
						throw ex;
				}
			}
		}

		/// <summary>
		/// Closes the currently open log file for output
		/// </summary>
		public void Close()
		{
			if (FileOptions.HasFlag(OptionFlags.Enabled) && TW != null)
			{
				TW.Close();
				TW = null;
			}
		}

		/// <summary>
		/// Output a message to the current open log file or complain once about unable to output
		/// </summary>
		/// <param name="Message">Text to be added to the file (including any timestamp option)</param>
		private void FileWrite(string Message, ushort Category)
		{
			//Note - error displays have option flag temporarily turned off to prevent recursive error reporting loops (causing massive logs)
			if (TW == null)
			{
				//Only report the failure to open the output file once between opens
				if (FileErrorReported == false)
				{
					// Set before Write so that the nested Write, which can no longer reach
					// FileWrite, cannot report the same failure again.
					FileErrorReported = true; //Don't bother to output to file, only other forms of log output
					FileOptions &= ~OptionFlags.Enabled; //Temporarily disable the File Output
					Write("Logfile handle null", CategoryLogging);
					FileOptions |= OptionFlags.Enabled; //Remember option is still enabled
				}
				return;
			}
			else
			{
				// Serialises writes from several threads into the single StreamWriter.
				lock (fileWriteLock) //Only one write at a time
				{
					try
					{
						TW.WriteLine(FormatMessage(Message, Category, FileOptions));
						// Flushing each line keeps the file complete if the process ends abruptly,
						// at the cost of speed.
						if (!FileOptions.HasFlag(OptionFlags.DontFlushEachLine))
							TW.Flush();
						return;
					}
					catch (Exception ex)
					{
						//Only report the failure to write to the output file once between opens
						if (!FileErrorReported)
						{
							FileErrorReported = true; // Don't bother to continue trying to output to file, only other forms of log output
							FileOptions &= ~OptionFlags.Enabled; //Temporarily disable the File Output
							Write("Unable to write to log file '" + logFilePath, ex, CategoryLogging);
							FileOptions |= OptionFlags.Enabled; //Remember option is still enabled
						}
						return;
					}
				}
			}
		}

		/// <summary>
		/// Output a message to the console
		/// </summary>
		/// <param name="Message">Text to be written to the console (including any timestamp option)</param>
		private void ConsoleWrite(string Message, ushort Category)
		{
			lock (consoleLock) //Only one write at a time
			{
				Console.WriteLine(FormatMessage(Message, Category, ConsoleOptions));
			}
		}

		/// <summary>
		/// Output a message to the Text Box or complain once about unable to output
		/// </summary>
		/// <param name="Message">Text to be added to the TextBox (including any timestamp option)</param>
		private void TextBoxWrite(string Message, ushort Category)
		{
			//Note - error displays have option flag temporarily turned off to prevent recursive error reporting loops (causing massive logs)
			if (outputTextBox == null)
			{
				//Only report the missing text box once
				if (TextBoxErrorReported == false)
				{
					TextBoxErrorReported = true; //Don't bother to report again, only other forms of log output
					TextBoxOptions &= ~OptionFlags.Enabled; //Temporarily disable the TextBox Output
					Write("Logging TextBox not set", CategoryLogging);
					TextBoxOptions |= OptionFlags.Enabled; //Remember option is still enabled
				}
			}
			else
			{
				lock (textBoxLock) //Only one write at a time
				{
					if (TextBoxOptions.HasFlag(OptionFlags.AddToTop))
					{
						// The lines array grows by one until it reaches TextBoxMaxLines, and after
						// that keeps a fixed length. With AddToTop the newest line is at index 0
						// and the oldest falls off the end. For example, with a maximum of 3, [B,
						// A] becomes [C, B, A], and then [D, C, B].
						if (outputTextBoxLines.Length < TextBoxMaxLines) //Not full yet
						{
							string[] localLines = new string[outputTextBoxLines.Length + 1];
							Array.Copy(outputTextBoxLines, 0, localLines, 1, outputTextBoxLines.Length); //Shift lines down
							outputTextBoxLines = localLines;
						}
						else
							Array.Copy(outputTextBoxLines, 0, outputTextBoxLines, 1, outputTextBoxLines.Length - 1); //Shift lines down
						outputTextBoxLines[0] = FormatMessage(Message, Category, TextBoxOptions);
					}
					else
					{
						// Without AddToTop the newest line is last. When full, the lines shift up
						// by one and the oldest, at index 0, is overwritten. For example, with a
						// maximum of 3, [A, B, C] becomes [B, C, D].
						if (outputTextBoxLines.Length < TextBoxMaxLines) //Not full yet
							Array.Resize(ref outputTextBoxLines, outputTextBoxLines.Length + 1); // Add another line at the end
						else
							Array.Copy(outputTextBoxLines, 1, outputTextBoxLines, 0, outputTextBoxLines.Length - 1); //Shift lines up
						outputTextBoxLines[outputTextBoxLines.Length - 1] = FormatMessage(Message, Category, TextBoxOptions);
					}
				}

				// TextBox members may only be touched on the UI thread. BeginInvoke does not wait
				// for the refresh, while TextBoxNormalInvoke makes the writer block until it has
				// finished.
				if (outputTextBox.InvokeRequired)
				{
					if (TextBoxOptions.HasFlag(OptionFlags.TextBoxNormalInvoke))
						outputTextBox.Invoke(new Action(TextBoxRefresh));
					else
						outputTextBox.BeginInvoke(new Action(TextBoxRefresh));
				}
				else
				{
					TextBoxRefresh();
				}
			}
		}

		public void TextBoxRefresh()
		{
			//Not Async, so now executes on the main UI Thread
			if (outputTextBox != null)
			{
				if (TextBoxOptions.HasFlag(OptionFlags.AddToTop))
				{
					//The Lines property cannot have Append performed because the newest lines are first in the returned string[] and added to the end of the array
					if (outputTextBox.Visible & !TextBoxOptions.HasFlag(OptionFlags.FreezeTextBoxUpdate))
					{
						// The flag stops OutputTextBox_TextChanged from copying the box contents
						// back into outputTextBoxLines while this code is setting them.
						UpdatingTextBox = true;
						try
						{
							lock (textBoxLock) //Only one write at a time
							{
								outputTextBox.Lines = outputTextBoxLines;
							}
						}
						catch (Exception ex)
						{
							TextBoxErrorReported = true;
							TextBoxOptions &= ~OptionFlags.Enabled; //Temporarily disable the TextBox Output
							Write("Logging TextBox Error", ex, CategoryLogging);
							TextBoxOptions |= OptionFlags.Enabled; //Remember option is still enabled
						}
						UpdatingTextBox = false;
						// With AddToTop the newest line is at the top, so the caret goes to
						// position 0.
						outputTextBox.SelectionStart = 0;//For this to work the textbox needs to have focus...
						outputTextBox.ScrollToCaret(); //Scroll to the top
					}
				}
				else //Not AddToTop
				{
					//NOTE -  use lines property - Appends can be fragmented if the WriteLine calls are fragmented
					if (outputTextBox.Visible & !TextBoxOptions.HasFlag(OptionFlags.FreezeTextBoxUpdate))
					{
						UpdatingTextBox = true;
						try
						{
							lock (textBoxLock) //Only one write at a time
							{
								outputTextBox.Lines = outputTextBoxLines;
							}
						}
						catch (Exception ex)
						{
							TextBoxErrorReported = true;
							TextBoxOptions &= ~OptionFlags.Enabled; //Temporarily disable the TextBox Output
							Write("Logging TextBox Error", ex, CategoryLogging);
							TextBoxOptions |= OptionFlags.Enabled; //Remember option is still enabled
						}
						UpdatingTextBox = false;
						// Moves the caret to the end so the newest line, written last, is in view.
						outputTextBox.SelectionStart = outputTextBox.Text.Length;
						outputTextBox.ScrollToCaret();
					}
				}
			}
		}

		/// <summary>
		/// Output a message via a Message Box
		/// </summary>
		/// <param name="Message">Text to be added to the Message Box (including any timestamp option)</param>
		private DialogResult MessageBoxWrite(string Message, ushort Category)
		{
		//Note - we don't disable options temporarily to prevent recursive error reporting loops because assume user can deal with the consequences
			lock (messageBoxLock) //Only one write at a time
			{
				if (MessageBoxOptions.HasFlag(OptionFlags.MessageBoxCancel))
					return MessageBox.Show(FormatMessage(Message, Category, MessageBoxOptions), "Generic Logging", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				else
				{
					MessageBox.Show(FormatMessage(Message, Category, MessageBoxOptions), "Generic Logging", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return DialogResult.OK;
				}
			}
		}

		#endregion

		#region Public Functions

		public DialogResult Write(string Message, ushort Category)
		{
			if (FileOptions.HasFlag(OptionFlags.Enabled) && (FileCategories & Category) != 0)
				FileWrite(Message, Category);
			if (ConsoleOptions.HasFlag(OptionFlags.Enabled) && (ConsoleCategories & Category) != 0)
				ConsoleWrite(Message, Category);
			if (TextBoxOptions.HasFlag(OptionFlags.Enabled) && (TextBoxCategories & Category) != 0)
				TextBoxWrite(Message, Category);
			// The message box comes last because it blocks until dismissed. Its result is the only
			// one returned, and it is OK when the box is not shown.
			if (MessageBoxOptions.HasFlag(OptionFlags.Enabled) && (MessageBoxCategories & Category) != 0)
				return MessageBoxWrite(Message, Category); // Ignored by non-UI writes, always done at the end
			return DialogResult.OK;
		}

		/// <summary>
		/// Format the output message into a single line including options such as quoting and replacing new lines
		/// </summary>
		/// <param name="Message">Message to be sent to output driver</param>
		/// <param name="Options">Options to use</param>
		private string FormatMessage(string Message, ushort Category, OptionFlags Options)
		{
			string Prefix;

			if (Options.HasFlag(OptionFlags.OutputDateTime))
			{
				DateTime Time;

				if (Options.HasFlag(OptionFlags.DateTimeMessageLocalTime))
					Time = DateTime.Now; // Local Time
				else
					Time = DateTime.UtcNow; // UTC Time

				if (Options.HasFlag(OptionFlags.DateTimeMessageLocalFormat))
					Prefix = Time.ToString("G"); // Use short local format
				else
				{
					Prefix = Time.ToString("u", CultureInfo.InvariantCulture); // Universal sortable format (ends with a Z)
					if (Options.HasFlag(OptionFlags.DateTimeMessageLocalTime))
						Prefix = Prefix.Substring(0, Prefix.Length - 1); //Remove the Z at the end of 'U'
				}

				// The category is written in decimal, so categories 1 and 2 appear as "1" and "2".
				if (Options.HasFlag(OptionFlags.OutputCategory))
					Prefix += ", " + Category.ToString(CultureInfo.InvariantCulture);
				if (Options.HasFlag(OptionFlags.DateTimeOnOwnLine))
					Prefix += Environment.NewLine;
				else
					Prefix += ", ";
			}
			else if (Options.HasFlag(OptionFlags.OutputCategory))
			{
				// Without a timestamp the line still begins with ", " before the category.
				Prefix = ", " + Category.ToString(CultureInfo.InvariantCulture);
				if (Options.HasFlag(OptionFlags.DateTimeOnOwnLine))
					Prefix += Environment.NewLine;
				else
					Prefix += ", ";
			}
			else
				Prefix = "";

			//Formatting options will only operate on the output message (not the time stamp)
			if (Options.HasFlag(OptionFlags.ReplaceNewlines)) //Replace Environment.NewLines with string in NewLines
				Message = Message.Replace(Environment.NewLine, NewLineReplacement);
			// CSV style: embedded quotes are doubled, so He said "hi" becomes "He said ""hi""".
			if (Options.HasFlag(OptionFlags.QuoteMessage)) //Quote output in double quotes (CSV: and also double any already within the string)
				Message = '"' + Message.Replace("\"", "\"\"") + '"';

			return Prefix + Message; //DateTime, Category and Message		
		}

		/// <summary>
		/// Output a message to all enables devices
		/// </summary>
		/// <param name="Message">Message to be output</param>
		public DialogResult Write(string Message)
		{
			return Write(Message, CategoryGeneral);
		}

		/// <summary>
		/// Output an exception to all enabled devices
		/// </summary>
		/// <param name="Message">Message to be output</param>
		/// <param name="Ex">Exception at point of error</param>
		/// <param name="Category">channels to write output to</param>
		public DialogResult Write(string Message, Exception Ex, ushort Category)
		{
			string Smessage;
			string Lmessage;

			// The short form carries only the exception message. The long form uses ToString,
			// which adds the type and stack trace on a new line and is chosen by VerboseExceptions
			// per output.
			Smessage = Message + ": " + Ex.Message;
			Lmessage = Message + Environment.NewLine + Ex.ToString();
			if (FileOptions.HasFlag(OptionFlags.Enabled) && (FileCategories & Category) != 0)
				if (FileOptions.HasFlag(OptionFlags.VerboseExceptions))
					FileWrite(Lmessage, Category);
				else
					FileWrite(Smessage, Category);
			if (ConsoleOptions.HasFlag(OptionFlags.Enabled) && (ConsoleCategories & Category) != 0)
				if (ConsoleOptions.HasFlag(OptionFlags.VerboseExceptions))
					ConsoleWrite(Lmessage, Category);
				else
					ConsoleWrite(Smessage, Category);
			if (TextBoxOptions.HasFlag(OptionFlags.Enabled) && (TextBoxCategories & Category) != 0)
				if (TextBoxOptions.HasFlag(OptionFlags.VerboseExceptions))
					TextBoxWrite(Lmessage, Category);
				else
					TextBoxWrite(Smessage, Category);
			if (MessageBoxOptions.HasFlag(OptionFlags.Enabled) && (MessageBoxCategories & Category) != 0)
				// Ignored by non-UI writes, always done at the end
				if (MessageBoxOptions.HasFlag(OptionFlags.VerboseExceptions))
					return MessageBoxWrite(Lmessage, Category);
				else
					return MessageBoxWrite(Smessage, Category);
			return DialogResult.OK;
		}

		/// <summary>
		/// Output a message and exception to all enabled devices
		/// </summary>
		/// <param name="Message">Message to be output</param>
		public DialogResult Write(string Message, Exception ex)
		{
			return Write(Message, ex, CategoryGeneral);
		}

		/// <summary>
		/// Clear contents of all devices
		/// </summary>
		public void Clear()
		{
			if (ConsoleOptions.HasFlag(OptionFlags.Enabled) && ConsoleOptions.HasFlag(OptionFlags.ClearEnabled))
			{
				Console.Clear();
			}

			if (TextBoxOptions.HasFlag(OptionFlags.Enabled) && TextBoxOptions.HasFlag(OptionFlags.ClearEnabled) && outputTextBox != null)
			{
				//Clear the contents of the textbox's strings
				lock (textBoxLock) //Only one write at a time
				{
					outputTextBoxLines = new string[0];
				}

				if (outputTextBox.InvokeRequired)
				{
					if (TextBoxOptions.HasFlag(OptionFlags.TextBoxNormalInvoke))
						outputTextBox.Invoke(new Action(TextBoxRefresh));
					else
						outputTextBox.BeginInvoke(new Action(TextBoxRefresh));
				}
				else
					TextBoxRefresh();
			}

			//No Message Box option applicable
		}

		public void SetOutputTextBox(TextBox OutputTextBox)
		{
			outputTextBox = OutputTextBox;
			outputTextBox.TextChanged += new EventHandler(OutputTextBox_TextChanged);
			outputTextBox.VisibleChanged += new EventHandler(OutputTextBox_VisibleChanged);
		}

		/// <summary>
		/// Lets edits made directly in the box become the stored lines, so the next write builds on
		/// what is shown.
		/// </summary>
		private void OutputTextBox_TextChanged(object sender, EventArgs e)
		{
			//Restore our copy of the lines even when we don't have a hander until after a form close
			if (!UpdatingTextBox)
				outputTextBoxLines = outputTextBox.Lines;
		}

		private void OutputTextBox_VisibleChanged(object sender, EventArgs e)
		{
			//Copy the current lines into the Text Box
			if (outputTextBox.Visible)
				TextBoxRefresh();
		}

		public void ExportActivityLogFile(string ExportLogPath, LanguageStrings languageStrings, IFormAlignment AlignToForm)
		{
			string Temp;
			DateTime DateTemp;
			List<string> Files = new List<string>(); // No date/times included

			if (folderPath == null)
			{
				MessageBox.Show("Logging not setup for output to file", "Export " + prefix + " log file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			if (!Directory.Exists(folderPath))
			{
				MessageBox.Show("No valid " + prefix + " log files found", "Export Activity Log File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			string timestampPattern = "????-??-?? ??????";
			string zoneSuffix;
			if (FileOptions.HasFlag(OptionFlags.DateTimeFileLocalTime))
				zoneSuffix = "";
			else
				zoneSuffix = "Z";
			foreach (string File in Directory.GetFiles(folderPath, prefix + " " + timestampPattern + zoneSuffix + ".log"))
			{
				Temp = Path.GetFileNameWithoutExtension(File);// Just gets file name without path or extension
				// Takes the 17 characters after "Prefix " and leaves the timestamp. The sorted
				// list is then in chronological order because the format is fixed width, largest
				// unit first.
				Temp = Temp.Substring(prefix.Length + 1, timestampPattern.Length); // Assumes the prefix and time, which must be exactly these formats, so strips them off
				if (DateTime.TryParseExact(Temp, "yyyy-MM-dd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTemp))
					Files.Add(Temp);
			}

			if (Files.Count == 0)
			{
				MessageBox.Show("No valid " + prefix + " log files found", "Export Activity Log File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			Files.Sort();

			SelectDateRange dateRange = new SelectDateRange(languageStrings, AlignToForm);

			Temp = "";
			for (int i = 0; i < Files.Count; i++)
			{
				// Files is sorted, so equal dates are adjacent and comparing with the previous
				// date is enough to list each day once. The first ten characters are "yyyy-MM-dd".
				if (Files[i].Substring(0, 10) != Temp) // Start date differs
				{
					dateRange.FromComboBox.Items.Add(Files[i].Substring(0, 10)); // Should add only unique ones
					dateRange.ToComboBox.Items.Add(Files[i].Substring(0, 10));
					Temp = Files[i].Substring(0, 10);
				}
			}

			if (dateRange.ShowDialog() == DialogResult.Cancel)
				return;

			string FromTime = dateRange.FromComboBox.Text + " 000000";
			// In an ordinal-style comparison " 240000" sorts after every real time of that day, so
			// the whole of the To day is included. The From bound is inclusive and the To bound
			// exclusive.
			string ToTime = dateRange.ToComboBox.Text + " 240000"; // End of that day
			bool OutputOpen = false;

			try
			{
				using (StreamWriter streamWriter = new StreamWriter(ExportLogPath, false)) // Overwrite it
				{
					OutputOpen = true;

					for (int i = 0; i < Files.Count; i++)
					{
						// This works as a plain string comparison because names and bounds share
						// the same fixed-width, sortable layout.
						if ((String.Compare(Files[i], FromTime) >= 0) && (String.Compare(Files[i], ToTime) < 0))
						{
							// The file name is rebuilt with the same zoneSuffix that the search
							// pattern used.
							AddFiletoLog(streamWriter, Path.Combine(folderPath, prefix + " " + Files[i] + zoneSuffix + ".log"));
						}
					}

					streamWriter.Close();
				}
			}
			catch (Exception ex)
			{
				if (!OutputOpen)
					MessageBox.Show("Error opening output file" + Environment.NewLine + ExportLogPath + Environment.NewLine + ex.Message, "Export " + prefix + " log file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				else
					MessageBox.Show("Error writing to file" + Environment.NewLine + ExportLogPath + Environment.NewLine + ex.Message, "Export " + prefix + " log file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void AddFiletoLog(StreamWriter streamWriter, string InputPath)
		{
			bool InputOpen = false;

			try
			{
				// FileShare.ReadWrite allows the file currently being logged to, which is still
				// held open by the writer, to be copied.
				using (FileStream fileStream = new FileStream(InputPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) // Read it, but allow other users
					using (StreamReader streamReader = new StreamReader(fileStream))
				{
					InputOpen = true;

					while (!streamReader.EndOfStream)
					{
						streamWriter.WriteLine(streamReader.ReadLine());
					}

					streamReader.Close();
				}
			}
			catch (Exception ex)
			{
				// A failure on one input file is reported, and the export carries on with the next
				// file.
				if (!InputOpen)
					MessageBox.Show("Error opening input file" + Environment.NewLine + InputPath + Environment.NewLine + ex.Message, "Export Activity Log File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				else
					MessageBox.Show("Error writing to file" + Environment.NewLine + InputPath + Environment.NewLine + ex.Message, "Export Activity Log File", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		#endregion

		/// <summary>
		/// Each value read falls back to the current field value as its default, so anything set
		/// before this call survives when a key is absent.
		/// </summary>
		public void IniReadSettings(IniFile iniFile, string SectionName)
		{
			// These settings define whether and how a specific form of autologging will be done - user changeable settings
			FileOptions = (OptionFlags)iniFile.ReadIntHex(SectionName, "FileOptions", (int)FileOptions, true);
			ConsoleOptions = (OptionFlags)iniFile.ReadIntHex(SectionName, "ConsoleOptions", (int)ConsoleOptions, true);
			TextBoxOptions = (OptionFlags)iniFile.ReadIntHex(SectionName, "TextBoxOptions", (int)TextBoxOptions, true);
			MessageBoxOptions = (OptionFlags)iniFile.ReadIntHex(SectionName, "MessageBoxOptions", (int)MessageBoxOptions, true);
			FileCategories = (ushort)iniFile.ReadIntHex(SectionName, "FileCategories", FileCategories, true);
			ConsoleCategories = (ushort)iniFile.ReadIntHex(SectionName, "ConsoleCategories", ConsoleCategories, true);
			TextBoxCategories = (ushort)iniFile.ReadIntHex(SectionName, "TextBoxCategories", TextBoxCategories, true);
			MessageBoxCategories = (ushort)iniFile.ReadIntHex(SectionName, "MessageBoxCategories", MessageBoxCategories, true);
			NewLineReplacement = iniFile.ReadString(SectionName, "NewLineReplacement", NewLineReplacement, true); // For other formatting options
			TextBoxMaxLines = iniFile.ReadInt(SectionName, "TextBoxMaxLines", TextBoxMaxLines, true); // For TextBox Display Speed
			// Takes effect for file naming and switching only at the next Open or NewFileCheck.
			AutoNewFilePeriodSeconds = iniFile.ReadInt(SectionName, "AutoNewFilePeriodSeconds", AutoNewFilePeriodSeconds, true);
		}

		[Flags]
		public enum OptionFlags : int
		{
			None = 0,
			Enabled = 1,
			OutputDateTime = 2,
			QuoteMessage = 4,
			ReplaceNewlines = 8,
			DateTimeMessageLocalTime = 16,
			DateTimeMessageLocalFormat = 32,
			DateTimeFileLocalTime = 64,
			FreezeTextBoxUpdate = 128,
			DateTimeOnOwnLine = 256,
			DontFlushEachLine = 512,
			OutputCategory = 32768,
			ClearEnabled = 1024,
			MessageBoxCancel = 2048,
			TextBoxNormalInvoke = 4096,
			AddToTop = 8192,
			VerboseExceptions = 16384,
		}
	}
}
