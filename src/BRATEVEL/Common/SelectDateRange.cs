using System;
using System.Windows.Forms;

namespace BRATEVEL.Common
{
  public partial class SelectDateRange : Form
  {
    /// <summary>
    /// Generic strings serve untagged shared texts such as the OK and Cancel buttons. Local strings
    /// serve this form's tags, which carry languageTagPrefix.
    /// </summary>
    private readonly BTD.Common.LanguageStrings _genericLanguageStrings;
    private BTD.Common.LanguageStrings _localLanguageStrings;
    private readonly BTD.Common.IFormAlignment _alignToForm;
    private const string languageTagPrefix = "SelectDateForm_";
    public SelectDateRange(BTD.Common.LanguageStrings languageStrings)
    {
      InitializeComponent();
      _genericLanguageStrings = languageStrings;
      _localLanguageStrings = languageStrings;
    }
    public SelectDateRange(BTD.Common.LanguageStrings languageStrings, BTD.Common.IFormAlignment alignToForm)
    {
      InitializeComponent();
      _genericLanguageStrings = languageStrings;
      // The lookup uses this.Name, which InitializeComponent sets, so it must come after that
      // call.
      if (!languageStrings.DefaultContains(languageTagPrefix + this.Name))
      {
        // Used when no translation file is available (or wrong directory) and no default spreadsheet result is being read
        // Use Generic local language strings
        _localLanguageStrings = new BTD.Common.LanguageStrings(null, null);
        // The defaults are read from the designer texts, so they have to be added here, before
        // SetLanguageStrings replaces those texts at Load.
        AddDefaultTranslations();
        _localLanguageStrings.CopyDefault();
      }
      else
      {
        _localLanguageStrings = languageStrings;
      }
      _alignToForm = alignToForm;
    }
    private void SelectDateRange_Load(object sender, EventArgs e)
    {
      // Alignment runs before the texts are translated and the range is selected.
      _alignToForm.AlignMe(this);
      
      SetLanguageStrings();
      // Both combo boxes must already hold items, because index 0 on an empty list throws.
      // Choosing the first and last items selects the whole range.
      FromComboBox.SelectedIndex = 0;
      ToComboBox.SelectedIndex = ToComboBox.Items.Count - 1;
    }
    private void FromComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Keeps From at or before To. Setting the other box raises its handler, which then finds the
      // order already correct, so the two handlers never loop.
      if (FromComboBox.SelectedIndex > ToComboBox.SelectedIndex)
      {
        ToComboBox.SelectedIndex = FromComboBox.SelectedIndex;
      }
    }

    private void ToComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (ToComboBox.SelectedIndex < FromComboBox.SelectedIndex)
      {
        FromComboBox.SelectedIndex = ToComboBox.SelectedIndex;
      }
    }


    #region language translation
    private void AddDefaultTranslation(string Tag, string Notes, string Translation)
    {
      _localLanguageStrings.AddDefault(languageTagPrefix + Tag, Notes, Translation);
    }
    private void AddDefaultControlTranslation(Control AControl, string Notes)
    {
      AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
    }
    private string Translate(string Tag)
    {
      return _localLanguageStrings.Translate(languageTagPrefix + Tag);
    }
    private string GenericTranslate(string Tag)
    {
      return _genericLanguageStrings.GenericTranslate(Tag);
    }
    private void ControlTranslate(Control AControl)
    {
      AControl.Text = Translate(AControl.Name);
    }
    private void GenericControlTranslate(Control AControl)
    {
      AControl.Text = GenericTranslate(AControl.Name);
    }
    /// <summary>
    /// Add defaults to language strings
    /// These are the English translations which are mode the default(unless other language strings file is used).
    /// Format is: SelectDateForm_<Tag> "<Default Value>"
    /// and it goes into the language files as: SelectDateForm_<Tag> = ""<New Name>"" 
    /// where <New Name> falls back to the default value if there is no corresponding <Tag> found
    /// </summary>
    public void AddDefaultTranslations()
    {
      // The notes are for translators. The default text is whatever the control shows at this
      // point.
      AddDefaultControlTranslation(this, "Dialog caption");
      AddDefaultControlTranslation(FromLabel, "");
      AddDefaultControlTranslation(ToLabel, "");
    }
    private void SetLanguageStrings()
    {
      ControlTranslate(this);
      ControlTranslate(FromLabel);
      ControlTranslate(ToLabel);
      GenericControlTranslate(OkButton);
      GenericControlTranslate(EscCancelButton);
    }
    #endregion
  }
}
