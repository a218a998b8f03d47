using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Class to provide language support through translation strings
    /// </summary>
    public class LanguageStrings
    {
        /// <summary>
        /// Constructor for server use
        /// </summary>
        /// <param name="LanguagesDatabasePath"></param>
        /// <param name="SwDebugLogFile"></param>
        public LanguageStrings(string LanguagesDatabasePath, GenericLogFile SwDebugLogFile)
        {
            // ClearLanguageNames also calls UseDefault, so current and fallback both start as the
            // default dictionary. Until a language loads, Translate prefixes its results with "!".
            _languagesDatabasePath = LanguagesDatabasePath;
            swDebugLogFile = SwDebugLogFile;
            ClearLanguageNames();
        }

        /// <summary>
        /// Constructor for client use
        /// </summary>
        /// <param name="LanguagesDatabasePath"></param>
        /// <param name="SwDebugLogFile"></param>
        /// <param name="genericTagPrefix"></param>
        public LanguageStrings(string LanguagesDatabasePath, GenericLogFile SwDebugLogFile, string genericTagPrefix)
        : this(LanguagesDatabasePath, SwDebugLogFile)
        {
            // Runs after the chained constructor. GenericAddDefault and GenericTranslate both
            // prepend this prefix, so they must share one instance for generic tags to match.
            GenericTagPrefix = genericTagPrefix;
        }

        /// <summary>
        /// Source path to read translations from
        /// </summary>
        private readonly string _languagesDatabasePath;

        /// <summary>
        /// Dictionary for the terms to use by default if no Translation is available
        /// </summary>
        private readonly OrderedDictionary _defaultTranslations = new OrderedDictionary();

        /// <summary>
        /// Dictionary for the terms to use for the fallback Translation
        /// </summary>
        private OrderedDictionary _fallbackTranslations;

        /// <summary>
        /// Dictionary for the terms to use for the Translation
        /// </summary>
        private OrderedDictionary _currentTranslations;

        /// <summary>
        /// The names of the languages currently available
        /// </summary>
        public List<string> _languageNames;

        /// <summary>
        /// A log file for software debug messages
        /// </summary>
        private readonly GenericLogFile swDebugLogFile;
        /// <summary>
        /// True when a missing tag error message has been written
        /// </summary>
        private bool ErrMsgWritten = false;


        public string GenericTagPrefix { get; private set; } = "Generic_";

        /// <summary>
        /// The translation dictionary to use by default
        /// </summary>
        public OrderedDictionary DefaultTranslations => _defaultTranslations;

        /// <summary>
        /// The name of the default language
        /// </summary>
        public string DefaultLanguage { get; private set; } = "English";

        /// <summary>
        /// The translation dictionary currently in use
        /// </summary>
        public OrderedDictionary CurrentTranslations => _currentTranslations;

        /// <summary>
        /// The name of the fall back language
        /// </summary>
        public string FallbackLanguage { get; private set; } = "";

        /// <summary>
        /// The name of the current language
        /// </summary>
        public string CurrentLanguage { get; private set; } = "";

        /// <summary>
        /// Create a new languages data file
        /// </summary>
        /// <returns></returns>
        public bool CreateNew()
        {
            // An existing file is never overwritten; only a new file gets the table and the
            // default rows.
            if (File.Exists(_languagesDatabasePath))
            {
                swDebugLogFile?.Write("Languages File already exists: " + _languagesDatabasePath + " during Create New Language File");
                return false;
            }

            // OrderedDictionary indexes by position, so tags[i] and _defaultTranslations[i] pair
            // up through insertion order.
            string[] tags = new string[_defaultTranslations.Count];
            _defaultTranslations.Keys.CopyTo(tags, 0);  // copy the key strings into the array

            try
            {
                using (SQLiteConnection SqLiteConnection = SetupLanguagesDatabase(_languagesDatabasePath))
                {
                    SqLiteConnection.Open();
                    using (SQLiteCommand command = SqLiteConnection.CreateCommand())
                    {
                        // Tag and Notes must be the first two columns, because ReadLanguageNames
                        // takes every column after them, starting with English, as a language
                        // name.
                        command.CommandText = @"CREATE TABLE IF NOT EXISTS 
                                            [Strings] (
                                                [Tag] TEXT, 
                                                [Notes] Text,
                                                [English] Text
                                            );";
                        command.ExecuteNonQuery();

                        for (int i = 0; i < _defaultTranslations.Count; i++) // for all the strings
                        {
                            // There is no explicit transaction, so each insert commits on its own.
                            // A failure part way leaves the rows written so far, and the file then
                            // exists, so calling again returns false at the existence check.
                            command.CommandText = @"INSERT INTO [Strings] (Tag, Notes, English) VALUES (@Tag, @Notes, @English);";
                            TranslateEntry translateEntry = (TranslateEntry)_defaultTranslations[i];  // get the string details
                            string tag = tags[i];
                            // A null Notes or Translation throws NullReferenceException on the
                            // Length. The generic handler catches it and returns false.
                            command.Parameters.Add("@Tag", DbType.String, tag.Length).Value = tag;              // add variables 
                            command.Parameters.Add("@Notes", DbType.String, translateEntry.Notes.Length).Value = translateEntry.Notes;
                            command.Parameters.Add("@English", DbType.String, translateEntry.Translation.Length).Value = translateEntry.Translation;
                            command.ExecuteNonQuery();
                        }

                    }
                }
            }
            catch (SQLiteException DbException)
            {

                swDebugLogFile?.Write("SQlite Exception  during create new languages file " + DbException.ErrorCode.ToString(),
                                        DbException,
                                        (ushort)SwDebug.LogCategories.DBError);

                return false;
            }
            catch (Exception ex)
            {
                swDebugLogFile?.Write("Generic Exception during create new languages file", ex);

                return false;
            }
            finally
            {
                //Collect all generations of memory.
                GC.Collect();
                // Runs on every exit, including the early returns in the try. The forced
                // collection runs finalizers of SQLite objects that were not disposed.
                GC.WaitForPendingFinalizers();
            }

            swDebugLogFile?.Write("Language file created");
            return true;
        }

        /// <summary>
        /// Setup the connection to the database file
        /// </summary>
        /// <param name="LanguagesDatabasePath"></param>
        /// <returns></returns>
        public static SQLiteConnection SetupLanguagesDatabase(string LanguagesDatabasePath)
        {
            // The path is placed unescaped in the connection string, so it must not contain ';'.
            // The caller owns the returned connection, which is not yet open, and must dispose it.
            return new SQLiteConnection(@"Data Source=" + LanguagesDatabasePath + @";Version=3;");
        }


        /// <summary>
        /// Set up to refer the the tags in the default translations unchanged
        /// </summary>
        public void UseDefault()
        {
            // These are references to the default dictionary, not copies. Translate uses reference
            // equality with it to detect "no language set", and edits through CurrentTranslations
            // change the defaults.
            _currentTranslations = _defaultTranslations;
            CurrentLanguage = DefaultLanguage;
            _fallbackTranslations = _defaultTranslations;
            FallbackLanguage = DefaultLanguage;
        }

        /// <summary>
        /// Set up to use the fallback after using a different set of translations
        /// </summary>
        public void SetCurrentToFallback()
        {
            // Shares the fallback reference. If no fallback was ever read, this is the default
            // dictionary again, and Translate returns to the "!" marked output.
            _currentTranslations = _fallbackTranslations;
            CurrentLanguage = FallbackLanguage;
        }

        /// <summary>
        /// Make the language names list empty
        /// </summary>
        public void ClearLanguageNames()
        {
            // Also resets to defaults, so every failure path that calls this leaves no names and
            // the default translations in use.
            _languageNames = new List<string>();
            UseDefault();
        }

        /// <summary>
        /// Copy the default translations into the translations to use copy so that they may be edited locally
        /// </summary>
        public void CopyDefault()
        {
            // A new dictionary ends the reference match with the defaults, so Translate stops
            // adding "!". The entries are the same TranslateEntry objects, so changing an entry's
            // field here changes the default too.
            _currentTranslations = new OrderedDictionary();
            CurrentLanguage = DefaultLanguage;

            string[] tags = new string[_defaultTranslations.Count];
            _defaultTranslations.Keys.CopyTo(tags, 0);  // copy the key strings into the array

            for (int i = 0; i < tags.Length; i++) // for all the strings
            {
                _currentTranslations.Add(tags[i], _defaultTranslations[i]);  // copy each _defaultTranslations entry to the translations_currentcopy
            }
        }

        /// <summary>
        /// reads the dictionary table to get the language names
        /// </summary>
        public bool ReadLanguageNames()
        {
            // Starts from an empty list so that names from an earlier read never remain after a
            // failure.
            ClearLanguageNames();

            if (!File.Exists(_languagesDatabasePath))
            {
                swDebugLogFile?.Write("Languages file not found: " + _languagesDatabasePath + System.Environment.NewLine +
                                        "During read languages file");
                return false;
            }

            try
            {
                using (SQLiteConnection SqLiteConnection = SetupLanguagesDatabase(_languagesDatabasePath))
                {
                    SqLiteConnection.Open();
                    using (var selectDBData = SqLiteConnection.CreateCommand())
                    {
                        selectDBData.CommandText = @"pragma table_info(Strings)";   // get the column headings from Strings
                        SQLiteDataReader reader = selectDBData.ExecuteReader();
                        if (!reader.Read())
                        {
                            swDebugLogFile?.Write("Languages Tag column not found" + System.Environment.NewLine + "During read languages file");
                            ClearLanguageNames();
                            return false;                                         // "Tag" not found - no columns other than keys
                        }
                        if (!reader.Read())
                        {
                            swDebugLogFile?.Write("Languages Notes column not found" + System.Environment.NewLine + "During read languages file");
                            ClearLanguageNames();
                            return false;                                             // "Notes" not found - no translations
                        }
                        // For example, columns Tag, Notes, English, French give the names English
                        // and French.
                        while (reader.Read())
                        {
                            _languageNames.Add(reader.GetString(1));
                        }
                    }
                }
            }
            catch (SQLiteException DbException)
            {
                swDebugLogFile?.Write("SQlite exception during read languages file " + DbException.ErrorCode.ToString(),
                                        DbException,                                       
                                        (ushort)SwDebug.LogCategories.DBError);

                ClearLanguageNames();
                return false;
            }
            catch (Exception ex)
            {
                swDebugLogFile?.Write("Generic exception during read languages file", ex);

                ClearLanguageNames();
                return false;
            }
            finally
            {
                //Collect all generations of memory.
                GC.Collect();
                // The reader here is not in a using block, so its finalizer may run only during
                // this collection.
                GC.WaitForPendingFinalizers();
            }

            return true;
        }

        /// <summary>
        /// Does not check NameExists first. SQLite compares column names without regard to case, so
        /// a duplicate raises an SQLiteException and the method returns false.
        /// </summary>
        public bool AddLanguage(string LanguageName)
        {
            if (!File.Exists(_languagesDatabasePath))
            {
                swDebugLogFile?.Write("Languages file not found: " + _languagesDatabasePath + System.Environment.NewLine + "During update languages file");
                return false;
            }

            try
            {
                using (SQLiteConnection SqLiteConnection = SetupLanguagesDatabase(_languagesDatabasePath))
                {
                    SqLiteConnection.Open();
                    using (SQLiteCommand command = SqLiteConnection.CreateCommand())
                    {
                        // Only the name is quoted; the column type is TEXT, so existing rows get
                        // NULL, which ReadLanguage skips.
                        command.CommandText = @"ALTER TABLE [Strings] ADD COLUMN " + QuoteIdentifier(LanguageName) + @" TEXT;";
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (SQLiteException DbException)
            {
                swDebugLogFile?.Write("SQlite exception during update languages file " + DbException.ErrorCode.ToString(),
                                        DbException,                                       
                                        (ushort)SwDebug.LogCategories.DBError);

                return false;
            }
            catch (Exception ex)
            {
                swDebugLogFile?.Write("Generic exception during update languages file", ex);

                return false;
            }
            finally
            {
                //Collect all generations of memory.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // The name is appended only after the ALTER succeeds, so the list and the file stay in
            // step.
            _languageNames.Add(LanguageName);
            return true;
        }

        /// <summary>
        /// Quotes a column name for use in an SQL statement
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Embedded quotes are doubled and the whole name is wrapped, so My"Lang becomes
            // "My""Lang". Null is treated as empty.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Checks whether the language name is in the language names list
        /// </summary>
        public bool NameExists(string LanguageName)
        {
            return (NameExists(LanguageName, out string matchedNAme));
        }
        private bool NameExists(string LanguageName, out string matchedName)
        {
            matchedName = "";
            int i;
            // Uses an invariant, case-insensitive comparison and stops at the first match; an
            // empty list gives false. LanguageName must not be null when the list has entries.
            for (i = 0; i < _languageNames.Count; i++)
            {
                if (LanguageName.Equals(_languageNames[i],
                            StringComparison.InvariantCultureIgnoreCase))
                {
                    matchedName = _languageNames[i];
                    break;
                }
            }
            return (i < _languageNames.Count);
        }


        /// <summary>
        /// Set the fallback language to the first language name found in the language file
        /// </summary>
        /// ///
        /// <returns></returns>
        public bool SetFallbackLanguage()
        {
            // The first language column becomes the fallback; in a file made by CreateNew that is
            // English. Any failure resets the current translations as well as the fallback.
            if (_languageNames.Count == 0)
            {
                UseDefault();
                return false;
            }

            // ReadLanguage assigns its out dictionary first, so the field is replaced even when
            // the read fails; UseDefault then restores it.
            if (!ReadLanguage(_languageNames[0], out _fallbackTranslations))
            {
                UseDefault();
                return false;
            }
            FallbackLanguage = _languageNames[0];
            return true;
        }

        /// <summary>
        /// Chooses which translation language to use - 
        /// </summary>
        /// <param name="languageName"></param>
        /// <returns></returns>
        public bool SetLanguage(string languageName)
        {
            if (_languageNames.Count == 0)
            {
                UseDefault();
                return false;
            }

            // if the requested language is the Fallback use the fallback
            if (languageName.Equals(FallbackLanguage, StringComparison.InvariantCultureIgnoreCase))
            {
                // Checked before NameExists, so asking for the fallback reuses the loaded
                // dictionary without reading the file. After UseDefault, FallbackLanguage is
                // "English", so SetLanguage("English") keeps the defaults and the "!" output.
                SetCurrentToFallback();
                return true;
            }


            // Replaces languageName with the stored spelling, so "french" becomes "French" for
            // CurrentLanguage and the column lookup.
            if (!NameExists(languageName, out languageName))  // sets correct name parts
            {
                UseDefault();
                return false;
            }

            // A failed read resets both current and fallback to the defaults.
            if (!ReadLanguage(languageName, out _currentTranslations))
            {
                UseDefault();
                return false;
            }

            CurrentLanguage = languageName;
            return true;
        }

        /// <summary>
        /// Chooses which translation language to use - if not available it uses the defaults
        /// </summary>
        /// <param name="languageName"></param>
        /// <returns></returns>
        public bool SetLanguageNoFallback(string languageName)
        {
            if (_languageNames.Count == 0)
            {
                return false;
            }

            // Unlike SetLanguage, there is no case correction and no fallback shortcut; the name
            // is passed to ReadLanguage as given.
            if (!ReadLanguage(languageName, out _currentTranslations))
            {
                return false;
            }

            CurrentLanguage = languageName;
            return true;
        }

        /// <summary>
        /// Reads the dictionary table rows to get the language translations
        /// </summary>
        /// <param name="Translations"></param>
        /// <param name="LanguageName"></param>
        public bool ReadLanguage(string LanguageName, out OrderedDictionary Translations)
        {
            // Assigned before any check, so callers get an empty dictionary, never null, on every
            // failure.
            Translations = new OrderedDictionary();

            if (!File.Exists(_languagesDatabasePath))
            {
                swDebugLogFile?.Write("Languages file not found: " + _languagesDatabasePath + System.Environment.NewLine +
                                        "During read languages file");
                return false;
            }

            if (!NameExists(LanguageName))
            {
                swDebugLogFile?.Write("Language not found in language file: " + LanguageName + System.Environment.NewLine +
                                        "During read languages file");
                return false;
            }

            try
            {
                using (SQLiteConnection SqLiteConnection = SetupLanguagesDatabase(_languagesDatabasePath))
                {
                    SqLiteConnection.Open();
                    using (var selectDBData = SqLiteConnection.CreateCommand())
                    {
                        // Every row is read. Rows whose language cell is NULL or only spaces are
                        // left out, so those tags fall through to the fallback or the defaults in
                        // Translate.
                        selectDBData.CommandText = @"SELECT * FROM `Strings`";
                        SQLiteDataReader reader = selectDBData.ExecuteReader();

                        while (reader.Read())
                        {
                            if ((reader[LanguageName] != DBNull.Value) &&                   // there is a translation
                                (((string)reader[LanguageName]).Trim() != "")               // - and not just spaces
                                )
                            {
                                TranslateEntry te = new TranslateEntry
                                {
                                    Notes = reader["Notes"].ToString(),
                                    Translation = (string)reader[LanguageName]
                                };

                                string tag = reader["Tag"].ToString();

                                // Two rows with the same Tag make Add throw ArgumentException. The
                                // generic handler catches it and the call returns false with the
                                // dictionary partly filled.
                                Translations.Add(tag, te);            // add entry to dictionary
                            }
                        }
                    }
                }
            }
            catch (SQLiteException DbException)
            {
                swDebugLogFile?.Write("SQlite Exception during read languages file " + DbException.ErrorCode.ToString(),
                                        DbException,
                                        (ushort)SwDebug.LogCategories.DBError);

                return false;
            }
            catch (Exception ex)
            {
                swDebugLogFile?.Write("Generic Exception During read languages file", ex);

                return false;
            }
            finally
            {
                //Collect all generations of memory.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return true;
        }

        /// <summary>
        /// Adds additional tags to the tags in the current tag list - used to add extra development tags to the language
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="Notes"></param>
        /// <param name="Translation"></param>
        public void AddDefault(
                                string Tag,         // string from source file
                                string Notes,
                                string Translation  // translation for default language
                                )
        {
            // The first registration wins; a duplicate shows a blocking warning box and its
            // Translation is dropped.
            if (_defaultTranslations.Contains(Tag))
            {
                MessageBox.Show("Duplicate entry found for Tag: '" + Tag + "'" + System.Environment.NewLine +
                 "Comment out one of the duplicates if the defaults are the same" + System.Environment.NewLine +
                 "Else use a different tag for one of the entries" + System.Environment.NewLine +
                 "Or make this entry a generic tag for use in many places",
                 "Adding Default Translation to Language Strings",
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Warning);
                return;
            }
            TranslateEntry translateEntry = new TranslateEntry() { Notes = Notes, Translation = Translation };
            _defaultTranslations.Add(Tag, translateEntry);
        }

        /// <summary>
        /// Adds additional generic tags to the tags in the current tag list - used to add extra development tags to the language
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="Notes"></param>
        /// <param name="Translation"></param>
        public void GenericAddDefault(
                                string Tag,         // string from source file
                                string Notes,
                                string Translation  // translation for default language
                                )
        {
            // For example "OkButton" is stored as "Generic_OkButton" under the default prefix.
            AddDefault(GenericTagPrefix + Tag, Notes, Translation);
        }

        /// <summary>
        /// translates Generic Tag string of key strings
        /// </summary>
        /// <param name="Tag"></param>
        public string GenericTranslate(
                                            string Tag     // string to be translated
                                            )
        {
            return Translate(GenericTagPrefix + Tag);
        }

        /// <summary>
        /// translate key strings
        /// </summary>
        /// <param name="Tag"></param>
        public string Translate(
                                    string Tag     // string to be translated
                                     )
        {
            TranslateEntry translateEntry;

            // This is a reference comparison. Output markers: "!" means the text came from the
            // defaults, and "#" means the tag is unknown. For example default "Save" gives
            // "!Save", and unknown tag "Y" gives "#Y". The not-set note is logged only once per
            // instance.
            if (_currentTranslations == _defaultTranslations)  // not set yet
            {
                if (!ErrMsgWritten)
                {
                    ErrMsgWritten = true;
                    swDebugLogFile?.Write("SetLanguage not yet successfully called. Read languages file");
                }

                if (!_defaultTranslations.Contains(Tag))
                {
                    swDebugLogFile?.Write("#NO TRANSLATION: " + Tag);
                    return "#" + Tag;
                }
                translateEntry = (TranslateEntry)_defaultTranslations[Tag];
                return "!" + translateEntry.Translation;
            }

            // Lookup order is current, then fallback, then defaults. Only text from the defaults
            // carries "!". An unknown tag is logged on every call.
            if (!_currentTranslations.Contains(Tag))
            {
                if (!_fallbackTranslations.Contains(Tag))
                {
                    if (!_defaultTranslations.Contains(Tag))
                    {
                        swDebugLogFile?.Write("#NO TRANSLATION: " + Tag);
                        return "#" + Tag;
                    }
                    translateEntry = (TranslateEntry)_defaultTranslations[Tag];
                    return "!" + translateEntry.Translation;
                }
                translateEntry = (TranslateEntry)_fallbackTranslations[Tag];
            }
            else
            {
                translateEntry = (TranslateEntry)_currentTranslations[Tag];
            }

            // Text from the current or fallback language is returned with no marker.
            return translateEntry.Translation;
        }

        /// <summary>
        /// Checks the database to confirm contents correct
        /// </summary>
        public void CheckDatabase(
                                out int MissingFallbackFromDefault,
                                out int MissingDefaultFromFallback,
                                out int MissingDefaultFromCurrent
                                )
        {
            // Compares key sets only, never texts. For example, defaults {A,B,C} and fallback
            // {A,D} give 2 missing from fallback (B and C) and 1 fallback key not in defaults (D).
            MissingFallbackFromDefault = 0;
            MissingDefaultFromFallback = 0;
            MissingDefaultFromCurrent = -1;

            string[] defaultTags = new string[_defaultTranslations.Count];
            _defaultTranslations.Keys.CopyTo(defaultTags, 0);  // copy the default key strings into the array
            for (int i = 0; i < defaultTags.Length; i++)
            {
                if (!_fallbackTranslations.Contains(defaultTags[i]))
                {
                    MissingFallbackFromDefault++;
                    swDebugLogFile?.Write("Default key missing from fallback translations: " + defaultTags[i]);
                }
            }

            string[] fallbackTags = new string[_fallbackTranslations.Count];
            _fallbackTranslations.Keys.CopyTo(fallbackTags, 0);  // copy the fallback key strings into the array
            for (int i = 0; i < fallbackTags.Length; i++)
            {
                if (!_defaultTranslations.Contains(fallbackTags[i]))
                {
                    MissingDefaultFromFallback++;
                    swDebugLogFile?.Write("Fallback key not in Default translations: " + fallbackTags[i]);
                }
            }

            string[] currentTags = new string[_currentTranslations.Count];
            _currentTranslations.Keys.CopyTo(currentTags, 0);  // copy the current key strings into the array
            MissingDefaultFromCurrent = 0;
            for (int i = 0; i < currentTags.Length; i++)
            {
                if (!_defaultTranslations.Contains(currentTags[i]))
                {
                    MissingDefaultFromCurrent++;
                    swDebugLogFile?.Write("Current key not in Default translations: " + currentTags[i]);
                }
            }
        }

        /// <summary>
        /// (re)Write the database entries for a given language
        ///     if validLanguageCheck is false (use with care) the LanguageName is not compared with the existing language names 
        /// </summary>
        /// <param name="LanguageName"></param>
        /// <param name="newTranslations"></param>
        /// <param name="validLanguageCheck"></param>
        public bool UpdateLanguage(string LanguageName, OrderedDictionary newTranslations, bool validLanguageCheck)
        {
            if (!File.Exists(_languagesDatabasePath))
            {
                swDebugLogFile?.Write("Languages file not found: " + _languagesDatabasePath + System.Environment.NewLine +
                                        "During read languages file");
                return false;
            }

            // With the check off, the name need not be in _languageNames, but its column must
            // exist or SQLite raises an exception and false is returned.
            if (validLanguageCheck)
            {
                if (!NameExists(LanguageName))
                {
                    swDebugLogFile?.Write("Language not found in language file: " + LanguageName + System.Environment.NewLine +
                                        "During read languages file");
                    return false;
                }
            }

            try
            {
                using (SQLiteConnection SqLiteConnection = SetupLanguagesDatabase(_languagesDatabasePath))
                {
                    SqLiteConnection.Open();
                    using (SQLiteCommand command = SqLiteConnection.CreateCommand())
                    {
                        // Only the column name goes into the SQL text, quoted; tags and texts go
                        // in as parameters.
                        string columnName = QuoteIdentifier(LanguageName);
                        string[] tag = new string[newTranslations.Count];
                        newTranslations.Keys.CopyTo(tag, 0);  // copy the newTranslations key strings into the array
                        for (int i = 0; i < tag.Length; i++)
                        {
                            string tagi = tag[i];
                            // Pairs with tag[i] through insertion order, as in CreateNew.
                            TranslateEntry translateEntry = (TranslateEntry)newTranslations[i];  // the actual string data from the associated database row

                            // if the entry tag exists replace the fields 
                            command.Parameters.Clear();
                            command.CommandText = @"SELECT count(*) FROM [Strings] WHERE Tag = @Tag";
                            command.Parameters.Add("@Tag", DbType.String, tagi.Length).Value = tagi;
                            // Each row commits on its own. A failure part way stops the loop with
                            // earlier rows already written and returns false.
                            int count = Convert.ToInt32(command.ExecuteScalar());
                            // For an existing tag only this language's column changes, and Notes
                            // is kept.
                            if (count > 0)    // found
                            {
                                command.CommandText = @"UPDATE [Strings] SET " + columnName + " = @NewText WHERE Tag = @Tag;";
                                command.Parameters.Add("@Tag", DbType.String, tagi.Length).Value = tagi;                                 // replaces the @tag keyword in the commandtext
                                command.Parameters.Add("@NewText", DbType.String, translateEntry.Translation.Length).Value = translateEntry.Translation;
                                command.ExecuteNonQuery();
                            }
                            else    // not found
                            {
                                // if the entry tag does not exist add a new one for the tag for this language
                                command.CommandText = @"INSERT INTO [Strings] (Tag, Notes, " + columnName + ") VALUES (@Tag, @Notes, @NewText);";
                                // A new row gets only Tag, Notes and this language; other language
                                // columns stay NULL, which ReadLanguage skips.
                                command.Parameters.Add("@Tag", DbType.String, tagi.Length).Value = tagi;  // replaces the @tag keyword in the commandtext
                                command.Parameters.Add("@Notes", DbType.String, translateEntry.Notes.Length).Value = translateEntry.Notes;
                                command.Parameters.Add("@NewText", DbType.String, translateEntry.Translation.Length).Value = translateEntry.Translation;
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (SQLiteException DbException)
            {
                swDebugLogFile?.Write("SQlite Exception during update languages file " + DbException.ErrorCode.ToString(),
                                        DbException,
                                        (ushort)SwDebug.LogCategories.DBError);

                return false;
            }
            catch (Exception ex)
            {
                swDebugLogFile?.Write("Generic Exception During update languages file", ex);

                return false;
            }
            finally
            {
                //Collect all generations of memory.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return true;

        }

        /// <summary>
        /// returns a true if the Tag is in the Default Dictionary
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        public bool DefaultContains(string Tag)
        {
            return _defaultTranslations.Contains(Tag);
        }
        /// <summary>
        /// After UseDefault these answer from the default dictionary, because all three fields
        /// share it.
        /// </summary>
        public bool FallbackContains(string Tag)
        {
            return _fallbackTranslations.Contains(Tag);
        }
        public bool CurrentContains(string Tag)
        {
            return _currentTranslations.Contains(Tag);
        }


        /// <summary>
        /// Translate Entry class - Dictionary and Database entry type
        /// </summary>
        // Holds a translation table (could be for the dictionary or a database entry)
        public class TranslateEntry
        {
            /// <summary>
            /// The comment/explanation 
            /// </summary>
            public string Notes;     // database entry - table name - because it cannot be a key - is not included here.

            /// <summary>
            /// The actual translation
            /// </summary>
            public string Translation;

            /// <summary>
            /// Make a shallow copy
            /// </summary>
            /// <returns></returns>
            public TranslateEntry ShallowCopy()
            {
                // Both string references are copied into a new object. Assigning a field on the
                // copy leaves the original unchanged.
                return (TranslateEntry)this.MemberwiseClone();
            }
        }

    }
}
