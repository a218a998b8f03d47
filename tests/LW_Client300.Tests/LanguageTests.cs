/*
 * Exercises the language database code on throwaway files. Each test makes its own temporary
 * folder and either builds a database through WithDefaults and CreateNew or copies the shipped
 * one. It then reads the database back through LanguageUtils.SetupLanguageTables and compares
 * translations. Jobs that pop up modal message boxes or file dialogs run inside Answering. Its
 * WinForms timer keeps ticking while a dialog's modal loop holds the job, so the test thread can
 * answer the dialogs and collect their texts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRATEVEL.BTD.Common;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Reaches nonpublic instance members by reflection: the message box's msgbox_text field and
    /// the main form's SetupAllDefaultTranslations method.
    /// </summary>
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "LanguageTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    static LanguageStrings WithDefaults(string dbPath)
    {
        // Both defaults go in as generic tags, and the tests later read them back as Generic_Save
        // and Generic_Model200.
        var strings = new LanguageStrings(dbPath, null);
        strings.GenericAddDefault("Save", "", "Save");
        strings.GenericAddDefault("Model200", "Model 200", "BTD-200");
        return strings;
    }

    // The program's own database: the English defaults, plus one language with only Save translated.
    static string MakeDatabase(string dbPath, string language)
    {
        LanguageStrings strings = WithDefaults(dbPath);
        // CreateNew writes the defaults into a new file, and the language names are read back
        // before AddLanguage adds one more.
        Assert.True(strings.CreateNew());
        strings.ReadLanguageNames();
        Assert.True(strings.AddLanguage(language));
        // Only Generic_Save gets a translation, so in this language Model200 falls back to its
        // English default, as the language change test checks.
        var entries = new OrderedDictionary { { "Generic_Save", new LanguageStrings.TranslateEntry { Notes = "", Translation = "Speichern" } } };
        Assert.True(strings.UpdateLanguage(language, entries, true));
        return dbPath;
    }

    static LanguageStrings Open(string dbPath, string language)
    {
        LanguageStrings strings = WithDefaults(dbPath);
        bool dbError, missing;
        // The language is passed by ref, so SetupLanguageTables can replace it. Only the database
        // error flag is checked here; a missing language is tolerated.
        new LanguageUtils().SetupLanguageTables(ref language, strings, out dbError, out missing);
        Assert.False(dbError);
        return strings;
    }

    // Runs a job that shows message boxes (answered Yes, or OK) and file dialogs (given pickFile);
    // returns the texts of the message boxes.
    static List<string> Answering(Action job, string pickFile = null)
    {
        var texts = new List<string>();
        // A WinForms timer ticks from the message loop, which a modal dialog keeps running while
        // job() waits on it. Ticks arrive every 100 ms until the using block disposes the timer.
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                if (box.GetType().Name == "MessageBoxForm")
                {
                    // The text comes from the box's private field, and setting DialogResult closes
                    // the box. Yes is set even for boxes that only offer OK.
                    texts.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                    box.DialogResult = DialogResult.Yes;
                    return;
                }
                // Any other modal form is taken for a file dialog: every combo box gets the path
                // and its Open button is pressed. A form with no Open button makes First throw
                // inside the tick.
                foreach (ComboBox name in box.Controls.OfType<ComboBox>())
                    name.Text = pickFile;
                box.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
            job();
        }
        return texts;
    }

    [Fact]
    public void Shipped_database_holds_every_default_text_in_plain_English()
    {
        string shipped = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the test output folder until it reaches the folder holding the source
        // tree's languages.db. The test then works on a copy, so that file is never written.
        while (!File.Exists(Path.Combine(shipped, "src", "LW_Client300", "Data", "languages.db")))
            shipped = Path.GetDirectoryName(shipped);
        string dbPath = Path.Combine(NewFolder(), "languages.db");
        File.Copy(Path.Combine(shipped, "src", "LW_Client300", "Data", "languages.db"), dbPath);

        var strings = new LanguageStrings(dbPath, null);
        // The main window is built with these strings and its private SetupAllDefaultTranslations
        // is run before the database opens, so every tag the program registers is compared.
        var form = new LW_Client300.LWClient300(strings);
        typeof(LW_Client300.LWClient300).GetMethod("SetupAllDefaultTranslations", Private).Invoke(form, null);
        string language = "English";
        bool dbError, missing;
        new LanguageUtils().SetupLanguageTables(ref language, strings, out dbError, out missing);

        // The shipped file must open without error, list English as its only language, and return
        // each registered default unchanged.
        Assert.False(dbError || missing);
        Assert.Equal(new[] { "English" }, strings._languageNames);
        foreach (string tag in strings.DefaultTranslations.Keys)
            Assert.Equal(((LanguageStrings.TranslateEntry)strings.DefaultTranslations[tag]).Translation, strings.Translate(tag));
    }

    [Fact]
    public void Create_writes_the_defaults_once_and_never_overwrites()
    {
        string dbPath = Path.Combine(NewFolder(), "languages.db");
        LanguageStrings strings = WithDefaults(dbPath);

        // A second CreateNew on an existing file returns false, and the defaults written the first
        // time can still be read.
        Assert.True(strings.CreateNew());
        Assert.False(strings.CreateNew());
        Assert.Equal("BTD-200", Open(dbPath, "English").GenericTranslate("Model200"));
    }

    [Fact]
    public void Changing_the_language_falls_back_to_English_and_an_unknown_one_to_the_marked_defaults()
    {
        LanguageStrings strings = Open(MakeDatabase(Path.Combine(NewFolder(), "languages.db"), "Deutsch"), "English");

        // The lowercase name still selects Deutsch, and the untranslated Model200 falls back to
        // English. After a failed switch to an unknown language, each text comes back as its
        // default with a leading '!'.
        Assert.True(strings.SetLanguage("deutsch"));
        Assert.Equal("Speichern", strings.GenericTranslate("Save"));
        Assert.Equal("BTD-200", strings.GenericTranslate("Model200"));
        Assert.False(strings.SetLanguage("Klingon"));
        Assert.Equal("!Save", strings.GenericTranslate("Save"));
    }

    [Fact]
    public void Install_rejects_a_non_database_and_keeps_each_old_file_numbered()
    {
        string folder = NewFolder();
        string dbPath = Path.Combine(folder, "languages.db");
        WithDefaults(dbPath).CreateNew();
        string newPath = MakeDatabase(Path.Combine(folder, "new.db"), "Deutsch");
        string badPath = Path.Combine(folder, "bad.db");
        File.WriteAllText(badPath, "not a database");
        var utils = new LanguageUtils();

        // The non-database file is refused, and only the Invalid message is shown. Then new.db is
        // installed twice, and each install keeps the file it replaces under the next number:
        // languages 001.db, then languages 002.db.
        Assert.Equal(new[] { "Invalid" }, Answering(() => Assert.False(utils.InstallUpdatedLanguageFile(dbPath, null, "Install", "Invalid", "CopyError")), badPath));
        Answering(() => Assert.True(utils.InstallUpdatedLanguageFile(dbPath, null, "Install", "Invalid", "CopyError")), newPath);
        Answering(() => Assert.True(utils.InstallUpdatedLanguageFile(dbPath, null, "Install", "Invalid", "CopyError")), newPath);

        Assert.True(File.Exists(Path.Combine(folder, "languages 001.db")));
        Assert.True(File.Exists(Path.Combine(folder, "languages 002.db")));
        Assert.Equal("Speichern", Open(dbPath, "Deutsch").GenericTranslate("Save"));
    }

    [Fact]
    public void Import_adds_the_new_language_from_Languages_New_db_beside_the_database()
    {
        string folder = NewFolder();
        string dbPath = Path.Combine(folder, "languages.db");
        WithDefaults(dbPath).CreateNew();
        MakeDatabase(Path.Combine(folder, "Languages New.db"), "Deutsch");

        // ImportLanguage is given only the target path; it finds Languages New.db in the same
        // folder.
        Answering(() => new LanguageUtils().ImportLanguage(dbPath, new GenericLogFile()));

        Assert.Equal("Speichern", Open(dbPath, "Deutsch").GenericTranslate("Save"));
    }

    [Fact]
    public void Misc_operation_renames_200_to_300_in_tags_and_every_language()
    {
        string dbPath = MakeDatabase(Path.Combine(NewFolder(), "languages.db"), "Deutsch");
        var utils = new LanguageUtils();

        Answering(() =>
        {
            // The tag column is renamed first, turning Generic_Model200 into Generic_Model300.
            // Then the same replacement runs over the language texts, turning BTD-200 into
            // BTD-300.
            Assert.True(utils.RenameLanguageField(dbPath, new GenericLogFile(), "Tag", "200", "300"));
            utils.RenameLanguageLanguages(dbPath, new GenericLogFile(), "200", "300");
        });

        LanguageStrings strings = Open(dbPath, "English");
        Assert.Equal("BTD-300", strings.GenericTranslate("Model300"));
        Assert.False(strings.CurrentContains("Generic_Model200"));
    }

    [Fact]
    public void Check_translate_calls_reads_the_project_sources_from_the_build_folder()
    {
        string folder = NewFolder();
        // The working directory will be Project\bin\x64\Release, three levels below a project file
        // named after the running executable. That project file includes ..\Shared\Sample.cs,
        // whose prefix and one Translate call give the tag Sample_Hello.
        string build = Path.Combine(folder, "Project", "bin", "x64", "Release");
        Directory.CreateDirectory(build);
        Directory.CreateDirectory(Path.Combine(folder, "Shared"));
        File.WriteAllText(Path.Combine(folder, "Shared", "Sample.cs"),
            "class Sample\n{\n    string languageTagPrefix = \"Sample_\";\n    void SetTexts()\n    {\n        Text = Translate(\"Hello\");\n    }\n}\n");
        File.WriteAllText(Path.Combine(folder, "Project", Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".csproj"),
            "<Project>\n  <ItemGroup>\n    <Compile Include=\"..\\Shared\\Sample.cs\" />\n  </ItemGroup>\n</Project>\n");
        var strings = new LanguageStrings(Path.Combine(folder, "languages.db"), null);
        // Sample_Hello is both used in the source and a default, while Sample_Unused is a default
        // that no source calls.
        strings.AddDefault("Sample_Hello", "", "Hello");
        strings.AddDefault("Sample_Unused", "", "Unused");

        string current = Directory.GetCurrentDirectory();
        List<string> texts;
        try
        {
            // The current directory is process-wide, so it is restored in finally even when the
            // check throws.
            Directory.SetCurrentDirectory(build);
            texts = Answering(() => new LanguageUtils(new GenericLogFile()).CheckTranslateCalls(strings));
        }
        finally
        {
            Directory.SetCurrentDirectory(current);
        }

        // No tag used in the source lacks a default, so the first count is zero. The one default
        // reported in the second box is Sample_Unused.
        Assert.StartsWith("0 used translation tags are missing", texts[0]);
        Assert.StartsWith("1 Default tags are missing", texts[1]);
    }
}
