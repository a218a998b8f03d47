/*
 * Provides developer and maintenance tools for a language database of translation tags, working
 * through LanguageStrings objects and message boxes. ImportLanguage, RenameLanguageField and
 * RenameLanguageLanguages each compare or edit one language's translations and write only the
 * changed entries back through UpdateLanguage. InstallUpdatedLanguageFile swaps in a new database
 * file and keeps the old one under a numbered name. SetupLanguageTables loads the current and
 * fallback languages at start-up. CheckTranslateCalls scans the project's C# sources in two
 * passes, first collecting per-class tag prefixes and then the tags used by Translate-style calls.
 * It then compares those tags against the default translations, using the _tagList field as state
 * shared between the scanning and reporting methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Holds no language data of its own; each public method builds or receives the LanguageStrings
    /// it works on, and only the debug log and the scanned tag set live in fields.
    /// </summary>
    class LanguageUtils
    {
        /// <summary>
        /// Log used by ListTagsWithSpaces and the two Show... reports; it stays null when the
        /// parameterless constructor is used, so those methods need the logging constructor.
        /// </summary>
        GenericLogFile _swDebugLogFile;
        /// <summary>
        /// Used as a set of tag names, where only the keys matter; it is created at the start of
        /// the call-scanning pass of CheckTranslateCalls and set back to null when that method
        /// finishes, so AddTagToList can only run inside that window.
        /// </summary>
        private Dictionary<string, string> _tagList;

        /// <summary>
        /// Groups the prefix variables found in one class, keyed by the bare class name, so two
        /// classes with the same name in different namespaces or files share one entry.
        /// </summary>
        class ClassPrefixes
        {
            public string KeyName;
            /// <summary>
            /// Keyed by the prefix variable name as written in source, such as _languageTagPrefix,
            /// languageTagPrefix or a name starting with LTP.
            /// </summary>
            public Dictionary<string, LangTagPrefix> prefixList = new Dictionary<string, LangTagPrefix>();

            public ClassPrefixes(string keyName)
            {
                this.KeyName = keyName;
            }
        }

        /// <summary>
        /// Describes one prefix variable of a class together with the two regular expressions that
        /// find the Translate-style calls using it.
        /// </summary>
        class LangTagPrefix
        {
            public string PrefixName;
            public string PrefixValue;

            // ----------------------------------------------
            // NOTE: Regex matches...
            // "Translate" + suffix at the beginning of a word, followed by an opening bracket,
            // an optional double quote, the captured tag (characters that are not white space or
            // closing brackets), an optional double quote and a closing bracket.
            // ----------------------------------------------

            public string TranslateSuffix;
            /// <summary>
            /// Built once per prefix in the constructor and then reused for every line of every
            /// file scanned in GetLanguageCalls.
            /// </summary>
            public Regex TranslateRegex;
            public Regex ControlTranslateRegex;

            /// <summary>
            /// Lets Evaluate resolve a prefix whose value is the name of another prefix variable in
            /// the same class.
            /// </summary>
            private ClassPrefixes _classPrefixes;   // Reference to parent class

            /// <summary>
            /// The suffix chosen here decides which method names the regexes look for: the two
            /// languageTagPrefix variants use plain Translate, while a variable such as LTPDlg
            /// gives TranslateDlg and ControlTranslateDlg.
            /// </summary>
            public LangTagPrefix(string prefixName, string prefixValue, ClassPrefixes classPrefixes)
            {
                this.PrefixName = prefixName;
                this.PrefixValue = prefixValue.Trim();

                this._classPrefixes = classPrefixes;

                // The comparisons are case-sensitive while the capturing regexes ignore case, so a
                // name that reaches here in another casing leaves TranslateSuffix null, and a null
                // in the interpolated string below reads as empty, which gives the plain Translate
                // pattern.
                if (prefixName == "_languageTagPrefix")
                    this.TranslateSuffix = "";
                else if (prefixName == "languageTagPrefix")
                    this.TranslateSuffix = "";
                else if (prefixName.StartsWith("LTP")) 
                    this.TranslateSuffix = prefixName.Substring(3);

                // The leading word boundary stops this pattern from also matching inside
                // ControlTranslate or GenericTranslate. The capture allows no white space, so
                // Translate("Hello World") is not found, while TranslateDlg("Save") yields the
                // capture "Save" with its quotes.
                this.TranslateRegex = new Regex($"\\bTranslate{this.TranslateSuffix}\\s*\\(\\s*(\"?[^\\s)]+\"?)\\s*\\)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                // Matches either ControlTranslate or ColumnHeaderTranslate plus the same suffix,
                // with the same rules for the captured argument as TranslateRegex.
                this.ControlTranslateRegex = new Regex($"\\b(?:ControlTranslate|ColumnHeaderTranslate){this.TranslateSuffix}\\s*\\(\\s*(\"?[^\\s)]+\"?)\\s*\\)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            }

            /// <summary>
            /// Resolves the prefix text recursively. A quoted value such as "Dialog_" loses its
            /// first and last characters and gives Dialog_. Any other value must be the key of
            /// another prefix in the same class, otherwise the Dictionary indexer throws
            /// KeyNotFoundException.
            /// </summary>
            public string Evaluate()
            {
                // A quoted value comes from a declaration read by GetClassLanguagePrefix, which
                // captures the quotes too, while an unquoted value comes from an assignment such
                // as languageTagPrefix = _languageTagPrefix read by GetLanguageCalls.
                if (this.PrefixValue.StartsWith("\""))
                    return this.PrefixValue.Substring(1, this.PrefixValue.Length - 2);
                else
                    return this._classPrefixes.prefixList[this.PrefixValue].Evaluate();
            }
        }

        /// <summary>
        /// Leaves the debug log null, so only the methods that take a log as a parameter or do not
        /// log can be used with this instance.
        /// </summary>
        public LanguageUtils()          // InstallFirstLanguage
        {

        }

        /// <summary>
        /// Stores the log that the tag checks and ListTagsWithSpaces write to.
        /// </summary>
        public LanguageUtils(GenericLogFile swDebugLogFile)
        {
            this._swDebugLogFile = swDebugLogFile;
        }

        /// <summary>
        /// Shows the three counts returned by LanguageStrings.CheckDatabase in one message box.
        /// Only fallback items missing from the default are presented as a problem, since the other
        /// two are labelled as allowed.
        /// </summary>
        public void CheckLanguageDatabase(LanguageStrings languageStrings)
        {
            string fallback;
            int missingFallbackItemCount;
            int missingDefaultItemCount;
            int missingCurrentItemCount;

            languageStrings.CheckDatabase(
                out missingFallbackItemCount,
                out missingDefaultItemCount,
                out missingCurrentItemCount
                );

            // A negative count for the current language means it was not checked, so the text
            // reads "Not checked" instead of a number.
            if (missingCurrentItemCount < 0)
                fallback = "Not checked";
            else
                fallback = missingCurrentItemCount.ToString();

            string addDebugFile = "";

            // The pointer to the debug log is added only when at least one count is positive, so a
            // "Not checked" current count alone does not add it.
            if (missingFallbackItemCount > 0 || missingDefaultItemCount > 0 || missingCurrentItemCount > 0)
                addDebugFile = Environment.NewLine + "See Sw Debug Log for list";

            MessageBox.Show(
                "Fallback items Missing From Default = " + missingFallbackItemCount.ToString() + Environment.NewLine +
                "Default items Missing From Fallback (allowed) = " + missingDefaultItemCount.ToString() + Environment.NewLine +
                "Default items Missing From Current (allowed) = " + fallback + addDebugFile,
                "Check Database",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Merges languages from a file named Languages New.db, which must sit in the same folder
        /// as languagesDBPath, into the existing database one language at a time. The user confirms
        /// each step, and Cancel on the first prompt leaves without showing "Done".
        /// </summary>
        public void ImportLanguage(string languagesDBPath, GenericLogFile swDebugLogFile)
        {
            OrderedDictionary allTranslations;
            int newNonExistingEntries = 0;
            int newExistingEntriesIdentical = 0;
            int newExistingEntriesDifferent = 0;

            // Create source and target language table objects
            LanguageStrings newLanguages = new LanguageStrings(Path.Combine(Path.GetDirectoryName(languagesDBPath), "Languages New.db"), swDebugLogFile);

            // Both databases must yield their language names before any prompt is shown; either
            // failure ends the import with nothing written.
            if (!newLanguages.ReadLanguageNames())
            {
                MessageBox.Show("New Language Database Error." + "Unable to import 'Languages New.db'", "Import Language");
                return;
            }

            LanguageStrings oldLanguages = new LanguageStrings(languagesDBPath, swDebugLogFile);

            if (!oldLanguages.ReadLanguageNames())
            {
                MessageBox.Show("Old Language Database Error." + "Unable to import new language", "Import Language");
                return;
            }

            // Each language in the new database is offered in turn. Answering No matches no case
            // of the switch below, so that language is skipped and the loop moves on.
            foreach (string languageName in newLanguages._languageNames)
            {
                // The default button is Cancel (Button3), so pressing Enter on this prompt aborts
                // the whole import.
                switch (MessageBox.Show(
                    "Import " + languageName,
                    "Import Language",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button3))
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        // Load new language
                        if (!newLanguages.SetLanguageNoFallback(languageName))
                        {
                            MessageBox.Show("New Language Database Error." + "Unable to import new language", "Import Language");
                            return;
                        }

                        // Picks how to build allTranslations: an existing language is merged in
                        // one of two modes, and an absent language is added whole.
                        if (oldLanguages.NameExists(languageName))
                        {
                            DialogResult overwriteResult = MessageBox.Show(
                                "Language exists in existing database: " + languageName + Environment.NewLine +
                                "Overwrite conflicting entries ?",
                                "Import Language",
                                MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button3);

                            // Here, and at the later breaks inside this case, break leaves the
                            // switch, so the language is skipped without writing and the loop goes
                            // on to the next one.
                            if (overwriteResult == DialogResult.Cancel)
                                break;

                            // Yes means new values replace differing old ones; No keeps old values
                            // and only adds tags the old language lacks.
                            if (overwriteResult == DialogResult.Yes)
                            {
                                if (!oldLanguages.SetLanguageNoFallback(languageName))
                                {
                                    MessageBox.Show("Old Language Database Error." + "Unable to import new language", "Import Language");
                                    return;
                                }

                                // The result holds only new tags and tags whose text differs, so
                                // identical entries are not written again.
                                LanguageReportOverwrittenEntries(
                                    // Pass by value destinations
                                    oldLanguages.CurrentTranslations, newLanguages.CurrentTranslations,
                                    // Out result destinations
                                    out allTranslations, out newNonExistingEntries, out newExistingEntriesIdentical, out newExistingEntriesDifferent,
                                    swDebugLogFile);

                                // The counts are shown before anything is written, and the default
                                // button is Cancel, so the user must pick OK to go ahead.
                                if (MessageBox.Show(
                                    "New Non Existing Entries (to be written): " + newNonExistingEntries.ToString() + Environment.NewLine +
                                    "New Existing Entries Identical (will not be rewritten): " + newExistingEntriesIdentical.ToString() + Environment.NewLine +
                                    "New Existing Entries Different (old entries will be overwritten): " + newExistingEntriesDifferent.ToString(),
                                    "Import Language",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                    break;

                                Console.WriteLine(allTranslations.Count.ToString());
                            }
                            else
                            {
                                // Remove duplicates 
                                if (!oldLanguages.SetLanguageNoFallback(languageName))
                                {
                                    MessageBox.Show("Old Language Database Error." + "Unable to import new language", "Import Language");
                                    return;
                                }

                                // The result holds only tags the old language does not have;
                                // differing values are logged as not overwritten and left as they
                                // are.
                                LanguageRemoveNewDuplicates(
                                    // Pass by value destinations
                                    oldLanguages.CurrentTranslations, newLanguages.CurrentTranslations,
                                    // Out result destinations
                                    out allTranslations, out newNonExistingEntries, out newExistingEntriesIdentical, out newExistingEntriesDifferent,
                                    swDebugLogFile);

                                if (MessageBox.Show(
                                    "New Non Existing Entries (to be written): " + newNonExistingEntries.ToString() + Environment.NewLine +
                                    "New Existing Entries Identical (will not be rewritten): " + newExistingEntriesIdentical.ToString() + Environment.NewLine +
                                    "New Existing Entries Different (old entries will not be overwriten): " + newExistingEntriesDifferent.ToString(),
                                    "Import Language",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                    break;

                                Console.WriteLine(allTranslations.Count.ToString());
                            }
                        }
                        else
                        {
                            // For a language the old database lacks, the language is created first
                            // and then every entry of the new language is written.
                            if (MessageBox.Show(
                                "Language doesn't exist in existing database: " + languageName + Environment.NewLine +
                                "Add new language ?",
                                "Import Language",
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                break;

                            // AddLanguage is called before UpdateLanguage below, since the update
                            // writes into that language.
                            oldLanguages.AddLanguage(languageName);
                            allTranslations = newLanguages.CurrentTranslations;
                            MessageBox.Show(
                                "New Entries to be written: " + allTranslations.Count.ToString(),
                                "Import Language");
                        }

                        // Shows a wait cursor and lets DoEvents repaint before the blocking
                        // update, then restores the previous cursor afterwards.
                        Cursor prevCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        System.Windows.Forms.Application.DoEvents();

                        // All three paths reach this call with allTranslations assigned; the third
                        // argument is true here, while RenameLanguageField passes false.
                        oldLanguages.UpdateLanguage(languageName, allTranslations, true);

                        Cursor.Current = prevCursor;

                        break;
                }
            }

            MessageBox.Show("Done", "Updating Language Database");
            return;
        }

        // Report overwritten entries without removing new entries that equal existing values
        private void LanguageReportOverwrittenEntries(
            // Pass by value destinations
            OrderedDictionary oldTranslations,
            OrderedDictionary newTranslations,
            // Out result destinations
            out OrderedDictionary overwrittenNewTranslations,
            out int newNonExistingEntries,
            out int newExistingEntriesIdentical,
            out int newExistingEntriesDifferent,
            GenericLogFile swDebugLogFile)
        {
            // The out values are reset first so every counter starts at zero on each call.
            // Example: old {A:"x", B:"y"}, new {A:"x", B:"z", C:"w"} gives one identical, one
            // different and one new entry, and a result of {B:"z", C:"w"}.
            overwrittenNewTranslations = new OrderedDictionary();
            newNonExistingEntries = 0;
            newExistingEntriesIdentical = 0;
            newExistingEntriesDifferent = 0;

            // The keys are copied into an array so that position i pairs each key with
            // newTranslations[i]; OrderedDictionary keeps keys and values in the same insertion
            // order.
            string[] languageTags = new string[newTranslations.Count];
            newTranslations.Keys.CopyTo(languageTags, 0);

            for (int i = 0; i < languageTags.Length; i++)
            {
                // The values are cast to LanguageStrings.TranslateEntry, so every value in both
                // dictionaries must be of that type.
                LanguageStrings.TranslateEntry newTranslation = (LanguageStrings.TranslateEntry)newTranslations[i];
                string tag = languageTags[i];

                // A tag absent from the old language is counted as new, added to the result and
                // logged as added.
                if (oldTranslations.Contains(tag))
                {
                    LanguageStrings.TranslateEntry oldTranslation = (LanguageStrings.TranslateEntry)oldTranslations[tag];

                    // Identical text is only counted, so it never reaches the result and is not
                    // rewritten.
                    if (newTranslation.Translation == oldTranslation.Translation)
                        newExistingEntriesIdentical += 1;
                    else
                    {
                        newExistingEntriesDifferent += 1;
                        swDebugLogFile.Write("Tag: \"" + tag + "\", value: \"" + oldTranslation.Translation + "\", overwritten with: \"" + newTranslation.Translation + "\"");

                        overwrittenNewTranslations.Add(tag, newTranslation);
                    }
                }
                else
                {
                    newNonExistingEntries += 1;
                    overwrittenNewTranslations.Add(tag, newTranslation);
                    swDebugLogFile.Write("Tag: \"" + tag + "\", added with: \"" + newTranslation.Translation + "\"");
                }
            }
        }

        // Report overwritten entries and remove new entries that equal existing values
        private void LanguageRemoveNewDuplicates(
            // Pass by value destinations
            OrderedDictionary oldTranslations,
            OrderedDictionary newTranslations,
            // Out result destinations
            out OrderedDictionary uniqueNewTranslations,
            out int newNonExistingEntries,
            out int newExistingEntriesIdentical,
            out int newExistingEntriesDifferent,
            GenericLogFile swDebugLogFile)
        {
            // Same walk as LanguageReportOverwrittenEntries, but only tags the old language lacks
            // go into the result. With the same example the result is just {C:"w"}.
            uniqueNewTranslations = new OrderedDictionary();
            newNonExistingEntries = 0;
            newExistingEntriesIdentical = 0;
            newExistingEntriesDifferent = 0;

            string[] languageTags = new string[newTranslations.Count];
            newTranslations.Keys.CopyTo(languageTags, 0);

            for (int i = 0; i < languageTags.Length; i++)
            {
                LanguageStrings.TranslateEntry newTranslation = (LanguageStrings.TranslateEntry)newTranslations[i];
                string tag = languageTags[i];

                // Lookup is by tag key, so a tag present in both languages is never added here,
                // whatever its text.
                if (oldTranslations.Contains(tag))
                {
                    LanguageStrings.TranslateEntry oldTranslation = (LanguageStrings.TranslateEntry)oldTranslations[tag];

                    // An old entry that is null or empty is skipped entirely: it is neither
                    // counted nor added, so it is not filled from the new database in this mode.
                    if (oldTranslation.Translation == null || oldTranslation.Translation == "")
                        continue;

                    if (newTranslation.Translation == oldTranslation.Translation)
                        newExistingEntriesIdentical += 1;
                    else
                    {
                        newExistingEntriesDifferent += 1;
                        swDebugLogFile.Write("Tag: \"" + tag + "\", value: \"" + oldTranslation.Translation + "\", not overwritten with: \"" + newTranslation.Translation + "\"");
                    }
                }
                else
                {
                    // Only this branch adds to the result, so newNonExistingEntries always equals
                    // the number of entries in uniqueNewTranslations.
                    newNonExistingEntries += 1;
                    uniqueNewTranslations.Add(tag, newTranslation);
                    swDebugLogFile.Write("Tag: \"" + tag + "\", added with: \"" + newTranslation.Translation + "\"");
                }
            }
        }

        /// <summary>
        /// Replaces the language database with a file the user picks. It returns true only after
        /// the old file has been moved aside and the new one copied into its place; the three
        /// string parameters supply the dialog texts.
        /// </summary>
        public bool InstallUpdatedLanguageFile(
            string languagesDBPath, 
            GenericLogFile swDebugLogFile,
            string installLanguageString,
            string invalidLanguageFileString,
            string languageCopyErrorString
            )
        {
            // Select new language file
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = "Language Database Files (*.db)|*.db"
            };

            // Closing or cancelling the file dialog returns false without touching any file.
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            string newDBPath = dlg.FileName;

            // Make sure new language file is valid
            LanguageStrings newLanguages = new LanguageStrings(newDBPath, swDebugLogFile);

            // The chosen file counts as valid only if its language names can be read; otherwise
            // nothing is renamed or copied.
            if (!newLanguages.ReadLanguageNames())
            {
                MessageBox.Show(
                    invalidLanguageFileString,
                    installLanguageString, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            // The rename comes before the copy, so languagesDBPath is free for File.Copy, which
            // does not overwrite. If the copy fails after a successful rename, the old database
            // stays under its numbered name.
            try
            {
                RenameFileWithNextVersion(languagesDBPath);
                File.Copy(newDBPath, languagesDBPath);
            }
            catch (Exception ex)
            {
                // The null-conditional call allows a null log here, unlike the other methods that
                // take swDebugLogFile.
                swDebugLogFile?.Write("Install Language File Error", ex, (ushort)SwDebug.LogCategories.DBError);

                MessageBox.Show(
                languageCopyErrorString,
                installLanguageString, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        // Rename old Languages.db and sequentially number rather that overwriting if it exists
        private void RenameFileWithNextVersion(string filePath)
        {
            // Does nothing if the file is absent. Otherwise it tries numbered names until one is
            // free: Languages.db becomes "Languages 001.db", or "Languages 002.db" if 001 is
            // taken.
            int version = 0;
            string newFileName;

            if (File.Exists(filePath))
            {
                do
                {
                    version += 1;
                    // The "000" format pads to three digits; from 1000 on the number simply grows
                    // longer.
                    newFileName = Path.GetFileNameWithoutExtension(filePath) + " " + version.ToString("000") + Path.GetExtension(filePath);
                    newFileName = Path.Combine(Path.GetDirectoryName(filePath), newFileName);
                } while (File.Exists(newFileName));

                File.Move(filePath, newFileName);
            }
        }

        /// <summary>
        /// Loads the language names, then the fallback language, then the requested language, and
        /// stops at the first database failure. The order matters because the missing-language case
        /// switches the current language to the already loaded fallback.
        /// </summary>
        public void SetupLanguageTables(ref string languageName, LanguageStrings languageStrings, out bool LangDataBaseError, out bool LangMissingError)
        {
            LangDataBaseError = false;
            LangMissingError = false;

            if (!languageStrings.ReadLanguageNames())
            {
                LangDataBaseError = true;
                return;
            }

            // If the fallback cannot be set, the method returns before languageName is updated, so
            // the caller keeps its original name.
            if (!languageStrings.SetFallbackLanguage())
            {
                LangDataBaseError = true;
                return;
            }

            // A configured language that is not in the database is not an error: the current
            // language becomes the fallback and only LangMissingError is raised.
            if (!languageStrings.NameExists(languageName))
            {
                // Select the fallback if the language does not exist.
                languageStrings.SetCurrentToFallback();
                LangMissingError = true;
            }
            else
            {
                if (!languageStrings.SetLanguage(languageName))
                {
                    LangDataBaseError = true;
                }
            }

            // Reports back whatever language ended up current, so after the fallback switch the
            // caller's name no longer holds the missing one.
            languageName = languageStrings.CurrentLanguage;
            return;
        }

        /// <summary>
        /// Each flag shows its own message box, so both can appear one after the other.
        /// </summary>
        public void ShowLanguageLoadErrorMessages(bool langDataBaseError, bool langMissingError, string languageName)
        {
            if (langDataBaseError)
            {
                MessageBox.Show(
                    "Language Database Error" + Environment.NewLine +
                    "Default language strings will be used",
                    "Opening Language Database");
            }

            if (langMissingError)
            {
                MessageBox.Show(
                    "Language from configuration file not found: " + languageName + Environment.NewLine +
                    "Default language strings will be used",
                    "Opening Language Database");
            }
        }

        /// <summary>
        /// Logs, through the instance log, every tag of the current language whose text starts or
        /// ends with a space; each entry's Translation must be non-null for StartsWith to run.
        /// </summary>
        public void ListTagsWithSpaces(LanguageStrings languageStrings)
        {
            OrderedDictionary translateNewEntries = languageStrings.CurrentTranslations;

            string[] translateTags = new string[translateNewEntries.Count];
            translateNewEntries.Keys.CopyTo(translateTags, 0);

            for (int i = 0; i < translateTags.Length; i++)
            {
                LanguageStrings.TranslateEntry translation = (LanguageStrings.TranslateEntry)(translateNewEntries[i]);
                string translateTag = translateTags[i];

                // Only the first and last characters are tested, so a space inside the text is not
                // reported.
                if (translation.Translation.StartsWith(" ") || translation.Translation.EndsWith(" "))
                    _swDebugLogFile.Write(translateTag + ", \"" + translation.Translation + "\"");
            }
        }

        /// <summary>
        /// Finds the project file from the build folder, reads its compiled source list, and scans
        /// the files twice. The first pass collects each class's prefix variables; the second
        /// checks designer names and gathers the tags used by Translate-style calls. It then
        /// reports used tags missing from the defaults and default tags never used.
        /// </summary>
        public void CheckTranslateCalls(LanguageStrings languageStrings)
        {
            // Scan project CS files for class name and language prefix 
            Dictionary<string, ClassPrefixes> prefixesByClass = new Dictionary<string, ClassPrefixes>();

            // Method must be run in build folder so get project filepath
            string s = Directory.GetCurrentDirectory();
            // The working directory must be Debug or Release inside x64 inside bin, compared
            // case-insensitively; each level is checked on its own and any mismatch stops with the
            // same message.
            if (Path.GetFileName(s).ToUpper() != "DEBUG" && Path.GetFileName(s).ToUpper() != "RELEASE")
            {
                MessageBox.Show(
                    "Method must be run from build folder", "Finding Project File");
                return;
            }

            s = Directory.GetParent(s).FullName;
            if (Path.GetFileName(s).ToUpper() != "X64")
            {
                MessageBox.Show(
                    "Method must be run from build folder", "Finding Project File");
                return;
            }

            s = Directory.GetParent(s).FullName;
            if (Path.GetFileName(s).ToUpper() != "BIN")
            {
                MessageBox.Show(
                    "Method must be run from build folder", "Finding Project File");
                return;
            }

            // The project folder is three levels above the build folder, and the .csproj file is
            // expected to share the executable's base name.
            s = Directory.GetParent(s).FullName;
            string executableFileName = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            // Include paths in the project file are relative to this folder, so each one is
            // combined with s below.
            string projectFilePath = Path.Combine(s, executableFileName + ".csproj");

            if (!File.Exists(projectFilePath))
            {
                MessageBox.Show(
                    "Project File Not found:" + Environment.NewLine + projectFilePath,
                    "Finding Project File");
                return;
            }

            // Get CS files in project
            List<string> csFiles;

            // GetProjectSourceFiles returns false only if the project file cannot be found; other
            // read errors propagate out of this method.
            if (!GetProjectSourceFiles(projectFilePath, out csFiles)) 
                return;

            // Detect class names and language prefixes
            foreach (string fileName in csFiles)
            {
                // Files under Properties are skipped in both passes.
                if (fileName.StartsWith("Properties" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                    continue;

                // Designer files are left out of the prefix pass, and a missing file is only
                // written to the console. All prefixes must be gathered before the second pass,
                // since a partial class may declare its prefix in another file.
                if (!File.Exists(Path.Combine(s, fileName)))
                    Console.WriteLine("Missing file " + fileName);
                else if (!fileName.EndsWith(".Designer.cs", StringComparison.InvariantCultureIgnoreCase) &&
                    !GetClassLanguagePrefix(Path.Combine(s, fileName), prefixesByClass))
                    return;
            }

            // Detect language calls
            _tagList = new Dictionary<string, string>();

            // The second pass sends designer files to the Name check and all other files to the
            // call scan; a false result from either stops the whole check before any report.
            foreach (string fileName in csFiles)
            {

                if (fileName.StartsWith("Properties" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                    continue;

                if (!File.Exists(Path.Combine(s, fileName)))
                    Console.WriteLine("Missing file " + fileName);
                else if (fileName.EndsWith(".Designer.cs", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Designer files are only checked for Name consistency and never scanned for
                    // Translate calls.
                    if (!CheckDesignerNames(Path.Combine(s, fileName)))
                        return;
                }
                else if(!GetLanguageCalls(Path.Combine(s, fileName), prefixesByClass))
                    return;
            }

            // Both reports read _tagList, so they must run before it is cleared below.
            ShowTagsNotInDefaults(languageStrings.DefaultTranslations);
            ShowDefaultTagsNotUsed(languageStrings.DefaultTranslations);

            // Clearing the set makes any later call to AddTagToList outside this method fail
            // rather than add to stale data.
            _tagList = null;
        }


        /// <summary>
        /// Collects the Include paths of Compile items, one per line. Only an element that fits
        /// entirely on one line, such as &lt;Compile Include="Common\X.cs" /&gt;, is matched; an
        /// element spread over several lines is missed.
        /// </summary>
        private bool GetProjectSourceFiles(string projectFilePath, out List<string> _csFiles)
        {
            int lineNumber = 0;
            _csFiles = new List<string>();

            // Read filepath into an stream reader
            string lineString;

            // <Compile Include = "Common\DBAccess\CancelingProcessDialog.cs" />
            Regex compileIncludeRegExpr = new Regex(
                @"^\s*<\s*Compile Include\s*=\s*""([^""]*)""\s*/?>\s*$",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // Only a missing project file is turned into false; any other exception is rethrown
            // unchanged.
            try
            {
                using (StreamReader sr = new StreamReader(projectFilePath))
                { 
                    lineNumber = 0;

                    while (!sr.EndOfStream)
                    {
                        lineString = sr.ReadLine();
                        lineNumber += 1;

                        lineString = lineString.Trim();

                        // Comment lines and lines that do not start with an XML tag are passed
                        // over before the regex is tried.
                        if (lineString.Length == 0 || lineString.Length == 0 ||
                            lineString.StartsWith("<!--") || !lineString.StartsWith("<"))
                            continue;

                        MatchCollection matches = compileIncludeRegExpr.Matches(lineString);

                        // Include paths use Windows separators; they are turned into this
                        // system's separator so the files can be opened on Linux too.
                        if (matches.Count > 0)
                            _csFiles.Add(matches[0].Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar));
                            
                    }
                }
            }
            catch (FileNotFoundException) { return false; }
            catch (Exception) { throw; }

            return true;
        }

        /// <summary>
        /// Scans one non-designer source file line by line, tracking the current class and its
        /// prefixes, and adds the tag each recognised call would use to _tagList. It relies on
        /// prefixesByClass already holding every class named in the file.
        /// </summary>
        private bool GetLanguageCalls(string filePath, Dictionary<string, ClassPrefixes> prefixesByClass)
        {
            // Read filepath into an stream reader
            int lineNumber = 0;
            List<string> lines = new List<string>();
            string lineString;

            // Translate(_v2_Language_DeltaGSM_CategoryID_145);
            Regex translateRegex = new Regex(
                @"\bGenericTranslate\s*\(\s*(""?[^\s)]+""?)\s*\)",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // Unlike the prefixed patterns, a generic control call always uses its argument text
            // as written, with no handling of quotes, .Name or this.
            Regex controlTranslateRegex = new Regex(
                @"\bGenericControlTranslate\s*\(\s*(""?[^\s)]+""?)\s*\)",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // languageTagPrefix = _languageTagPrefix;
            Regex prefixReadRegex = new Regex(
                @"^\s*(_?languageTagPrefix) *= *([\w]+) *;",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // Recognises the declaration line of a method named Translate, GenericTranslate,
            // ControlTranslate or GenericControlTranslate, so the bodies of these helpers are not
            // counted as calls.
            Regex untaggedMethodsRegex = new Regex(
                @"(public *|private *)?(string|void) *(Translate|GenericTranslate|ControlTranslate|GenericControlTranslate)\W",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // Allows at most one modifier before an optional partial, so a line such as public
            // static class X is not treated as a class declaration and the previous class stays
            // current.
            Regex classReadRegex = new Regex(
                @"^\s*(?:(?:new|public|protected|internal|private|abstract|sealed|static) *)?(?:partial *)?class *(\w+)",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    // Set on a helper declaration line and cleared at the next line that is
                    // exactly a closing brace, so lines inside a helper body are not scanned.
                    bool inUntaggedMethod = false;
                    string currentClass = "";
                    ClassPrefixes prefixes = null;
                    lineNumber = 0;

                    while (!sr.EndOfStream)
                    {
                        lineString = sr.ReadLine();
                        lineNumber += 1;

                        lineString = lineString.Trim();

                        if (lineString.Length == 0 || lineString.Length == 0 ||
                            lineString.StartsWith("//"))
                            continue;

                        // Detect current class
                        MatchCollection classReadMatches = classReadRegex.Matches(lineString);

                        // A class seen here must have been recorded by GetClassLanguagePrefix;
                        // otherwise the Dictionary indexer throws KeyNotFoundException, which the
                        // catch below rethrows.
                        if (classReadMatches.Count > 0)
                        {
                            currentClass = classReadMatches[0].Groups[1].Value;
                            // Lines before the first class declaration leave prefixes null and are
                            // not scanned for calls.
                            prefixes = prefixesByClass[currentClass];
                        }

                        // Approach: if not within untagged method then detect prefix and translates
                        if (inUntaggedMethod)
                        {
                            // Detect end of method
                            if (lineString == "}")
                                inUntaggedMethod = false;
                        }
                        else if (untaggedMethodsRegex.IsMatch(lineString))
                            inUntaggedMethod = true;
                        else if (prefixes != null)
                        {
                            // Get language prefixes
                            MatchCollection prefixMatches = prefixReadRegex.Matches(lineString);
                            // A line such as languageTagPrefix = _languageTagPrefix; replaces the
                            // PrefixValue with the other variable's name, so later Evaluate calls
                            // follow that variable. The change is made on the shared object and so
                            // lasts for the remaining lines and later files of the same class.
                            if (prefixMatches.Count > 0)
                            {
                                if (prefixes == null)
                                {
                                    MessageBox.Show(
                                        "No class found before a prefix line " + lineNumber.ToString() + Environment.NewLine + filePath,
                                        "Getting Class Prefixes");
                                    return false;
                                }

                                foreach (Match prefix in prefixMatches)
                                {
                                    string prefixName = prefix.Groups[1].Value;
                                    string prefixValue = prefix.Groups[2].Value;

                                    if (!prefixes.prefixList.ContainsKey(prefixName))
                                        MessageBox.Show(
                                            "Class \"" + currentClass + "\" does not contain prefix: " + prefixValue + Environment.NewLine +
                                            "File: " + Path.GetFileName(filePath),
                                            "Getting Class Prefixes");

                                    // The captured value is an identifier without quotes, so
                                    // Evaluate looks it up in the same class's prefix list.
                                    prefixes.prefixList[prefixName].PrefixValue = prefixValue;

                                    Console.WriteLine("Class " + currentClass + ", AVar " + prefixName + ", Prefix " + prefixValue);
                                }
                            }

                            // Get language calls
                            foreach (LangTagPrefix prefixTags in prefixes.prefixList.Values)
                            {
                                MatchCollection matches;

                                // Every prefix of the class is tried on each line, because each
                                // prefix has its own method-name suffix.
                                matches = prefixTags.TranslateRegex.Matches(lineString);
                                foreach (Match match in matches)
                                {
                                    // The argument decides the tag: with prefix Dialog_,
                                    // Translate("OK") gives Dialog_OK, Translate(btnOk.Name) drops
                                    // the five characters of .Name and gives Dialog_btnOk, and any
                                    // other variable gives "Dialog_ + Var: name", which cannot
                                    // match a real tag and so appears as missing from the
                                    // defaults.
                                    if (match.Groups[1].Value.StartsWith(@""""))
                                        AddTagToList(prefixTags.Evaluate() + match.Groups[1].Value.Substring(1, match.Groups[1].Value.Length - 2));
                                    else if (match.Groups[1].Value.EndsWith(".Name"))
                                        AddTagToList(prefixTags.Evaluate() + match.Groups[1].Value.Substring(0, match.Groups[1].Value.Length - 5));
                                    else
                                        AddTagToList(prefixTags.Evaluate() + " + Var: " + match.Groups[1].Value);
                                }

                                // Control calls use the argument as written, except that this is
                                // replaced by the current class name; ControlTranslate(this) in
                                // class MainForm with prefix Dialog_ gives Dialog_MainForm.
                                matches = prefixTags.ControlTranslateRegex.Matches(lineString);
                                foreach (Match match in matches)
                                {
                                    // Quotes and .Name are not stripped for control calls, unlike
                                    // the Translate branch above.
                                    if (match.Groups[1].Value == "this")
                                        AddTagToList(prefixTags.Evaluate() + currentClass);
                                    else
                                        AddTagToList(prefixTags.Evaluate() + match.Groups[1].Value);
                                }
                            }

                            // Detect generic translates 
                            MatchCollection genericMatches;

                            // Generic calls use the fixed prefix Generic_ in place of a class
                            // prefix, with the same handling of quoted, .Name and variable
                            // arguments.
                            genericMatches = translateRegex.Matches(lineString);
                            foreach (Match match in genericMatches)
                            {
                                if (match.Groups[1].Value.StartsWith(@""""))
                                    AddTagToList("Generic_" + match.Groups[1].Value.Substring(1, match.Groups[1].Value.Length - 2));
                                else if (match.Groups[1].Value.EndsWith(".Name"))
                                    AddTagToList("Generic_" + match.Groups[1].Value.Substring(0, match.Groups[1].Value.Length - 5));
                                else if (match.Groups[1].Value == "genericErrorMessageTag")
                                {
                                    // The variable genericErrorMessageTag counts as a use of both
                                    // of these tags, since it is expanded to Generic_NotNumeric
                                    // and Generic_OutOfRange.
                                    AddTagToList("Generic_NotNumeric");
                                    AddTagToList("Generic_OutOfRange");
                                }
                                else
                                    AddTagToList("Generic_ + Var: " + match.Groups[1].Value);
                            }

                            // GenericControlTranslate(x) always gives Generic_ followed by the
                            // argument text as written.
                            genericMatches = controlTranslateRegex.Matches(lineString);
                            foreach (Match match in genericMatches)
                            {
                                AddTagToList("Generic_" + match.Groups[1].Value);
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException) { return false; }
            catch (Exception) { throw; }

            return true;
        }

        // Scan lines for classes and the language prefixes they declare
        private bool GetClassLanguagePrefix(string filePath, Dictionary<string, ClassPrefixes> prefixesByClass)
        {
            // Read filepath into an stream reader
            int lineNumber = 0;
            string lineString;

            // Matches declarations such as string _languageTagPrefix = "Dialog_"; and captures the
            // quoted value together with its quotes. An empty string "" is accepted here.
            Regex prefixReadRegex = new Regex(
                @"\bstring *(_?languageTagPrefix) *= *(""[^""]*"")",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // The LTP form needs at least one character between the quotes, unlike the plain
            // prefix declaration above.
            Regex prefixReadWithPrefixRegex = new Regex(
                 @"\bstring *(LTP\w+) *= *(""[^""]+"")",
                 RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // Same class pattern as in GetLanguageCalls, so both passes agree on which lines start
            // a class.
            Regex classReadRegex = new Regex(
                @"^\s*(?:(?:new|public|protected|internal|private|abstract|sealed|static) *)?(?:partial *)?class *(\w+)",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    lineNumber = 0;
                    string className = "";
                    ClassPrefixes classPrefixes = null;

                    while (!sr.EndOfStream)
                    {
                        lineString = sr.ReadLine();
                        lineNumber += 1;

                        lineString = lineString.Trim();

                        if (lineString.Length == 0 || lineString.Length == 0 ||
                            lineString.StartsWith("//"))
                            continue;

                        // Detect current class
                        MatchCollection classReadMatches = classReadRegex.Matches(lineString);

                        // A class first seen here gets a new entry, while a name already recorded,
                        // such as the second part of a partial class, reuses its entry, so
                        // prefixes from all its files are merged.
                        if (classReadMatches.Count > 0)
                        {
                            className = classReadMatches[0].Groups[1].Value;
                            // Entries are keyed by the bare class name, so all classes with one
                            // name share a prefix list.
                            if (prefixesByClass.ContainsKey(className))
                                classPrefixes = prefixesByClass[className];
                            else
                            {
                                classPrefixes = new ClassPrefixes(className);
                                prefixesByClass.Add(className, classPrefixes);
                            }
                        }

                        // Read language prefix line for current class if any exist
                        // string _languageTagPrefix = "Dialog_";
                        MatchCollection prefixMatches = prefixReadRegex.Matches(lineString);

                        // The LTP pattern is tried only when the plain pattern finds nothing on
                        // the line.
                        if (prefixMatches.Count == 0)
                            prefixMatches = prefixReadWithPrefixRegex.Matches(lineString);

                        // A prefix declaration before any class line makes the whole check stop
                        // with a message.
                        if (prefixMatches.Count > 0)
                        {
                            if (classPrefixes == null)
                            {
                                MessageBox.Show(
                                    "No class found before a prefix line " + lineNumber.ToString() + Environment.NewLine + filePath,
                                    "Getting Class Prefixes");
                                return false;
                            }

                            foreach (Match prefix in prefixMatches)
                            {
                                string prefixName = prefix.Groups[1].Value;
                                string prefixValue = prefix.Groups[2].Value;

                                if (classPrefixes.prefixList.ContainsKey(prefixName))
                                    MessageBox.Show(
                                        "Class \"" + className + "\" already contains prefix: " + prefixValue + Environment.NewLine +
                                        "File: " + Path.GetFileName(filePath),
                                        "Getting Class Prefixes");

                                // Building the LangTagPrefix here also builds its two call regexes
                                // from the variable name, ready for the second pass.
                                LangTagPrefix langTagPrefix = new LangTagPrefix(prefixName, prefixValue, classPrefixes);
                                classPrefixes.prefixList.Add(prefixName, langTagPrefix);
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException) { return false; }
            catch (Exception) { throw; }

            return true;
        }

        /// <summary>
        /// Adds a tag only once, so repeated calls with the same tag count as one use; _tagList
        /// must be non-null, which holds only inside CheckTranslateCalls.
        /// </summary>
        private void AddTagToList(string tagName)
        {
            if (!_tagList.ContainsKey(tagName))
                _tagList.Add(tagName, "");
        }

        /// <summary>
        /// Logs under a heading each used tag that is not a key of the default translations and
        /// shows the count. Placeholder tags containing "+ Var:" always land in this list.
        /// </summary>
        private void ShowTagsNotInDefaults(OrderedDictionary defaults)
        {
            int missingTags = 0;

            _swDebugLogFile.Write("    Tags Not In Defaults List:");

            // Lookup in the defaults is by key, so only the tag name matters and not its text.
            foreach (string inputTag in _tagList.Keys)
            {
                if (!defaults.Contains(inputTag))
                {
                    _swDebugLogFile.Write(inputTag);
                    missingTags += 1;
                }
            }

            string addDebugFile = "";

            if (missingTags > 0)
                addDebugFile = Environment.NewLine + "See Sw Debug Log for list";

            MessageBox.Show(
                missingTags.ToString() + " used translation tags are missing from Defaults list" + addDebugFile,
                "Used Translations Check");
        }

        /// <summary>
        /// The reverse check: logs each default tag that no scanned call produced. Tags reached
        /// only through variables therefore also appear here, because the scan records a
        /// placeholder for them.
        /// </summary>
        private void ShowDefaultTagsNotUsed(OrderedDictionary defaults)
        {
            int missingTags = 0;

            _swDebugLogFile.Write("    Default Tags Not Used List:");

            // Iterates the defaults' keys, which are assumed to be strings by the foreach variable
            // type.
            foreach (string defaultTag in defaults.Keys)
            {
                if (!_tagList.ContainsKey(defaultTag))
                {
                    _swDebugLogFile.Write(defaultTag);
                    missingTags += 1;
                }
            }

            string addDebugFile = "";

            if (missingTags > 0)
                addDebugFile = Environment.NewLine + "See Sw Debug Log for list";

            MessageBox.Show(
                missingTags.ToString() + " Default tags are missing from used translations list" + addDebugFile,
                "Used Translations Check");
        }

        /// <summary>
        /// Checks lines such as this.picSymbolA.Name = "picSymbolA"; in a designer file. Tags built
        /// from x.Name in GetLanguageCalls use the identifier text, and this check flags controls
        /// whose identifier and Name string differ.
        /// </summary>
        private bool CheckDesignerNames(string filePath)
        {
            // Read filepath into an stream reader
            int lineNumber = 0;
            List<string> lines = new List<string>();
            string lineString;

            // this.picSymbolA.Name = "picSymbolA";
            Regex templateReadRegex = new Regex(
                @"^\s*this\.([\w]+)\.Name *= *""([\w]+)"" *;",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    lineNumber = 0;

                    while (!sr.EndOfStream)
                    {
                        lineString = sr.ReadLine();
                        lineNumber += 1;

                        lineString = lineString.Trim();

                        if (lineString.Length == 0 || lineString.Length == 0 ||
                            lineString.StartsWith("//"))
                            continue;

                        // Only assignments whose Name value is a plain word in quotes are checked;
                        // other forms are passed over.
                        MatchCollection templateMatches = templateReadRegex.Matches(lineString);

                        if (templateMatches.Count > 0)
                        {
                            foreach (Match templateMatch in templateMatches)
                            {
                                string controlName = templateMatch.Groups[1].Value;
                                string controlValue = templateMatch.Groups[2].Value;

                                // A mismatch only shows a message and the scan goes on, so the
                                // method still returns true.
                                if (controlName != controlValue)
                                    MessageBox.Show(
                                        "Control \"" + controlName + "\" does not have the same .name value. Instead = \"" + controlValue + "\"" + Environment.NewLine +
                                        "File: " + Path.GetFileName(filePath),
                                        "Checking Control Names");
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException) { return false; }
            catch (Exception) { throw; }

            return true;
        }

        /// <summary>
        /// Applies a find-and-replace to one field of every entry and writes back only the changed
        /// entries. The field is either "Tag", "Notes" or a language name. A false return means the
        /// user cancelled or the database failed, which stops RenameLanguageLanguages.
        /// </summary>
        public bool RenameLanguageField(
            string languagesDBPath, GenericLogFile swDebugLogFile, string fieldName, string findPattern, string replacePattern
        ) 
        {
            OrderedDictionary allTranslations, modifiedTranslations;

            // Cancel returns false, and No matches no case and falls through to return true, so a
            // caller's loop moves on to the next field.
            switch(MessageBox.Show(
                "Modify " + fieldName,
                "Modify Language",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question))
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes: 
                    // Create source and target language table objects
                    LanguageStrings oldLanguages = new LanguageStrings(languagesDBPath, swDebugLogFile);

                    if (!oldLanguages.ReadLanguageNames())
                    {
                        MessageBox.Show("Old Language Database Error." + "Unable to import new language", "Modify Language");
                        return false;
                    }

                    // Any name other than Tag or Notes must be an existing language, otherwise the
                    // method logs and returns false.
                    if (fieldName != "Tag" && fieldName != "Notes" && !oldLanguages.NameExists(fieldName))
                    {
                        swDebugLogFile?.Write("Field name " + fieldName + " does not exist during Modify Language File");
                        return false;
                    }

                    switch(fieldName)
                    {
                        // Tag and Notes do not belong to one language, so the first language in
                        // the database is loaded to supply the entries.
                        case "Tag":
                        case "Notes":
                            if (!oldLanguages.SetLanguageNoFallback(oldLanguages._languageNames[0]))
                            {
                                MessageBox.Show("Old Language Database Error." + "Unable to modify language", "Modify Language");
                                return false;
                            }
                            break;
                        default:
                            if (!oldLanguages.SetLanguageNoFallback(fieldName))
                            {
                                MessageBox.Show("Old Language Database Error." + "Unable to modify language", "Modify Language");
                                return false;
                            }

                            break;
                    }

                    // findPattern is used as a .NET regular expression, so an invalid pattern
                    // throws ArgumentException when this line runs.
                    Regex findRegex = new Regex(findPattern, RegexOptions.Compiled);

                    // Find matches within fields for each tag and modfiy the matches
                    allTranslations = oldLanguages.CurrentTranslations;
                    modifiedTranslations = new OrderedDictionary();

                    // Keys are copied to an array so position i pairs the tag with
                    // allTranslations[i], as in the import helpers.
                    string[] languageTags = new string[allTranslations.Count];
                    allTranslations.Keys.CopyTo(languageTags, 0);

                    for (int i = 0; i < languageTags.Length; i++)
                    {
                        LanguageStrings.TranslateEntry translation = (LanguageStrings.TranslateEntry)allTranslations[i];
                        string tag = languageTags[i];

                        string valueString;

                        switch (fieldName)
                        {
                            case "Tag":
                                valueString = tag;
                                break;
                            case "Notes":
                                valueString = translation.Notes;
                                break;
                            default:
                                valueString = translation.Translation;
                                break;
                        }

                        // default with no match is the original string 
                        translation.Translation = valueString;

                        // Only the first match is replaced, since the loop breaks after one pass.
                        // replacePattern is inserted as plain text without group substitution; for
                        // example "Open File" with find File and replace Document becomes "Open
                        // Document".
                        foreach (Match match in findRegex.Matches(valueString))
                        {
                            Console.WriteLine(match.Groups[0].Value + ", " + match.Groups[0].Index.ToString() + ", " + match.Groups[0].Length.ToString() + ", " + match.Groups[0].Name);
                            translation.Translation = valueString.Substring(0, match.Groups[0].Index) + replacePattern + valueString.Substring(match.Groups[0].Index + match.Groups[0].Length);
                            break;
                        }

                        // An entry counts as modified only if the replaced text differs from the
                        // original, so a replacement that gives the same text is not written.
                        if (translation.Translation != valueString)
                        {
                            swDebugLogFile.Write("Tag: \"" + tag + "\", " + fieldName + " value: \"" + valueString + "\", overwritten with: \"" + translation.Translation + "\"");

                            modifiedTranslations.Add(tag, translation);
                        }
                    }

                    // With nothing to write the method shows a zero count and returns true, so a
                    // batch run goes on to the next field.
                    if (modifiedTranslations.Count == 0)
                    {
                        MessageBox.Show(
                            "Modified Entries (to be written): " + "0",
                            "Modify Language Field: " + fieldName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return true;
                    }

                    // Cancel here returns true, so in RenameLanguageLanguages cancelling one
                    // language's write still goes on to the next language.
                    switch (MessageBox.Show(
                        "Modified Entries (to be written): " + modifiedTranslations.Count.ToString(),
                        "Modify Language Field: " + fieldName,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button2))
                    {
                        case DialogResult.Cancel:
                            return true;
                    }

                    Console.WriteLine(modifiedTranslations.Count.ToString());

                    Cursor prevCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    System.Windows.Forms.Application.DoEvents();

                    // Only modified entries are passed, with false as the third argument, while
                    // ImportLanguage passes true.
                    oldLanguages.UpdateLanguage(fieldName, modifiedTranslations, false);

                    Cursor.Current = prevCursor;
                    return true;

            }

            // Reached when the user answers No to the first prompt.
            return true;
        }

        /// <summary>
        /// Runs RenameLanguageField once for each language in the database, and each run reopens
        /// the database and asks its own questions. A Cancel or a database error in any run ends
        /// the loop, but "Done" is still shown.
        /// </summary>
        public void RenameLanguageLanguages(
            string languagesDBPath, GenericLogFile swDebugLogFile, string findPattern, string replacePattern
        )
        {
            // Create source and target language table objects
            LanguageStrings oldLanguages = new LanguageStrings(languagesDBPath, swDebugLogFile);

            if (!oldLanguages.ReadLanguageNames())
            {
                MessageBox.Show("Old Language Database Error." + "Unable to import new language", "Modify Language");
                return;
            }

            // The language names are read once here, so the loop covers the languages present at
            // the start.
            foreach (string languageName in oldLanguages._languageNames)
            {
                if (!RenameLanguageField(languagesDBPath, swDebugLogFile, languageName, findPattern, replacePattern))
                        break;
            }

            MessageBox.Show("Done", "Updating Language Database");
            return;
        }
    }
}
