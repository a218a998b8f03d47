/*
 * Loads an INI file into memory line by line, lets callers read and change typed values in it, and
 * writes the whole file back on Flush or Dispose. Loading sorts each line into the current
 * section's ordered dictionary: valid keys are stored under their names, while blanks, comments
 * and bad or duplicate lines are stored under generated number keys, so a rewrite keeps them in
 * place. Every typed Read method (Bool, Int, IntHex, Long, Double, Colour) gets its text from
 * ReadString, which can store the default through WriteString when Init is set, and every typed
 * Write method goes through WriteString. WriteString, RemoveSection and RemoveKey set a modified
 * flag that Flush checks, so the disk is written only after a change and only if loading did not
 * fail. The colour helpers map between integer colours and names using caller-supplied parallel
 * arrays, which SetDefaultColourNames can fill with a standard table.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;

namespace BRATEVEL.Common
{

    /// <summary>
    /// UTF Ini File library
    /// </summary>
    public class UTFIniFile : IDisposable
    {

        #region "Colours"

        // Color constants
        public const int vbRed = 0x00FF;
        /// <summary>
        /// Colours are packed with red in the low byte, green in the next byte and blue in bits 16
        /// to 23, so vbRed is 0x0000FF and vbBlue is 0xFF0000; the mixed colours add channels that
        /// don't overlap, e.g. vbYellow = 0x00FFFF.
        /// </summary>
        public const int vbGreen = 0xFF00;
        public const int vbBlue = 0xFF0000;
        public const int vbCyan = vbGreen + vbBlue;
        public const int vbMagenta = vbRed + vbBlue;
        public const int vbYellow = vbRed + vbGreen;
        public const int vbBlack = 0;
        public const int vbWhite = vbRed + vbGreen + vbBlue;

        // Additional colours
        public const int iniLightRed = vbRed | lightenMask;
        /// <summary>
        /// Light variants OR 0x80 into every channel, so iniLightBlue is 0xFF8080 and iniLightRed
        /// is 0x8080FF; iniGrey is the mask itself, 0x808080.
        /// </summary>
        public const int iniLightBlue = vbBlue | lightenMask;
        public const int iniLightGreen = vbGreen | lightenMask;
        public const int iniLightCyan = vbCyan | lightenMask;
        public const int iniLightMagenta = vbMagenta | lightenMask;
        public const int iniLightYellow = vbYellow | lightenMask;
        /// <summary>
        /// Dark variants AND with the same 0x808080 mask, which keeps only the top bit of each full
        /// channel: iniDarkRed is 0x000080 and iniDarkCyan is 0x808000.
        /// </summary>
        public const int iniDarkRed = vbRed & darkenMask;
        public const int iniDarkBlue = vbBlue & darkenMask;
        public const int iniDarkGreen = vbGreen & darkenMask;
        public const int iniDarkCyan = vbCyan & darkenMask;
        public const int iniDarkMagenta = vbMagenta & darkenMask;
        public const int iniDarkYellow = vbYellow & darkenMask;
        public const int iniGrey = lightenMask;
        public const int iniLightGrey = 0xC0C0C0;
        public const int iniDarkGrey = 0x404040;

        /// <summary>
        /// Each mixed hue keeps one channel full and another at half, in the same red-low layout;
        /// iniOrange and iniGreenyRed share the value 0x0080FF.
        /// </summary>
        public const int iniGreenyRed = 0x0080FF;
        public const int iniGreenyBlue = 0xFF8000;
        public const int iniBlueyRed = 0x8000FF;
        public const int iniBlueyGreen = 0x80FF00;
        public const int iniReddyBlue = 0xFF0080;
        public const int iniReddyGreen = 0x00FF80;
        public const int iniOrange = 0x0080FF;
        public const int iniPinkyPurple = 0xC080FF;
        public const int iniBrown = 0x004080;

        /// <summary>
        /// These masks are used above their declaration, which C# allows for constants anywhere in
        /// the class.
        /// </summary>
        private const int darkenMask = 0x808080;
        private const int lightenMask = 0x808080;
        #endregion

        /// <summary>
        /// Maximum ini file read size
        /// </summary>
        private const int maxReadLen = 0xffff;
        /// <summary>
        /// Encoding used by Flush when writing; on load it is replaced by the reader's current
        /// encoding unless the caller passed one.
        /// </summary>
        private Encoding _encoding = Encoding.UTF8;
        /// <summary>
        /// Set only by the two-argument constructor and read once, on the first line of the load.
        /// </summary>
        private bool _encodingSpecified;

        /// <summary>
        /// Track whether Dispose has been called.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Dictionary that stores all lines loaded from an INI file keyed on Section Name.
        /// </summary>
        private OrderedDictionary _sections = new OrderedDictionary();
        /// <summary>
        /// Set once in the constructor and used by both LoadIniFile and Flush, so the file is
        /// rewritten at the same path it was read from.
        /// </summary>
        private readonly string _iniFilePath;
        /// <summary>
        /// Set by WriteString, RemoveSection and RemoveKey (and by ReadString through Init);
        /// cleared after a load and after every Flush attempt.
        /// </summary>
        private bool _fileModified;
        /// <summary>
        /// Set when the constructor catches an exception from loading; while it is set Flush never
        /// writes, so a partly parsed file keeps its contents on disk.
        /// </summary>
        private bool _loadFailed;

        /// <summary>
        /// Contains ini file and section lines (all others are key lines within sections)
        /// </summary>

        private class IniSection
        {
            /// <summary>
            /// Raw header text as read, e.g. "[Main]", or empty for the root section; Flush writes
            /// it back unchanged.
            /// </summary>
            public string SectionLine;
            /// <summary>
            /// Every line under this header, in file order, keyed by key name for valid keys and by
            /// a generated number string for every other line.
            /// </summary>
            public OrderedDictionary KeyLines;

            public IniSection(string sectionLine, OrderedDictionary keyLines)
            {
                SectionLine = sectionLine;
                KeyLines = keyLines;
            }

            /// <summary>
            /// The caller has already seen that the trimmed line starts with '[', so only length
            /// and the closing bracket are tested: "[]" fails on length, while "[ ]" passes and
            /// names the empty section, which the loader then treats as a duplicate of the root.
            /// </summary>
            public bool Check()
            {
                // All we care about is whether sec looks valid
                // It would help if there is a section name in here as well but not necessary
                string result = this.SectionLine.Trim();
                if (result.Length < 3)
                    return false;

                if (!result.EndsWith("]"))
                    return false;

                return true;
            }

            /// <summary>
            /// Drops the first and last characters of the trimmed header and trims again, so "  [
            /// Main ]" yields "Main"; Check must have passed, because a header shorter than two
            /// characters, such as the root's empty one, makes Substring throw.
            /// </summary>
            public string SectionName()
            {
                string result = this.SectionLine.Trim();
                return result.Substring(1, result.Length - 2).Trim();
            }

        }

        /// <summary>
        /// ReadKeys lists only Key lines; every other type keeps a line that is not a usable key so
        /// that Flush can write it back where it was.
        /// </summary>
        public enum KeyLineTypes
        {
            Key = 0,
            Blank,
            Comment,
            BadSectionLine,
            DuplicateSectionLine,
            BadKeyLine,
            DuplicateKeyLine,
        }

        /// <summary>
        /// Contains the line and its type, as well 
        /// as object methods for fetching values
        /// and modifiying lines
        /// </summary>
        private class IniKeyLine
        {
            public KeyLineTypes KeyLineType;
            /// <summary>
            /// Full raw text of the line; KeyName and KeyValue split it again on every call instead
            /// of caching the parts.
            /// </summary>
            public string KeyLine;

            public IniKeyLine(KeyLineTypes keyLineType, string rawLine)
            {
                KeyLineType = keyLineType;
                KeyLine = rawLine;
            }

            /// <summary>
            /// Builds a Key line from text such as "Width=10"; used for parsed lines and for lines
            /// composed by WriteString.
            /// </summary>
            public IniKeyLine(string value)
            {
                KeyLineType = KeyLineTypes.Key;
                KeyLine = value;
            }

            /// <summary>
            /// Splits on the first '=' only, so "a=b=c" is valid with key "a"; a line with no '='
            /// or with only spaces before it, like "=x", is rejected.
            /// </summary>
            public bool Check()
            {
                // All we care about is whether line looks valid
                string[] keyVal = this.KeyLine.Trim().Split(new char[] { '=' }, 2);

                if (keyVal.Length < 2)
                    return false;

                if (keyVal[0].Trim() == "")
                    return false;

                return true;
            }

            /// <summary>
            /// Returns the trimmed text before the first '=', e.g. " Width = 10 " gives "Width";
            /// this is the dictionary key the line is stored under.
            /// </summary>
            public string KeyName()
            {
                string[] keyVal = this.KeyLine.Trim().Split(new char[] { '=' }, 2);
                return keyVal[0].Trim();
            }

            /// <summary>
            /// Returns the trimmed text after the first '=', keeping any later '=' characters; it
            /// indexes the second part directly, so it throws on a line without '='.
            /// </summary>
            public string KeyValue()
            {
                string[] keyVal = this.KeyLine.Trim().Split(new char[] { '=' }, 2);
                return keyVal[1].Trim();
            }

        }



        #region INI public interface

        public UTFIniFile(string iniFilePath)
        {
            // When no encoding is given, UTF-8 is kept unless a byte order mark found on load
            // replaces it. Every load failure is swallowed, which leaves an empty or partly filled
            // object that Flush never writes back.
            _encodingSpecified = false;
            try
            {
                _iniFilePath = iniFilePath;
                LoadIniFile();
            }
            catch (Exception) { _loadFailed = true; }
        }

        /// <summary>
        /// The given encoding is used only for writing; loading reads the file the same way as the
        /// one-argument constructor, but the detected encoding is not kept.
        /// </summary>
        public UTFIniFile(string iniFilePath, Encoding encoding)
        {
            _encoding = encoding;
            _encodingSpecified = true;
            try
            {
                _iniFilePath = iniFilePath;
                LoadIniFile();
            }
            catch (Exception) { _loadFailed = true; }
        }

        /// <summary>
        /// Disposing writes pending changes through Flush, so a using block around this object
        /// saves its edits when it exits.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing, so this path runs Flush at most
        /// once; with disposing false the flush is skipped entirely.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    this.Flush();
                }

                this._disposed = true;
            }
        }

        /// <summary>
        /// Advances the shared counter until its string form is not yet a key in this section, then
        /// returns it; e.g. with errFix at 2 and keys "3" and "4" present, it returns "5" and
        /// leaves errFix at 5, so the next call continues from there.
        /// </summary>
        private static string NextLineKey(OrderedDictionary keyLines, ref int errFix)
        {
            do
                errFix = errFix + 1;
            while (keyLines.Contains(errFix.ToString()));
            return errFix.ToString();
        }

        /// <summary>
        /// Parses the file into _sections, attaching each line to the section most recently opened
        /// by a valid new header. Only FileNotFoundException is caught here, and in that case no
        /// section is added at all, not even the root; any other error reaches the constructor,
        /// which sets _loadFailed.
        /// </summary>
        private void LoadIniFile()
        {
            int lineCount = 0;
            string line;
            string TrimmedLine;
            string lastLine;
            // Last number handed out by NextLineKey for the section being filled.
            int errFix = 0;
            OrderedDictionary keyLines = new OrderedDictionary();

            try
            {
                // Use basic ini file detection
                using (StreamReader inireader = new StreamReader(_iniFilePath, System.Text.Encoding.ASCII))
                {
                    lineCount = 0;

                    // Always assume an un-named section for general purpose use.
                    // Note: a section in the INI file with an empty name will
                    // be ignored and have its keys dropped by the Windows 
                    // Profile Manager
                    IniSection rootSection = new IniSection("", new OrderedDictionary());
                    // The root section is registered under the empty name, so keys before the
                    // first header are read and written with Section "".
                    _sections.Add("", rootSection);
                    // keyLines points at the dictionary of the section being filled; it moves only
                    // when a valid new header is accepted.
                    keyLines = rootSection.KeyLines;
                    // Parse the ini file a line at a time
                    while (!(inireader.EndOfStream))
                    {
                        line = inireader.ReadLine();
                        lineCount++;

                        // The reader's CurrentEncoding reflects byte-order-mark detection only
                        // after the first read, which is why it is sampled here rather than before
                        // the loop; an empty file never enters the loop and keeps the earlier
                        // encoding.
                        if (lineCount == 1)
                        {
                            // Set UTF encoding from the ini file  if the encoding was not specified in the call
                            if (!_encodingSpecified)
                            {
                                _encoding = inireader.CurrentEncoding;
                            }
                        }

                        lastLine = line;
                        TrimmedLine = lastLine.Trim();
                        if (TrimmedLine.StartsWith("["))
                        {
                            // potentially a section header
                            IniSection thisSection = new IniSection(line, new OrderedDictionary());
                            // A header that fails Check or repeats an existing name does not open
                            // a section, so the lines after it keep going into whichever section
                            // is current.
                            if (!thisSection.Check())
                            {
                                // bad section header, just add as comment
                                keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.BadSectionLine, line));
                            }
                            else if (_sections.Contains(thisSection.SectionName()))
                            {
                                // duplicate ?
                                keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.DuplicateSectionLine, line));
                            }
                            else
                            {
                                // Add as section
                                _sections.Add(thisSection.SectionName(), thisSection);
                                keyLines = thisSection.KeyLines;
                                // reset these line numbers as they are only valid within a section
                                errFix = 0;
                            }
                        }
                        else if (TrimmedLine.Length == 0)
                        {
                            // Empty : blank lines
                            keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.Blank, line));

                        }
                        else if (TrimmedLine.Length == 0 | TrimmedLine.StartsWith(";"))
                        {
                            // Empty : comment lines
                            keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.Comment, line));
                        }
                        else
                        {
                            // see if key line looks valid
                            IniKeyLine newKeyLine = new IniKeyLine(line);
                            // The first occurrence of a key name wins; later lines with the same
                            // name are stored under a number key with a non-Key type, so name
                            // lookups and ReadKeys never see them, but Flush still writes them.
                            if (!newKeyLine.Check())
                            {
                                // bad key line, just add as comment
                                keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.BadKeyLine, line));
                            }
                            else if (keyLines.Contains(newKeyLine.KeyName()))
                            {
                                // duplicate ?
                                keyLines.Add(NextLineKey(keyLines, ref errFix), new IniKeyLine(KeyLineTypes.DuplicateSectionLine, line));
                            }
                            else
                            {
                                // Add as key line
                                keyLines.Add(newKeyLine.KeyName(), new IniKeyLine(line));
                            }
                        }
                    }
                }
                // Loading counts as no change, so an object that is only read never rewrites the
                // file.
                _fileModified = false;
            }
            catch (System.IO.FileNotFoundException) { }
        }

        /// <summary>
        /// Flush the contents of the dictionary to file
        /// </summary>
        public void Flush()
        {
            // Nothing is written unless a Write or Remove call set the flag, nor over a file that
            // failed to load. Exceptions while writing are swallowed and the flag is still cleared.
            if (_fileModified && !_loadFailed)
            {
                try
                {
                    int keyNum;
                    int secNum;
                    string line;

                    // Opening with append set to false truncates the file and the whole model is
                    // written out: sections in insertion order, so those added by WriteString come
                    // last, and each section's lines in dictionary order.
                    using (StreamWriter inireader = new StreamWriter(_iniFilePath, false, _encoding))
                    {
                        for (secNum = 0; secNum < _sections.Count; secNum++)
                        {
                            IniSection thisSection = (IniSection)_sections[secNum];
                            line = thisSection.SectionLine;
                            // The root section has an empty header, so only its lines are written,
                            // ahead of the first header.
                            if (line != "")
                                inireader.WriteLine(line);

                            for (keyNum = 0; keyNum < thisSection.KeyLines.Count; keyNum++)
                            {
                                IniKeyLine thisKeyLine = (IniKeyLine)thisSection.KeyLines[keyNum];
                                line = thisKeyLine.KeyLine;
                                // Every line type is written verbatim; a key changed by
                                // WriteString carries the "Key=Value" text built there, so its
                                // original spacing around '=' is gone.
                                switch (thisKeyLine.KeyLineType)
                                {
                                    case KeyLineTypes.Key:
                                        inireader.WriteLine(line);
                                        break;
                                    case KeyLineTypes.Blank:
                                        inireader.WriteLine(line);
                                        break;
                                    case KeyLineTypes.Comment:
                                        inireader.WriteLine(line);
                                        break;
                                    case KeyLineTypes.BadSectionLine:
                                    case KeyLineTypes.DuplicateSectionLine:
                                    case KeyLineTypes.BadKeyLine:
                                    case KeyLineTypes.DuplicateKeyLine:
                                        inireader.WriteLine(line);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
                _fileModified = false;
            }
        }

        /// <summary>
        /// Drops the header and every line under it, comments included; names are matched
        /// case-sensitively because the dictionary uses default string equality. Passing "" removes
        /// the root section and the keys that sat before the first header.
        /// </summary>
        public void RemoveSection(string Section)
        {
            try
            {
                if (this.SectionExists(Section))
                {
                    _sections.Remove(Section);
                    _fileModified = true;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns names in file order, with the root section, when present, as ""; the root is
        /// recognised by its empty header because SectionName would throw on it.
        /// </summary>
        public string[] ReadSections()
        {
            try
            {
                string[] Names = new string[_sections.Count];
                for (int i = 0; i < _sections.Count; i++)
                {
                    IniSection thisSection = (IniSection)_sections[i];
                    Names[i] = thisSection.SectionLine == "" ? "" : thisSection.SectionName();
                }

                return Names;
            }
            catch (Exception)
            {
            }
            return new string[0];
        }

        public bool SectionExists(string Section)
        {
            try
            {
                return _sections.Contains(Section);
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Removes only the Key line stored under that name; duplicate lines for the same key stay
        /// under their number keys and are still written by Flush.
        /// </summary>
        public void RemoveKey(string Section, string Key)
        {
            try
            {
                if (!SectionExists(Section))
                    return;
                IniSection thisSection = (IniSection)_sections[Section];
                if (!thisSection.KeyLines.Contains(Key))
                    return;
                thisSection.KeyLines.Remove(Key);

                _fileModified = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Counts Key lines in a first pass so the array is sized exactly, then fills it in a
        /// second pass in file order; blanks, comments and bad or duplicate lines are skipped, and
        /// a missing section gives an empty array.
        /// </summary>
        public string[] ReadKeys(string Section)
        {
            int nKeys = 0;
            int keyIndex = 0;
            try
            {
                string[] Names;
                if (!SectionExists(Section))
                    return new string[0];
                IniSection thisSection = (IniSection)_sections[Section];
                for (int i = 0; i < thisSection.KeyLines.Count; i++)
                {
                    var keyLine = (IniKeyLine)thisSection.KeyLines[i];
                    if (keyLine.KeyLineType == KeyLineTypes.Key)
                        nKeys += 1;
                }
                Names = new string[nKeys];
                for (int i = 0; i < thisSection.KeyLines.Count; i++)
                {
                    var keyLine = (IniKeyLine)thisSection.KeyLines[i];
                    if (keyLine.KeyLineType == KeyLineTypes.Key)
                        Names[keyIndex++] = keyLine.KeyName();
                }
                return Names;
            }
            catch (Exception) { }
            return new string[0];
        }

        public bool KeyExists(string Section, string Key)
        {
            try
            {
                if (!SectionExists(Section))
                    return false;
                return ((IniSection)(_sections[Section])).KeyLines.Contains(Key);
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' of the named key, e.g. "Width = 10 " gives
        /// "10". When the section or key is missing it returns Default, and with Init set it first
        /// stores Default through WriteString, which marks the file modified so the next Flush
        /// saves it. Any exception also gives Default.
        /// </summary>
        public string ReadString(string Section, string Key, string Default, bool Init)
        {
            try
            {
                if (!SectionExists(Section))
                {
                    if (Init)
                        WriteString(Section, Key, Default);
                    return Default;
                }
                var thisSection = (IniSection)_sections[Section];
                if (!thisSection.KeyLines.Contains(Key))
                {
                    if (Init)
                        WriteString(Section, Key, Default);
                    return Default;
                }

                return ((IniKeyLine)thisSection.KeyLines[Key]).KeyValue();
            }
            catch (Exception)
            {
                return Default;
            }
        }

        /// <summary>
        /// Replaces the key's line in place, appends it to the end of an existing section, or adds
        /// a new section holding just this key at the end of the file. The line is rebuilt as
        /// Key=Value with no spaces and Value as given, so any spaces around Value are lost when it
        /// is read back.
        /// </summary>
        public void WriteString(string Section, string Key, string Value)
        {
            try
            {
                if (!SectionExists(Section))
                {
                    // add a blank line between sections if it doesn't exist
                    if (_sections.Count > 1)
                    {
                        // A count above 1 means a section exists besides the root; a blank line is
                        // added only when the last section has lines and its final line is not
                        // already blank, e.g. adding [B] after "[A]" and "x=1" puts a blank line
                        // before "[B]".
                        var thisSection = (IniSection)_sections[_sections.Count - 1];
                        if (thisSection.KeyLines.Count > 0 && ((IniKeyLine)thisSection.KeyLines[thisSection.KeyLines.Count - 1]).KeyLineType != KeyLineTypes.Blank)
                        {
                            // find a blank key that doesn't exist !!
                            int i = 0;
                            // Starts at 0, unlike NextLineKey, but any number string not yet used
                            // in this section works as the blank line's key.
                            while (thisSection.KeyLines.Contains(i.ToString()))
                                i++;
                            thisSection.KeyLines.Add(i.ToString(), new IniKeyLine(KeyLineTypes.Blank, ""));
                        }
                    }

                    // The header is stored as "[" + Section + "]" and registered under its parsed
                    // name, which is Section trimmed.
                    var newSection = new IniSection("[" + Section + "]", new OrderedDictionary());
                    _sections.Add(newSection.SectionName(), newSection);

                    newSection.KeyLines.Add(Key, new IniKeyLine(Key + "=" + Value));
                }
                else
                {
                    var thisSection = (IniSection)_sections[Section];
                    if (!thisSection.KeyLines.Contains(Key))
                    {
                        thisSection.KeyLines.Add(Key, new IniKeyLine(Key + "=" + Value));
                    }
                    else
                    {
                        ((IniKeyLine)thisSection.KeyLines[Key]).KeyLine = Key + "=" + Value;
                    }
                }
                _fileModified = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Compares the uppercased text, so "yes", "On" and "1" are true and "no", "off" and "0"
        /// are false; anything else, such as "maybe", returns Default. Default is passed as "True"
        /// or "False", so Init stores it in the same form WriteBool writes.
        /// </summary>
        public bool ReadBool(string Section, string Key, bool Default, bool Init)
        {
            string sDefault;
            if (Default)
                sDefault = "True";
            else
                sDefault = "False";

            switch (ReadString(Section, Key, sDefault, Init).ToUpper())
            {
                case "TRUE":
                case "ON":
                case "YES":
                case "1":
                    return true;
                case "FALSE":
                case "OFF":
                case "NO":
                case "0":
                    return false;
                default:
                    return Default;
            }
        }

        public void WriteBool(string Section, string Key, bool Value)
        {
            string sVal;
            if (Value)
                sVal = "True";
            else
                sVal = "False";

            WriteString(Section, Key, sVal);
        }

        /// <summary>
        /// A value longer than two characters that starts with "0x" or "&amp;H", in any case, is
        /// parsed as hex, so "0x1F" gives 31 and "&amp;HFFFFFFFF" gives -1; anything else is parsed
        /// as decimal with an optional leading sign. Bad text, overflow or a bare "0x" return
        /// Default.
        /// </summary>
        public int ReadInt(string Section, string Key, int Default, bool Init)
        {
            string sVal = ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
            int iResult;
            if (sVal.Length > 2 && (sVal.Substring(0, 2).ToUpper() == "&H" || sVal.Substring(0, 2).ToUpper() == "0X"))
            {
                // try hex first
                if (int.TryParse(sVal.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out iResult))
                    return iResult;
                else
                    return Default;
            }
            else if (int.TryParse(sVal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iResult))
                return iResult;
            else
                return Default;
        }

        public void WriteInt(string Section, string Key, int Value)
        {
            WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Default is passed through IntHexStr, so Init stores 10 as "0x0000000A". Decimal text is
        /// accepted only as plain digits: NumberStyles.None rejects "-5", which returns Default.
        /// </summary>
        public int ReadIntHex(string Section, string Key, int Default, bool Init)
        {
            string sVal = ReadString(Section, Key, IntHexStr(Default), Init);

            int iResult;
            if (sVal.Length > 2 && (sVal.Substring(0, 2).ToUpper() == "&H" || sVal.Substring(0, 2).ToUpper() == "0X"))
            {
                // try hex first
                if (int.TryParse(sVal.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out iResult))
                    return iResult;
                else
                    return Default;
            }
            else if (int.TryParse(sVal, NumberStyles.None, CultureInfo.InvariantCulture, out iResult))
                return iResult;
            else
                return Default;
        }

        public void WriteIntHex(string Section, string Key, int Value)
        {
            WriteString(Section, Key, IntHexStr(Value));
        }

        /// <summary>
        /// Same parsing rules as ReadInt over the 64-bit range, so "0xFFFFFFFF" gives 4294967295
        /// rather than -1.
        /// </summary>
        public long ReadLong(string Section, string Key, long Default, bool Init)
        {
            string sVal = ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
            long iResult;
            if (sVal.Length > 2 && (sVal.Substring(0, 2).ToUpper() == "&H" || sVal.Substring(0, 2).ToUpper() == "0X"))
            {
                // try hex first
                if (long.TryParse(sVal.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out iResult))
                    return iResult;
                else
                    return Default;
            }
            else if (long.TryParse(sVal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iResult))
                return iResult;
            else
                return Default;
        }

        public void WriteLong(string Section, string Key, long Value)
        {
            WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Parses with the invariant culture, so the decimal separator is '.' and ',' is read as a
        /// group separator; any parse failure, including an empty value, returns Default.
        /// </summary>
        public double ReadDouble(string Section, string Key, double Default, bool Init)
        {
            string sValue = ReadString(Section, Key, Default.ToString(CultureInfo.InvariantCulture), Init);
            try
            {
                return double.Parse(sValue, CultureInfo.InvariantCulture);
            }
            catch
            {
                return Default;
            }
        }

        public void WriteDouble(string Section, string Key, double Value)
        {
            WriteString(Section, Key, Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Default is first turned into its table name when one matches, e.g. 0x0000FF with the
        /// default table becomes "Red", so Init stores a name rather than a number. The stored text
        /// is then tried as plain decimal digits, then as 0x or &amp;H hex, then as a name, and an
        /// unknown name returns Default. ColNames and ColValues are read in parallel and must share
        /// bounds.
        /// </summary>
        public int ReadColour(string Section, string Key, int Default, bool Init, ref string[] ColNames, ref int[] ColValues)
        {
            string sName = IntHexStr(Default);
            for (int j = ColNames.GetLowerBound(0); j <= ColNames.GetUpperBound(0); j++)
            {
                if (Default == ColValues[j])
                {
                    sName = ColNames[j].Trim();
                    break;
                }
            }
            string sVal = ReadString(Section, Key, sName, Init).Trim();

            // plain integer
            int iResult;
            if (int.TryParse(sVal, NumberStyles.None, CultureInfo.InvariantCulture, out iResult))
                return iResult;

            // hex 
            if (sVal.Length > 2 && (sVal.Substring(0, 2).ToUpper() == "&H" || sVal.Substring(0, 2).ToUpper() == "0X")
                && int.TryParse(sVal.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out iResult))
                return iResult;

            // str 
            return ColourFromName(ref ColNames, ref ColValues, sVal, Default);
        }

        /// <summary>
        /// Writes the table name when the value is listed, otherwise the six-digit hex text that
        /// NameFromColour produces.
        /// </summary>
        public void WriteColour(string SectName, string KeyName, int NewValue, ref string[] ColNames, ref int[] ColValues)
        {
            WriteString(SectName, KeyName, NameFromColour(ref ColNames, ref ColValues, NewValue));
        }

        /// <summary>
        /// Gives at least eight uppercase hex digits after "0x"; a negative value shows its
        /// two's-complement bits, so -1 becomes "0xFFFFFFFF".
        /// </summary>
        private string IntHexStr(int ALong)
        {
            return (string.Format("0x{0:X8}", ALong));
        }

        /// <summary>
        /// Fills a 25-entry table of names and values, index for index, for ColourFromName and
        /// NameFromColour; value lookups return the first index that matches.
        /// </summary>
        public void SetDefaultColourNames(out string[] ColNames, out int[] ColVals)
        {
            ColNames = new string[25];
            ColVals = new int[25];

            ColNames[0] = "Black";
            ColVals[0] = vbBlack;
            ColNames[1] = "White";
            ColVals[1] = vbWhite;
            ColNames[2] = "Red";
            ColVals[2] = vbRed;
            ColNames[3] = "Blue";
            ColVals[3] = vbBlue;
            ColNames[4] = "Green";
            ColVals[4] = vbGreen;
            ColNames[5] = "Cyan";
            ColVals[5] = vbCyan;
            ColNames[6] = "Magenta";
            ColVals[6] = vbMagenta;
            ColNames[7] = "Yellow";
            ColVals[7] = vbYellow;
            ColNames[8] = "Grey";
            ColVals[8] = iniGrey;

            ColNames[9] = "Light Red";
            ColVals[9] = iniLightRed;
            ColNames[10] = "Light Blue";
            ColVals[10] = iniLightBlue;
            ColNames[11] = "Light Green";
            ColVals[11] = iniLightGreen;
            ColNames[12] = "Light Cyan";
            ColVals[12] = iniLightCyan;
            ColNames[13] = "Light Magenta";
            ColVals[13] = iniLightMagenta;
            ColNames[14] = "Light Yellow";
            ColVals[14] = iniLightYellow;
            ColNames[15] = "Light Grey";
            ColVals[15] = iniLightGrey;

            ColNames[16] = "Dark Red";
            ColVals[16] = iniDarkRed;
            ColNames[17] = "Dark Blue";
            ColVals[17] = iniDarkBlue;
            ColNames[18] = "Dark Green";
            ColVals[18] = iniDarkGreen;
            ColNames[19] = "Dark Cyan";
            ColVals[19] = iniDarkCyan;
            ColNames[20] = "Dark Magenta";
            ColVals[20] = iniDarkMagenta;
            ColNames[21] = "Dark Yellow";
            ColVals[21] = iniDarkYellow;
            ColNames[22] = "Dark Grey";
            ColVals[22] = iniDarkGrey;

            ColNames[23] = "Orange";
            ColVals[23] = iniOrange;
            ColNames[24] = "Brown";
            ColVals[24] = iniBrown;

        }

        /// <summary>
        /// Matches without regard to case, first against the trimmed table name and then against
        /// that name with its spaces removed, so "light red" and "LightRed" both give iniLightRed.
        /// Spaces in the search text are kept, so "Light  Red" with two spaces matches nothing and
        /// returns Default.
        /// </summary>
        public int ColourFromName(ref string[] ColNames, ref int[] ColValues, string FindName, int Default)
        {
            FindName = FindName.Trim().ToUpper();
            for (int j = ColNames.GetLowerBound(0); j <= ColNames.GetUpperBound(0); j++)
            {
                string cName = ColNames[j].Trim().ToUpper();
                if (FindName == cName)
                    return ColValues[j];

                // potentially match without spaces
                cName = cName.Replace(" ", "");
                if (FindName == cName)
                    return ColValues[j];
            }
            return Default;
        }

        /// <summary>
        /// Scans values in index order and returns the first matching name; an unlisted value is
        /// formatted with six hex digits, e.g. "0x8000FF", which ReadColour reads back through its
        /// hex branch.
        /// </summary>
        public string NameFromColour(ref string[] ColNames, ref int[] ColValues, int FindCol)
        {
            for (int j = ColNames.GetLowerBound(0); j <= ColNames.GetUpperBound(0); j++)
            {
                if (ColValues[j] == FindCol)
                    return ColNames[j];
            }
            return string.Format("0x{0:X6}", FindCol);
        }
        #endregion

        #region "Diagnostics"
        /// <summary>
        /// Writes each section to the console as "[name]: count", where count includes blanks and
        /// comments, followed by its Key lines as key=value with the spaces around '=' trimmed. The
        /// root section's keys are written without a header line.
        /// </summary>
        private void DumpIni()
        {
            int keyNum;
            int secNum;
            string line;
            string Key;
            string Value;
            string Sect;

            for (secNum = 0; secNum < _sections.Count; secNum++)
            {
                IniSection thisSection = (IniSection)_sections[secNum];
                line = thisSection.SectionLine;
                if (line != "")
                {
                    // This test uses the untrimmed header, so a header saved with trailing spaces,
                    // such as "[A] ", fails it, and continue then skips the whole section, its
                    // keys included.
                    if (line.Length < 3 | line.Substring(line.Length - 1, 1) != "]")
                        continue;
                    Sect = line.Substring(1, line.Length - 2).Trim();
                    Console.WriteLine("[" + Sect + "]: " + thisSection.KeyLines.Count.ToString());
                }
                for (keyNum = 0; keyNum < thisSection.KeyLines.Count; keyNum++)
                {
                    var thisKeyLine = (IniKeyLine)thisSection.KeyLines[keyNum];
                    line = thisKeyLine.KeyLine;
                    switch (thisKeyLine.KeyLineType)
                    {
                        case KeyLineTypes.Key:
                            // try split on '='
                            string[] Parts = line.Split(new char[] { '=' }, 2);
                            if (Parts.Length >= 2)
                            {
                                Key = Parts[0].Trim();
                                // Here continue skips only this line and moves on to the next key
                                // line.
                                if (Key == "")
                                    continue;
                                Value = Parts[1].Trim();
                                Console.WriteLine(Key + "=" + Value);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
