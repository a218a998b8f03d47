/*
 * Runs a settings dialog for offline maps. The user picks a centre latitude and longitude, a range
 * in km, miles or NM, a map type and a language code, and the dialog either loads the matching map
 * from the cache or downloads one size or every size through the shared Mapping object.
 * Constructor values fill the controls in the Load handler. After that, each user edit passes
 * through ValidateParameters into LoadCachedMap, so the preview follows the inputs. The
 * programChange flag is raised around every programmatic control update so the change handlers
 * return early, and the three range up-downs are kept in step through the converted range.
 * Download, zoom increment, region code and server URL are written to Mapping as they change, and
 * the public properties expose the final control values.
 */
namespace BRATEVEL.VALRETEC.AnyClient
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using BRATEVEL.BTD.AnyClient;
    using BRATEVEL.BTD.Common;
    using BRATEVEL.Common;
    using System.Threading;
    using System.Globalization;
    
    /// <summary>
    /// Summary description for MappingDialog.
    /// </summary>
    public class MappingDialog : Form
    {
        /// <summary>
        /// Set true around any code that fills controls, so each change handler returns at once
        /// instead of reacting as if the user had edited the control.
        /// </summary>
        private bool programChange = true;
        /// <summary>
        /// Makes LoadCachedMap return while the range up-downs are set up in the Load handler, when
        /// the map type and language code controls are not filled yet.
        /// </summary>
        private bool _loadCachedMapInhibited = false;
        /// <summary>Pointer to Form object for translating screen to desktop coordinates</summary> 
        private readonly IFormAlignment _alignToForm = null;
        /// <summary>
        /// Supplies both the form-specific translations, looked up under _languageTagPrefix, and
        /// the generic ones looked up without it.
        /// </summary>
        private readonly LanguageStrings _languageStrings = null;
        /// <summary>
        /// Prepended to every form-specific tag, so MapWidthKmLabel is registered and looked up as
        /// LWC_MappingForm_MapWidthKmLabel.
        /// </summary>
        private const string _languageTagPrefix = "LWC_MappingForm_";
        // Local (de-referenced) versions of shared variables and objects
        private readonly Mapping _mapping = null;
        /// <summary>
        /// Starting values read only in the Load handler to fill the controls; later edits live in
        /// the controls, not in these fields.
        /// </summary>
        private readonly double _initLatitude;
        private readonly double _initLongitude;
        private readonly int _initDistantRangeDam;
        private readonly string _language;
        private readonly string _initLanguageCode;
        private readonly string _initMapType;
        private readonly bool _allowCoordinateFullStops;
        /// <summary>
        /// Chooses which range up-down is editable and which conversion turns its value into the
        /// range passed to Mapping.
        /// </summary>
        private readonly DistanceUnits _generateUnits;        

        // Variables to enable instant response to map generation progress if required
        private bool _writingAllMaps = false;

        /// <summary>
        /// Constructor for use by VisualStudio designer
        /// </summary>
        public MappingDialog(LanguageStrings languageStrings)
        {
            // Kept raised while InitializeComponent sets values such as the checkbox state and the
            // up-down values, whose change events would otherwise reach handlers that use
            // _mapping.
            programChange = true;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            programChange = false;
            // Only the language strings are stored; _mapping, _alignToForm and the initial values
            // keep their defaults.
            _languageStrings = languageStrings;
        }

        /// <summary>
        /// Stores the caller's Mapping object and starting values; the controls are filled from
        /// them later, in the Load handler, after translations are applied.
        /// </summary>
        public MappingDialog(LanguageStrings languageStrings, IFormAlignment alignToForm, Mapping mapping, 
            double latitude, double longitude, int distantRangeDam, string language, string languageCode, string mapType,
            bool allowCoordinateFullStops, DistanceUnits generateUnits)
        {
            // Same event suppression as the other constructor; _mapping is still unassigned at
            // this point.
            programChange = true;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            programChange = false;

            _languageStrings = languageStrings;
            _alignToForm = alignToForm;

            // Store local variables from calling form linked parameters - so we can edit them
            _mapping = mapping;
            _initLatitude = latitude;
            _initLongitude = longitude;
            _initDistantRangeDam = distantRangeDam;
            _language = language;
            _initLanguageCode = languageCode;
            _initMapType = mapType;
            _allowCoordinateFullStops = allowCoordinateFullStops;
            _generateUnits = generateUnits;
        }

        /// <summary>
        /// Apply language translations to controls on the form.
        /// Allow for resizing of form to accommodate language translations as applicable
        /// </summary>
        private void MappingDialog_Load(object sender, EventArgs e)
        {
            // Position this form on top of the invoking form
            _alignToForm.AlignMeInside(this);                      

            // Apply language translations to controls on form
            SetLanguageStrings();

            // Suppresses the handlers while the checkbox and coordinate boxes are filled, so
            // DownloadMaps is not written back and LoadCachedMap does not run early.
            programChange = true;
            // Map check box
            DownloadMapsCheckBox.Checked = _mapping.DownloadMaps;            
            
            // Written with the current culture, which is also the culture ValidateParameters
            // parses with, so the same number reads back.
            LatitudeTextBox.Text = _initLatitude.ToString();
            LongitudeTextBox.Text = _initLongitude.ToString();
            programChange = false;

            // Set up Kilometres item on Navigation Screen Range menu item
            bool dummy = false;
            // programChange is false here, so setting an up-down can reach its change handler,
            // which relinks the other units and calls LoadCachedMap; this flag makes that call
            // return.
            _loadCachedMapInhibited = true;
            // Only the up-down for the active units gets a minimum, maximum and value. The minimum
            // is the converted RangeMinDam plus NoOfRanges - 1: if RangeMinDam converts to 1 and
            // NoOfRanges is 4, the lowest selectable value is 4.
            switch (_generateUnits)
            {
                case DistanceUnits.Miles:
                    ControlHelpers.SetupUpDownControl(DistantRangeMilesNumericUpDown, (decimal)(Units.DamToMilesInt(BTDModel.RangeMinDam) + (BTDModel.NoOfRanges - 1)),
                        (decimal)Units.DamToMilesInt(BTDModel.RangeMaxDam), (decimal)Units.DamToMilesInt(_initDistantRangeDam), ref dummy);
                    break;
                case DistanceUnits.NM:
                    ControlHelpers.SetupUpDownControl(DistantRangeNMNumericUpDown, (decimal)(Units.DamToNMInt(BTDModel.RangeMinDam) + (BTDModel.NoOfRanges - 1)),
                        (decimal)Units.DamToNMInt(BTDModel.RangeMaxDam), (decimal)Units.DamToNMInt(_initDistantRangeDam), ref dummy);
                    break;
                case DistanceUnits.km:
                default:
                    ControlHelpers.SetupUpDownControl(DistantRangeKmNumericUpDown, (decimal)(Units.DamToKmInt(BTDModel.RangeMinDam) + (BTDModel.NoOfRanges - 1)),
                    (decimal)Units.DamToKmInt(BTDModel.RangeMaxDam), (decimal)Units.DamToKmInt(_initDistantRangeDam), ref dummy);            
                    break;
            }
            // Delay calling LoadCachedMap until all params have been initialised
            _loadCachedMapInhibited = false;

            // Without NM, the NM column is hidden and the map width column moves into its place.
            // At the designer positions the gap is 477 - 327 = 150 pixels, so the form narrows by
            // 150 and both map width labels move to x = 327.
            if (!BTDModel.AllowNM)
            {
                DistantRangeNMNumericUpDown.Visible = false;
                DistantRangeNMLabel.Visible = false;
                Width -= MapWidthKmLabel.Left - DistantRangeNMLabel.Left;
                MapWidthKmLabel.Left = DistantRangeNMLabel.Left;
                MapWidthKmValueLabel.Left = DistantRangeNMNumericUpDown.Left;
            }

            // Suppresses the handlers again while the remaining controls are filled; LoadCachedMap
            // is called once, explicitly, at the end.
            programChange = true;
            // Language Code Text Box
            LanguageCodeTextBox.Text = _initLanguageCode;

            // Map Type Combo Box
            if (MapIndexFromType(_initMapType) < 0)
            {
                // An unknown, empty or null map type falls back to index 0, terrain.
                MapTypeComboBox.SelectedIndex = 0;
            }
            else
            {
                // SetLanguageStrings has cleared and refilled the combo items, leaving no
                // selection, so the index must be set after it.
                MapTypeComboBox.SelectedIndex = MapIndexFromType(_initMapType);
            }

            // Zoom Increment
            ControlHelpers.SetupUpDownControlValue(ZoomIncrementNumericUpDown, _mapping.ZoomIncrement);

            // Region Code
            RegionCodeTextBox.Text = _mapping.RegionCode;

            // Google Server URL
            GoogleServerURLTextBox.Text = _mapping.GoogleServerURL;
            programChange = false;

            // Abbreviated code of system language
            SystemLanguageCodeValueLabel.Text = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            // First real load, run with every control filled and both flags cleared.
            LoadCachedMap();

            // Runs last so the enabled states match the checkbox value just loaded and the active
            // units.
            UpdateStatus();
        }

        /// <summary>
        /// Km range handler, attached to TextChanged rather than ValueChanged. It converts the km
        /// value with KmToDamIntClip and shows twice DamToMInt of the result as the map width. It
        /// then sets the miles and NM up-downs to match and reloads the cached map.
        /// </summary>
        private void DistantRangeKmNumericUpDown_TextChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            int r = Units.KmToDamIntClip( (int)DistantRangeKmNumericUpDown.Value);
            int m = Units.DamToMInt(r) * 2;
            
            // Integer division truncates: a width m of 5400 shows as "5", while the miles and NM
            // handlers show "5.400" (with the culture's decimal separator).
            MapWidthKmValueLabel.Text = (m / 1000).ToString();

            // Raised so setting the miles and NM values does not fire their handlers, which would
            // convert back and set this up-down in turn.
            programChange = true;
            // Link to other units options
            ControlHelpers.SetupUpDownControlValue(DistantRangeMilesNumericUpDown, Units.DamToMilesInt(r));
            ControlHelpers.SetupUpDownControlValue(DistantRangeNMNumericUpDown, Units.DamToNMInt(r));
            programChange = false;
            LoadCachedMap();
        }

        /// <summary>
        /// Same steps as the km handler, using MilesToDamIntClip and a width shown to three
        /// decimals.
        /// </summary>
        private void DistantRangeMilesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            int r = Units.MilesToDamIntClip( (int)DistantRangeMilesNumericUpDown.Value);
            int m = Units.DamToMInt(r) * 2;
            
            MapWidthKmValueLabel.Text = (m / 1000.0).ToString("0.000");
            programChange = true;
            // link to other units options
            ControlHelpers.SetupUpDownControlValue(DistantRangeKmNumericUpDown, Units.DamToKmInt(r));
            ControlHelpers.SetupUpDownControlValue(DistantRangeNMNumericUpDown, Units.DamToNMInt(r));
            programChange = false;
            LoadCachedMap();
        }

        /// <summary>
        /// Same steps again for NM, linking the km and miles up-downs.
        /// </summary>
        private void DistantRangeNMNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            int r = Units.NMToDamIntClip( (int)DistantRangeNMNumericUpDown.Value);
            int m = Units.DamToMInt(r) * 2;
            
            MapWidthKmValueLabel.Text = (m / 1000.0).ToString("0.000");
            programChange = true;
            // link to other units options
            ControlHelpers.SetupUpDownControlValue(DistantRangeKmNumericUpDown, Units.DamToKmInt(r));
            ControlHelpers.SetupUpDownControlValue(DistantRangeMilesNumericUpDown, Units.DamToMilesInt(r));
            programChange = false;
            LoadCachedMap();
        }

        /// <summary>
        /// Clear Cache Folder Button
        /// </summary>
        private void ClearCacheFolderButton_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter cancels the clear.
            if (MessageBox.Show(GenericTranslate("AreYouSure"), ClearCacheFolderButton.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            _mapping.ClearCacheFolder();
        }

        private void DownloadMapsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            // Written straight to the shared Mapping as the user toggles, not when OK is pressed.
            _mapping.DownloadMaps = DownloadMapsCheckBox.Checked;
            UpdateStatus();
        }

        /// <summary>
        /// Generate All Sizes Button.
        /// Warning - This could take half an hour or more
        /// </summary>
        private void GenerateAllSizesButton_Click(object sender, EventArgs e)
        {
            double lat, lon;
            int distantRangeKmMiles;
            string mapType;
            string languageCode;
            // Warns and stops on a bad latitude, longitude or map type before the confirmation
            // question appears.
            if (!ValidateParameters(true, out lat, out lon, out distantRangeKmMiles, out mapType, out languageCode))
            {
                return;
            }

            if (MessageBox.Show(GenericTranslate("AreYouSure"), GenerateAllSizesButton.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            int rangeMin = 0;
            int rangeMax = 0;
            // Every top-level control except EscCancelButton is disabled, so Cancel stays
            // clickable to stop the run.
            SetAllControlsEnabled(false);
            // Cleared by EscCancelButton_Click and checked after each map.
            _writingAllMaps = true;                       
            // The loop covers every whole value in the active up-down's range, in that up-down's
            // units.
            switch (_generateUnits)
            {
                case DistanceUnits.Miles:
                    rangeMin = (int)DistantRangeMilesNumericUpDown.Minimum;
                    rangeMax = (int)DistantRangeMilesNumericUpDown.Maximum;
                    break;
                case DistanceUnits.NM:
                    rangeMin = (int)DistantRangeNMNumericUpDown.Minimum;
                    rangeMax = (int)DistantRangeNMNumericUpDown.Maximum;
                    break;
                case DistanceUnits.km:
                default:
                    rangeMin = (int)DistantRangeKmNumericUpDown.Minimum;
                    rangeMax = (int)DistantRangeKmNumericUpDown.Maximum;
                    break;
            }

            // For example, a km up-down with minimum 4 and maximum 10 gives seven deletes and
            // downloads, one for each of 4 through 10.
            for (int distantRangeKmMilesNM = rangeMin; distantRangeKmMilesNM <= rangeMax; distantRangeKmMilesNM++)
            {
                int distantRangeDam;
                switch (_generateUnits)
                {
                    case DistanceUnits.Miles:
                        distantRangeDam = Units.MilesToDamIntClip(distantRangeKmMilesNM);
                        break;
                    case DistanceUnits.NM:
                        distantRangeDam = Units.NMToDamIntClip(distantRangeKmMilesNM);
                        break;
                    case DistanceUnits.km:
                    default:
                        distantRangeDam = Units.KmToDamIntClip(distantRangeKmMilesNM);
                        break;
                }

                // Twice DamToMInt of the range, computed as in GenerateMapButton_Click and
                // LoadCachedMap, so the same parameters reach the cache calls.
                int halfWidth = Units.DamToMInt(distantRangeDam) * 2;

                // Make sure it isn't already in the cache
                _mapping.DeleteMapFromCacheParams(lat, lon, halfWidth, _language, languageCode, mapType);

                // Load from Google, possibly deleting the cached version first
                if (!_mapping.LoadMap(lat, lon, halfWidth, _language, languageCode, mapType, _generateUnits))
                {
                    // The picture is refreshed before the message so it shows what the failed load
                    // left, and the run stops at the first failure.
                    _mapping.RefreshPictureBox();
                    MessageBox.Show(Translate("MapDownLoadFailed"), GenerateAllSizesButton.Text);
                    break;
                }
                _mapping.RefreshPictureBox();
                // Lets queued input run, in particular a Cancel click, which clears
                // _writingAllMaps so the check below ends the loop.
                Application.DoEvents();
                if (_writingAllMaps == false)
                {
                    break;
                }
                // Pauses 200 ms between downloads.
                Thread.Sleep(200);
            }

            // Reset whether the loop finished, failed or was cancelled; the preview then returns
            // to the cached map for the current inputs.
            _writingAllMaps = false;
            LoadCachedMap();
            SetAllControlsEnabled(true);
            UpdateStatus();
        }

        /// <summary>
        /// Validate the parameters entered by the user and return them
        /// </summary>
        /// <param name="warn">If true, warn user when something incorrect entered</param>
        /// <param name="latitude">Valid latitude if function returns true - range -90.0 to 90.0 degrees</param>
        /// <param name="longitude">Valid longitude if function returns true - range -180.0 to 180.0 degrees</param>
        /// <param name="distantRangeKmMiles">Valid distantRange if function returns true - range:
        /// min = (int)DistantRangeKmNumericUpDown.Minimum to max = (int)DistantRangeKmNumericUpDown.Maximum (inclusive)
        /// </param>
        /// <returns>true if all values are valid, false otherwise</returns>
        private bool ValidateParameters(bool warn, out double latitude, out double longitude, out int distantRangeKmMiles, out string mapType, out string languageCode)
        {
            // C# requires out values on every path; these defaults cover the early returns for
            // values not yet reached.
            latitude = 0.0;            
            longitude = 0.0;
            distantRangeKmMiles = 0;
            mapType = "terrain";
            languageCode = "";

            string latitudeText = LatitudeTextBox.Text.Trim();
            string longitudeText = LongitudeTextBox.Text.Trim();
            // If full stops are allowed, replace with the system decimal separator
            if (_allowCoordinateFullStops)
            {
                // With full stops allowed, "51.5" becomes "51,5" under a comma-decimal culture and
                // parses as 51.5; under a full-stop culture the replace changes nothing.
                latitudeText = latitudeText.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                longitudeText = longitudeText.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }            
            // Fails on unparsable text or on values outside -90 to 90, with both bounds allowed.
            // The message appears only when warn is true, so silent callers such as LoadCachedMap
            // just get false.
            if (!double.TryParse(latitudeText, NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out latitude) || latitude < -90.0 || latitude > 90.0)
            {
                if (warn)
                {
                    MessageBox.Show(GenericTranslate("BadValueEntered"), LatitudeLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // Same test for longitude, with -180 to 180 allowed.
            if (!double.TryParse(longitudeText, NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out longitude) || longitude < -180.0 || longitude > 180.0)
            {
                if (warn)
                {
                    MessageBox.Show(GenericTranslate("BadValueEntered"), LongitudeLabel.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            // Read from the up-down of the active units, in those units; each caller converts it
            // to a range.
            switch (_generateUnits)
            {
                case DistanceUnits.Miles:
                    distantRangeKmMiles = (int)DistantRangeMilesNumericUpDown.Value;
                    break;
                case DistanceUnits.NM:
                    distantRangeKmMiles = (int)DistantRangeNMNumericUpDown.Value;
                    break;
                case DistanceUnits.km:
                default:
                    distantRangeKmMiles = (int)DistantRangeKmNumericUpDown.Value;
                    break;
            }

            // Fails only when the combo has no selection between 0 and 3, and never shows a
            // warning.
            if (!GetMapType(out mapType))
            {
                return false;
            }

            // May be empty; it is passed on trimmed.
            languageCode = LanguageCodeTextBox.Text.Trim();            

            // If everything else is ok ... return success
            return true;
        }

        /// <summary>
        /// Maps the combo index to the map type string. The order must match the items added in
        /// SetLanguageStrings and the cases in MapIndexFromType.
        /// </summary>
        private bool GetMapType(out string mapType)
        {
            switch (MapTypeComboBox.SelectedIndex)
            {
                case 0:
                    mapType = "terrain";
                    break;
                case 1:
                    mapType = "roadmap";
                    break;
                case 2:
                    mapType = "satellite";
                    break;
                case 3:
                    mapType = "hybrid";
                    break;
                default:
                    mapType = "";
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reverse of GetMapType; returns -1 for any other string, including null.
        /// </summary>
        private int MapIndexFromType(string mapType)
        {
            switch (mapType)
            {
                case "terrain":
                    return 0;
                case "roadmap":
                    return 1;
                case "satellite":
                    return 2;
                case "hybrid":
                    return 3;
                default:
                    return -1;
            }
        }


        /// <summary>
        /// Generate current map Button, update display 
        /// </summary>
        private void GenerateMapButton_Click(object sender, EventArgs e)
        {
            double lat, lon;
            int distantRangeKmMiles;
            string mapType;
            string languageCode;
            if (!ValidateParameters(true, out lat, out lon, out distantRangeKmMiles, out mapType, out languageCode))
            {
                return;
            }

            int distantRangeDam;
            switch (_generateUnits)
            {
                case DistanceUnits.Miles:
                    distantRangeDam = Units.MilesToDamIntClip(distantRangeKmMiles);
                    break;
                case DistanceUnits.NM:
                    distantRangeDam = Units.NMToDamIntClip(distantRangeKmMiles);
                    break;
                case DistanceUnits.km:
                default:
                    distantRangeDam = Units.KmToDamIntClip(distantRangeKmMiles);
                    break;
            }            
            int halfWidth = Units.DamToMInt(distantRangeDam) * 2;

            // Delete if it is already in the cache, in case we are updating a full map
            _mapping.DeleteMapFromCacheParams(lat, lon, halfWidth, _language, languageCode, mapType);

            // The form is disabled and repainted before the blocking download, so it looks busy
            // and ignores clicks until LoadMap returns.
            this.Enabled = false;
            this.Update();
           
            if (!_mapping.LoadMap(lat, lon, halfWidth, _language, languageCode, mapType, _generateUnits))
            {
                // On failure a message is shown, and the form is then re-enabled as on success.
                MessageBox.Show(Translate("MapDownLoadFailed"), GenerateMapButton.Text);
            }

            this.Enabled = true;
            
        }

        /// <summary>
        /// Load current cached map and update statistics to match
        /// </summary>
        private void LoadCachedMap()
        {
            // Set only while the range up-downs are set up in the Load handler.
            if (_loadCachedMapInhibited)
            {
                return;
            }

            double lat, lon;
            int distantRangeKmMiles;
            string mapType;
            string languageCode;
            // Silent validation, because this runs on every user edit of the coordinates, range,
            // map type and language code. Invalid input blanks the map and clears its info rather
            // than leaving an older map shown.
            if (!ValidateParameters(false, out lat, out lon, out distantRangeKmMiles, out mapType, out languageCode))
            {
                _mapping.LoadBlankMap();
                _mapping.ClearMapInfo();
                return;
            }

            int distantRangeDam;
            switch (_generateUnits)
            {
                case DistanceUnits.Miles:
                    distantRangeDam = Units.MilesToDamIntClip(distantRangeKmMiles);
                    break;
                case DistanceUnits.NM:
                    distantRangeDam = Units.NMToDamIntClip(distantRangeKmMiles);
                    break;
                case DistanceUnits.km:
                default:
                    distantRangeDam = Units.KmToDamIntClip(distantRangeKmMiles);
                    break;
            }        
            int halfWidth = Units.DamToMInt(distantRangeDam) * 2;

            _mapping.LoadMapFromCacheParams(lat, lon, halfWidth, _language, languageCode, mapType);

        }

        /// <summary>
        /// Control-Alt-Shift-Z toggles display of the advanced map settings
        /// </summary>

        private void MappingDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Relies on KeyPreview, set in InitializeComponent, so the form sees the keys
            // whichever control has focus. The five other advanced controls copy the label's new
            // visibility, so all six show or hide together.
            if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.Z)
            {
                ZoomIncrementLabel.Visible = !ZoomIncrementLabel.Visible;
                ZoomIncrementNumericUpDown.Visible = ZoomIncrementLabel.Visible;
                GoogleServerURLTextBox.Visible = ZoomIncrementLabel.Visible;
                GoogleServerURLLabel.Visible = ZoomIncrementLabel.Visible;
                RegionCodeTextBox.Visible = ZoomIncrementLabel.Visible;
                RegionCodeLabel.Visible = ZoomIncrementLabel.Visible;
                e.Handled = true;
            }
            
        }

        private void ZoomIncrementNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            // Written to Mapping at once; the up-down limits are -3 to 33.
            _mapping.ZoomIncrement = (int)ZoomIncrementNumericUpDown.Value;
        }


        /// <summary>
        /// Returns selected boolean value of Download Maps checkbox
        /// </summary>
        public bool DownloadMaps
        {
            get
            {
                return DownloadMapsCheckBox.Checked;
            }
        }

        /// <summary>
        /// Returned untrimmed, unlike RegionCode and GoogleServerURL, and unlike the trimmed value
        /// ValidateParameters hands to Mapping.
        /// </summary>
        public string LanguageCode
        {
            get
            {
                return LanguageCodeTextBox.Text;
            }
        }
        public string MapType
        {
            get
            {
                // Returns an empty string when no map type is selected.
                string result;
                if (!GetMapType(out result))
                {
                    return "";
                }
                return result;
            }
        }

        public int ZoomIncrement
        {
            get
            {
                return (int) ZoomIncrementNumericUpDown.Value;
            }
        }
        public string RegionCode
        {
            get
            {
                return RegionCodeTextBox.Text.Trim();
            }
        }
        public string GoogleServerURL
        {
            get
            {
                return GoogleServerURLTextBox.Text.Trim();
            }
        }


        #region Control Change Events that trigger a load cached map

        /// <summary>
        /// Test Latitude for updates
        /// </summary>
        private void LatitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Ignore if called from within program
            if (programChange)
            {
                return;
            }

            // Reloads after each user edit so the preview follows the typed coordinates.
            LoadCachedMap();
        }

        /// <summary>
        /// Test Longitude for updates
        /// </summary>
        private void LongitudeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Ignore if called from within program
            if (programChange)
            {
                return;
            }

            LoadCachedMap();
        }

        private void MapTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            LoadCachedMap();
        }

        private void LanguageCodeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            LoadCachedMap();
        }
        #endregion

        /// <summary>
        /// Walks only the form's direct children. EscCancelButton is matched by its Name string, so
        /// that name must stay as it is for Cancel to remain enabled.
        /// </summary>
        private void SetAllControlsEnabled(bool enabled)
        {
            foreach (System.Windows.Forms.Control control in this.Controls) 
            {
                if (control.Name != "EscCancelButton")
                {
                    control.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, which WinForms sets on the form when it is clicked.
        /// During a Generate All run this handler resets it to None, so the click only stops the
        /// loop and the dialog stays open; otherwise the dialog closes as Cancel.
        /// </summary>
        private void EscCancelButton_Click(object sender, EventArgs e)
        {
            if (_writingAllMaps)
            {
                _writingAllMaps = false;
                DialogResult = DialogResult.None;
            }
        }

        private void RegionCodeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            // Trimmed and written to Mapping as the user types.
            _mapping.RegionCode = RegionCodeTextBox.Text.Trim();
        }

        private void GoogleServerURLTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // No programChange check here, so the value filled in by Load is also written back,
            // trimmed.
            _mapping.GoogleServerURL = GoogleServerURLTextBox.Text.Trim();
        }

        #region Form and Controls Language Translation Functions
        private void AddDefaultTranslation(string Tag, string Notes, string Translation)
        {
            // Registers a default text and notes under the prefixed tag.
            _languageStrings.AddDefault(_languageTagPrefix + Tag, Notes, Translation);
        }

        private void AddDefaultControlTranslation(Control AControl, string Notes)
        {
            // Uses the control's Name as the tag and its text at the time of the call as the
            // default.
            AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
        }

        private string Translate(string Tag)
        {
            return _languageStrings.Translate(_languageTagPrefix + Tag);
        }

        /// <summary>
        /// Unprefixed lookup, for strings such as AreYouSure, BadValueEntered and the OK and Cancel
        /// captions.
        /// </summary>
        private string GenericTranslate(string Tag)
        {
            return _languageStrings.GenericTranslate(Tag);
        }

        /// <summary>
        /// Looks up the prefixed tag named after the control and replaces its text.
        /// </summary>
        private void ControlTranslate(Control AControl)
        {
            AControl.Text = Translate(AControl.Name);
        }

        private void GenericControlTranslate(System.Windows.Forms.Control AControl)
        {
            AControl.Text = GenericTranslate(AControl.Name);
        }

        /// <summary>
        /// Registers defaults for the form's own tags. Both the Distant and Far Distant wordings
        /// are registered because SetLanguageStrings picks between them by model, and the four map
        /// type names and the download failure message are not control texts.
        /// </summary>
        public void AddDefaultTranslations()
        {
            AddDefaultControlTranslation(this, "Dialog caption");

            AddDefaultControlTranslation(OfflineMapGenerationLabel, "");
            AddDefaultControlTranslation(DownloadMapsCheckBox, "");
            AddDefaultControlTranslation(LatitudeLabel, "");
            AddDefaultControlTranslation(LongitudeLabel, "");
            AddDefaultTranslation("DistantRangeKmLabel", "", "Distant Range (km)");
            AddDefaultTranslation("FarDistantRangeKmLabel", "", "Far Distant Range (km)");
            AddDefaultTranslation("DistantRangeMilesLabel", "", "Distant Range (miles)");
            AddDefaultTranslation("FarDistantRangeMilesLabel", "", "Far Distant Range (miles)");
            AddDefaultTranslation("DistantRangeNMLabel", "", "Distant Range (NM)");
            AddDefaultTranslation("FarDistantRangeNMLabel", "", "Far Distant Range (NM)");
            AddDefaultControlTranslation(MapWidthKmLabel, "");
            AddDefaultControlTranslation(ClearCacheFolderButton, "");
            AddDefaultControlTranslation(GenerateAllSizesButton, "");
            AddDefaultControlTranslation(GenerateMapButton, "");
            AddDefaultControlTranslation(MapTypeLabel, "");
            AddDefaultControlTranslation(SystemLanguageCodeLabel, "");
            AddDefaultControlTranslation(InstructionsLabel, "");
            AddDefaultControlTranslation(LanguageCodeLabel, "");

            AddDefaultTranslation("MapType_Terrain", "", "Terrain");
            AddDefaultTranslation("MapType_RoadMap", "", "Road Map");
            AddDefaultTranslation("MapType_Satellite", "", "Satellite");
            AddDefaultTranslation("MapType_Hybrid", "", "Hybrid");
            AddDefaultTranslation("MapDownLoadFailed", "", "Error downloading map from the internet");
        }

        private void SetLanguageStrings()
        {
            // Called from the Load handler before the controls are filled.
            ControlTranslate(this);

            ControlTranslate(OfflineMapGenerationLabel);
            ControlTranslate(DownloadMapsCheckBox);
            ControlTranslate(LatitudeLabel);
            ControlTranslate(LongitudeLabel);
            // BTD200 uses the "Distant Range" wording; every other model uses "Far Distant
            // Range".
            if (BTDModel.Model == BTDModel.SensorModels.BTD200)
            {
                DistantRangeKmLabel.Text = Translate("DistantRangeKmLabel");
                DistantRangeMilesLabel.Text = Translate("DistantRangeMilesLabel");
                DistantRangeNMLabel.Text = Translate("DistantRangeNMLabel");
            }
            else
            {
                DistantRangeKmLabel.Text = Translate("FarDistantRangeKmLabel");
                DistantRangeMilesLabel.Text = Translate("FarDistantRangeMilesLabel");
                DistantRangeNMLabel.Text = Translate("FarDistantRangeNMLabel");
            }
            ControlTranslate(MapWidthKmLabel);
            ControlTranslate(ClearCacheFolderButton);
            ControlTranslate(GenerateAllSizesButton);
            ControlTranslate(GenerateMapButton);
            ControlTranslate(MapTypeLabel);
            ControlTranslate(SystemLanguageCodeLabel);
            ControlTranslate(InstructionsLabel);
            ControlTranslate(LanguageCodeLabel);
            
            // Items are rebuilt in the order terrain, road map, satellite, hybrid, which
            // GetMapType relies on. Clearing also drops the selection, which the Load handler sets
            // again.
            MapTypeComboBox.Items.Clear();
            MapTypeComboBox.Items.Add(Translate("MapType_Terrain"));
            MapTypeComboBox.Items.Add(Translate("MapType_RoadMap"));
            MapTypeComboBox.Items.Add(Translate("MapType_Satellite"));
            MapTypeComboBox.Items.Add(Translate("MapType_Hybrid"));
            // OK and Cancel use generic tags, looked up by control name without the prefix.
            GenericControlTranslate(EscCancelButton);
            GenericControlTranslate(OkButton);
        }

        #endregion

        /// <summary>
        /// Update controls that are enabled/disabled 
        /// </summary>
        private void UpdateStatus()
        {            
            // Both generate buttons follow the checkbox, and only the range up-down and label
            // matching _generateUnits are enabled; the other two just show the linked values.
            GenerateMapButton.Enabled = DownloadMapsCheckBox.Checked;
            GenerateAllSizesButton.Enabled = DownloadMapsCheckBox.Checked;
            DistantRangeKmNumericUpDown.Enabled = _generateUnits == DistanceUnits.km;
            DistantRangeKmLabel.Enabled = _generateUnits == DistanceUnits.km;
            DistantRangeMilesNumericUpDown.Enabled = _generateUnits == DistanceUnits.Miles;
            DistantRangeMilesLabel.Enabled = _generateUnits == DistanceUnits.Miles;
            DistantRangeNMNumericUpDown.Enabled = _generateUnits == DistanceUnits.NM;
            DistantRangeNMLabel.Enabled = _generateUnits == DistanceUnits.NM;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer component container, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ClearCacheFolderButton;
        private System.Windows.Forms.CheckBox DownloadMapsCheckBox;
        private System.Windows.Forms.Label LongitudeLabel;
        private System.Windows.Forms.Label LatitudeLabel;
        private System.Windows.Forms.TextBox LongitudeTextBox;
        private System.Windows.Forms.TextBox LatitudeTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Label DistantRangeKmLabel;
        /// <summary>
        /// Its handler is attached to TextChanged, while the miles and NM up-downs use
        /// ValueChanged.
        /// </summary>
        private System.Windows.Forms.NumericUpDown DistantRangeKmNumericUpDown;
        private System.Windows.Forms.Label DistantRangeMilesLabel;
        private System.Windows.Forms.NumericUpDown DistantRangeMilesNumericUpDown;
        private System.Windows.Forms.Label MapWidthKmLabel;
        private System.Windows.Forms.Label MapWidthKmValueLabel;
        private System.Windows.Forms.Button GenerateAllSizesButton;
        private System.Windows.Forms.Button GenerateMapButton;
        private System.Windows.Forms.Label OfflineMapGenerationLabel;
        private System.Windows.Forms.Button EscCancelButton;
        private System.Windows.Forms.ComboBox MapTypeComboBox;
        private System.Windows.Forms.Label MapTypeLabel;
        private System.Windows.Forms.Label LanguageCodeLabel;
        private System.Windows.Forms.TextBox LanguageCodeTextBox;
        private System.Windows.Forms.Label SystemLanguageCodeLabel;
        private System.Windows.Forms.Label InstructionsLabel;
        private System.Windows.Forms.Label SystemLanguageCodeValueLabel;
        private System.Windows.Forms.Label ZoomIncrementLabel;
        private System.Windows.Forms.NumericUpDown ZoomIncrementNumericUpDown;
        private System.Windows.Forms.TextBox RegionCodeTextBox;
        private System.Windows.Forms.Label RegionCodeLabel;
        private System.Windows.Forms.TextBox GoogleServerURLTextBox;
        private System.Windows.Forms.Label GoogleServerURLLabel;
        private System.Windows.Forms.Label DistantRangeNMLabel;
        private System.Windows.Forms.NumericUpDown DistantRangeNMNumericUpDown;

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.ClearCacheFolderButton = new System.Windows.Forms.Button();
            this.DownloadMapsCheckBox = new System.Windows.Forms.CheckBox();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.DistantRangeKmLabel = new System.Windows.Forms.Label();
            this.DistantRangeKmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DistantRangeMilesLabel = new System.Windows.Forms.Label();
            this.DistantRangeMilesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MapWidthKmLabel = new System.Windows.Forms.Label();
            this.MapWidthKmValueLabel = new System.Windows.Forms.Label();
            this.GenerateAllSizesButton = new System.Windows.Forms.Button();
            this.GenerateMapButton = new System.Windows.Forms.Button();
            this.OfflineMapGenerationLabel = new System.Windows.Forms.Label();
            this.EscCancelButton = new System.Windows.Forms.Button();
            this.MapTypeComboBox = new System.Windows.Forms.ComboBox();
            this.MapTypeLabel = new System.Windows.Forms.Label();
            this.LanguageCodeLabel = new System.Windows.Forms.Label();
            this.LanguageCodeTextBox = new System.Windows.Forms.TextBox();
            this.SystemLanguageCodeLabel = new System.Windows.Forms.Label();
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.SystemLanguageCodeValueLabel = new System.Windows.Forms.Label();
            this.ZoomIncrementLabel = new System.Windows.Forms.Label();
            this.ZoomIncrementNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RegionCodeTextBox = new System.Windows.Forms.TextBox();
            this.RegionCodeLabel = new System.Windows.Forms.Label();
            this.GoogleServerURLTextBox = new System.Windows.Forms.TextBox();
            this.GoogleServerURLLabel = new System.Windows.Forms.Label();
            this.DistantRangeNMLabel = new System.Windows.Forms.Label();
            this.DistantRangeNMNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeKmNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeMilesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomIncrementNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeNMNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ClearCacheFolderButton
            // 
            this.ClearCacheFolderButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClearCacheFolderButton.Location = new System.Drawing.Point(177, 74);
            this.ClearCacheFolderButton.Name = "ClearCacheFolderButton";
            this.ClearCacheFolderButton.Size = new System.Drawing.Size(124, 23);
            this.ClearCacheFolderButton.TabIndex = 8;
            this.ClearCacheFolderButton.Text = "Clear Cache Folder";
            this.ClearCacheFolderButton.UseVisualStyleBackColor = true;
            this.ClearCacheFolderButton.Click += new System.EventHandler(this.ClearCacheFolderButton_Click);
            // 
            // DownloadMapsCheckBox
            // 
            this.DownloadMapsCheckBox.AutoSize = true;
            this.DownloadMapsCheckBox.Checked = true;
            this.DownloadMapsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DownloadMapsCheckBox.Location = new System.Drawing.Point(30, 74);
            this.DownloadMapsCheckBox.Name = "DownloadMapsCheckBox";
            this.DownloadMapsCheckBox.Size = new System.Drawing.Size(103, 17);
            this.DownloadMapsCheckBox.TabIndex = 1;
            this.DownloadMapsCheckBox.Text = "Download Maps";
            this.DownloadMapsCheckBox.UseVisualStyleBackColor = true;
            this.DownloadMapsCheckBox.CheckedChanged += new System.EventHandler(this.DownloadMapsCheckBox_CheckedChanged);
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Location = new System.Drawing.Point(27, 154);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(54, 13);
            this.LongitudeLabel.TabIndex = 4;
            this.LongitudeLabel.Text = "Longitude";
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Location = new System.Drawing.Point(27, 108);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(45, 13);
            this.LatitudeLabel.TabIndex = 2;
            this.LatitudeLabel.Text = "Latitude";
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LongitudeTextBox.Location = new System.Drawing.Point(27, 170);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.Size = new System.Drawing.Size(100, 20);
            this.LongitudeTextBox.TabIndex = 5;
            this.LongitudeTextBox.TextChanged += new System.EventHandler(this.LongitudeTextBox_TextChanged);
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LatitudeTextBox.Location = new System.Drawing.Point(27, 124);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.Size = new System.Drawing.Size(100, 20);
            this.LatitudeTextBox.TabIndex = 3;
            this.LatitudeTextBox.TextChanged += new System.EventHandler(this.LatitudeTextBox_TextChanged);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(27, 252);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(124, 23);
            this.OkButton.TabIndex = 30;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // DistantRangeKmLabel
            // 
            this.DistantRangeKmLabel.AutoSize = true;
            this.DistantRangeKmLabel.Location = new System.Drawing.Point(27, 197);
            this.DistantRangeKmLabel.Name = "DistantRangeKmLabel";
            this.DistantRangeKmLabel.Size = new System.Drawing.Size(98, 13);
            this.DistantRangeKmLabel.TabIndex = 6;
            this.DistantRangeKmLabel.Text = "Distant Range (km)";
            // 
            // DistantRangeKmNumericUpDown
            // 
            this.DistantRangeKmNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DistantRangeKmNumericUpDown.Location = new System.Drawing.Point(27, 216);
            this.DistantRangeKmNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.DistantRangeKmNumericUpDown.Name = "DistantRangeKmNumericUpDown";
            this.DistantRangeKmNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.DistantRangeKmNumericUpDown.TabIndex = 7;
            this.DistantRangeKmNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.DistantRangeKmNumericUpDown.TextChanged += new System.EventHandler(this.DistantRangeKmNumericUpDown_TextChanged);
            // 
            // DistantRangeMilesLabel
            // 
            this.DistantRangeMilesLabel.AutoSize = true;
            this.DistantRangeMilesLabel.Location = new System.Drawing.Point(177, 199);
            this.DistantRangeMilesLabel.Name = "DistantRangeMilesLabel";
            this.DistantRangeMilesLabel.Size = new System.Drawing.Size(107, 13);
            this.DistantRangeMilesLabel.TabIndex = 11;
            this.DistantRangeMilesLabel.Text = "Distant Range (miles)";
            // 
            // DistantRangeMilesNumericUpDown
            // 
            this.DistantRangeMilesNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DistantRangeMilesNumericUpDown.Location = new System.Drawing.Point(177, 218);
            this.DistantRangeMilesNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.DistantRangeMilesNumericUpDown.Name = "DistantRangeMilesNumericUpDown";
            this.DistantRangeMilesNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.DistantRangeMilesNumericUpDown.TabIndex = 12;
            this.DistantRangeMilesNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.DistantRangeMilesNumericUpDown.ValueChanged += new System.EventHandler(this.DistantRangeMilesNumericUpDown_ValueChanged);
            // 
            // MapWidthKmLabel
            // 
            this.MapWidthKmLabel.AutoSize = true;
            this.MapWidthKmLabel.Location = new System.Drawing.Point(477, 199);
            this.MapWidthKmLabel.Name = "MapWidthKmLabel";
            this.MapWidthKmLabel.Size = new System.Drawing.Size(82, 13);
            this.MapWidthKmLabel.TabIndex = 26;
            this.MapWidthKmLabel.Text = "Map Width (km)";
            // 
            // MapWidthKmValueLabel
            // 
            this.MapWidthKmValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MapWidthKmValueLabel.Location = new System.Drawing.Point(477, 217);
            this.MapWidthKmValueLabel.Name = "MapWidthKmValueLabel";
            this.MapWidthKmValueLabel.Size = new System.Drawing.Size(83, 20);
            this.MapWidthKmValueLabel.TabIndex = 27;
            this.MapWidthKmValueLabel.Text = "3";
            // 
            // GenerateAllSizesButton
            // 
            this.GenerateAllSizesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GenerateAllSizesButton.Location = new System.Drawing.Point(177, 121);
            this.GenerateAllSizesButton.Name = "GenerateAllSizesButton";
            this.GenerateAllSizesButton.Size = new System.Drawing.Size(124, 23);
            this.GenerateAllSizesButton.TabIndex = 9;
            this.GenerateAllSizesButton.Text = "Generate All Sizes";
            this.GenerateAllSizesButton.UseVisualStyleBackColor = true;
            this.GenerateAllSizesButton.Click += new System.EventHandler(this.GenerateAllSizesButton_Click);
            // 
            // GenerateMapButton
            // 
            this.GenerateMapButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GenerateMapButton.Location = new System.Drawing.Point(177, 167);
            this.GenerateMapButton.Name = "GenerateMapButton";
            this.GenerateMapButton.Size = new System.Drawing.Size(124, 23);
            this.GenerateMapButton.TabIndex = 10;
            this.GenerateMapButton.Text = "Generate Map";
            this.GenerateMapButton.UseVisualStyleBackColor = true;
            this.GenerateMapButton.Click += new System.EventHandler(this.GenerateMapButton_Click);
            // 
            // OfflineMapGenerationLabel
            // 
            this.OfflineMapGenerationLabel.AutoSize = true;
            this.OfflineMapGenerationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OfflineMapGenerationLabel.Location = new System.Drawing.Point(26, 20);
            this.OfflineMapGenerationLabel.Name = "OfflineMapGenerationLabel";
            this.OfflineMapGenerationLabel.Size = new System.Drawing.Size(411, 24);
            this.OfflineMapGenerationLabel.TabIndex = 0;
            this.OfflineMapGenerationLabel.Text = "Offline Map Generation and Map Housekeeping";
            // 
            // EscCancelButton
            // 
            this.EscCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.EscCancelButton.Location = new System.Drawing.Point(177, 252);
            this.EscCancelButton.Name = "EscCancelButton";
            this.EscCancelButton.Size = new System.Drawing.Size(124, 23);
            this.EscCancelButton.TabIndex = 31;
            this.EscCancelButton.Text = "Cancel";
            this.EscCancelButton.UseVisualStyleBackColor = true;
            this.EscCancelButton.Click += new System.EventHandler(this.EscCancelButton_Click);
            // 
            // MapTypeComboBox
            // 
            this.MapTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MapTypeComboBox.FormattingEnabled = true;
            this.MapTypeComboBox.Items.AddRange(new object[] {
            "Terrain",
            "Road Map",
            "Satellite",
            "Hybrid"});
            this.MapTypeComboBox.Location = new System.Drawing.Point(327, 76);
            this.MapTypeComboBox.Name = "MapTypeComboBox";
            this.MapTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.MapTypeComboBox.TabIndex = 14;
            this.MapTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.MapTypeComboBox_SelectedIndexChanged);
            // 
            // MapTypeLabel
            // 
            this.MapTypeLabel.AutoSize = true;
            this.MapTypeLabel.Location = new System.Drawing.Point(327, 60);
            this.MapTypeLabel.Name = "MapTypeLabel";
            this.MapTypeLabel.Size = new System.Drawing.Size(55, 13);
            this.MapTypeLabel.TabIndex = 13;
            this.MapTypeLabel.Text = "Map Type";
            // 
            // LanguageCodeLabel
            // 
            this.LanguageCodeLabel.AutoSize = true;
            this.LanguageCodeLabel.Location = new System.Drawing.Point(327, 154);
            this.LanguageCodeLabel.Name = "LanguageCodeLabel";
            this.LanguageCodeLabel.Size = new System.Drawing.Size(83, 13);
            this.LanguageCodeLabel.TabIndex = 18;
            this.LanguageCodeLabel.Text = "Language Code";
            // 
            // LanguageCodeTextBox
            // 
            this.LanguageCodeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LanguageCodeTextBox.Location = new System.Drawing.Point(327, 170);
            this.LanguageCodeTextBox.Name = "LanguageCodeTextBox";
            this.LanguageCodeTextBox.Size = new System.Drawing.Size(83, 20);
            this.LanguageCodeTextBox.TabIndex = 19;
            this.LanguageCodeTextBox.TextChanged += new System.EventHandler(this.LanguageCodeTextBox_TextChanged);
            // 
            // SystemLanguageCodeLabel
            // 
            this.SystemLanguageCodeLabel.AutoSize = true;
            this.SystemLanguageCodeLabel.Location = new System.Drawing.Point(327, 106);
            this.SystemLanguageCodeLabel.Name = "SystemLanguageCodeLabel";
            this.SystemLanguageCodeLabel.Size = new System.Drawing.Size(123, 13);
            this.SystemLanguageCodeLabel.TabIndex = 15;
            this.SystemLanguageCodeLabel.Text = "System Language Code:";
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.AutoSize = true;
            this.InstructionsLabel.Location = new System.Drawing.Point(327, 138);
            this.InstructionsLabel.Name = "InstructionsLabel";
            this.InstructionsLabel.Size = new System.Drawing.Size(139, 13);
            this.InstructionsLabel.TabIndex = 17;
            this.InstructionsLabel.Text = "Leave blank for map default";
            // 
            // SystemLanguageCodeValueLabel
            // 
            this.SystemLanguageCodeValueLabel.AutoSize = true;
            this.SystemLanguageCodeValueLabel.Location = new System.Drawing.Point(327, 122);
            this.SystemLanguageCodeValueLabel.Name = "SystemLanguageCodeValueLabel";
            this.SystemLanguageCodeValueLabel.Size = new System.Drawing.Size(150, 13);
            this.SystemLanguageCodeValueLabel.TabIndex = 16;
            this.SystemLanguageCodeValueLabel.Text = "System Language Code Value";
            // 
            // ZoomIncrementLabel
            // 
            this.ZoomIncrementLabel.AutoSize = true;
            this.ZoomIncrementLabel.Location = new System.Drawing.Point(327, 238);
            this.ZoomIncrementLabel.Name = "ZoomIncrementLabel";
            this.ZoomIncrementLabel.Size = new System.Drawing.Size(84, 13);
            this.ZoomIncrementLabel.TabIndex = 22;
            this.ZoomIncrementLabel.Text = "Zoom Increment";
            this.ZoomIncrementLabel.Visible = false;
            // 
            // ZoomIncrementNumericUpDown
            // 
            this.ZoomIncrementNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZoomIncrementNumericUpDown.Location = new System.Drawing.Point(327, 254);
            this.ZoomIncrementNumericUpDown.Maximum = new decimal(new int[] { 33, 0, 0, 0 });
            this.ZoomIncrementNumericUpDown.Minimum = new decimal(new int[] { 3, 0, 0, -2147483648 });
            this.ZoomIncrementNumericUpDown.Name = "ZoomIncrementNumericUpDown";
            this.ZoomIncrementNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.ZoomIncrementNumericUpDown.TabIndex = 23;
            this.ZoomIncrementNumericUpDown.Visible = false;
            this.ZoomIncrementNumericUpDown.ValueChanged += new System.EventHandler(this.ZoomIncrementNumericUpDown_ValueChanged);
            // 
            // RegionCodeTextBox
            // 
            this.RegionCodeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegionCodeTextBox.Location = new System.Drawing.Point(477, 170);
            this.RegionCodeTextBox.Name = "RegionCodeTextBox";
            this.RegionCodeTextBox.Size = new System.Drawing.Size(100, 20);
            this.RegionCodeTextBox.TabIndex = 25;
            this.RegionCodeTextBox.Visible = false;
            this.RegionCodeTextBox.TextChanged += new System.EventHandler(this.RegionCodeTextBox_TextChanged);
            // 
            // RegionCodeLabel
            // 
            this.RegionCodeLabel.AutoSize = true;
            this.RegionCodeLabel.Location = new System.Drawing.Point(477, 154);
            this.RegionCodeLabel.Name = "RegionCodeLabel";
            this.RegionCodeLabel.Size = new System.Drawing.Size(69, 13);
            this.RegionCodeLabel.TabIndex = 24;
            this.RegionCodeLabel.Text = "Region Code";
            this.RegionCodeLabel.Visible = false;
            // 
            // GoogleServerURLTextBox
            // 
            this.GoogleServerURLTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GoogleServerURLTextBox.Location = new System.Drawing.Point(477, 254);
            this.GoogleServerURLTextBox.Name = "GoogleServerURLTextBox";
            this.GoogleServerURLTextBox.Size = new System.Drawing.Size(324, 20);
            this.GoogleServerURLTextBox.TabIndex = 29;
            this.GoogleServerURLTextBox.Visible = false;
            this.GoogleServerURLTextBox.TextChanged += new System.EventHandler(this.GoogleServerURLTextBox_TextChanged);
            // 
            // GoogleServerURLLabel
            // 
            this.GoogleServerURLLabel.AutoSize = true;
            this.GoogleServerURLLabel.Location = new System.Drawing.Point(477, 238);
            this.GoogleServerURLLabel.Name = "GoogleServerURLLabel";
            this.GoogleServerURLLabel.Size = new System.Drawing.Size(100, 13);
            this.GoogleServerURLLabel.TabIndex = 28;
            this.GoogleServerURLLabel.Text = "Google Server URL";
            this.GoogleServerURLLabel.Visible = false;
            // 
            // DistantRangeNMLabel
            // 
            this.DistantRangeNMLabel.AutoSize = true;
            this.DistantRangeNMLabel.Location = new System.Drawing.Point(327, 199);
            this.DistantRangeNMLabel.Name = "DistantRangeNMLabel";
            this.DistantRangeNMLabel.Size = new System.Drawing.Size(101, 13);
            this.DistantRangeNMLabel.TabIndex = 20;
            this.DistantRangeNMLabel.Text = "Distant Range (NM)";
            // 
            // DistantRangeNMNumericUpDown
            // 
            this.DistantRangeNMNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DistantRangeNMNumericUpDown.Location = new System.Drawing.Point(327, 218);
            this.DistantRangeNMNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.DistantRangeNMNumericUpDown.Name = "DistantRangeNMNumericUpDown";
            this.DistantRangeNMNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.DistantRangeNMNumericUpDown.TabIndex = 21;
            this.DistantRangeNMNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.DistantRangeNMNumericUpDown.ValueChanged += new System.EventHandler(this.DistantRangeNMNumericUpDown_ValueChanged);
            // 
            // MappingDialog
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.EscCancelButton;
            this.ClientSize = new System.Drawing.Size(637, 289);
            this.ControlBox = false;
            this.Controls.Add(this.DistantRangeNMLabel);
            this.Controls.Add(this.DistantRangeNMNumericUpDown);
            this.Controls.Add(this.GoogleServerURLTextBox);
            this.Controls.Add(this.GoogleServerURLLabel);
            this.Controls.Add(this.RegionCodeTextBox);
            this.Controls.Add(this.RegionCodeLabel);
            this.Controls.Add(this.ZoomIncrementLabel);
            this.Controls.Add(this.ZoomIncrementNumericUpDown);
            this.Controls.Add(this.SystemLanguageCodeValueLabel);
            this.Controls.Add(this.InstructionsLabel);
            this.Controls.Add(this.SystemLanguageCodeLabel);
            this.Controls.Add(this.LanguageCodeTextBox);
            this.Controls.Add(this.LanguageCodeLabel);
            this.Controls.Add(this.MapTypeLabel);
            this.Controls.Add(this.MapTypeComboBox);
            this.Controls.Add(this.EscCancelButton);
            this.Controls.Add(this.OfflineMapGenerationLabel);
            this.Controls.Add(this.GenerateMapButton);
            this.Controls.Add(this.GenerateAllSizesButton);
            this.Controls.Add(this.MapWidthKmValueLabel);
            this.Controls.Add(this.MapWidthKmLabel);
            this.Controls.Add(this.DistantRangeMilesLabel);
            this.Controls.Add(this.DistantRangeMilesNumericUpDown);
            this.Controls.Add(this.DistantRangeKmLabel);
            this.Controls.Add(this.DistantRangeKmNumericUpDown);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.LongitudeTextBox);
            this.Controls.Add(this.LatitudeTextBox);
            this.Controls.Add(this.DownloadMapsCheckBox);
            this.Controls.Add(this.ClearCacheFolderButton);
            this.KeyPreview = true;
            this.Name = "MappingDialog";
            this.ShowInTaskbar = false;
            this.Text = "Mapping";
            this.Load += new System.EventHandler(this.MappingDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MappingDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeKmNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeMilesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomIncrementNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistantRangeNMNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
