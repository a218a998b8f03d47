/*
 * Simulates a BTD300 sensor. It builds DATA flash messages and STATUS selftest messages from the
 * form's controls and hands them to the server as a SIMULATE-BTD-COMMAND. The constructor sets up
 * four flash slots: slot 0 reuses the designer controls and slots 1 to 3 are cloned from them. It
 * also loads the persistence multiplier and sound repeat settings from LWClient300. The flash
 * button and SendMapClickFlashMessage fill a ResponseDataData and pass it to SendSimDataMessage,
 * while the selftest button parses the text boxes into a ResponseDataSelftest for
 * SendSimSelftestMessage. Both paths end in SendSimulatedMessage, which Base64-encodes the text
 * and sends it through the LWServer given to the constructor.
 */
using System;
using System.Text;
using System.Net.Sockets;

using System.Windows.Forms;
using BRATEVEL.BTD.Server;
using System.Drawing;
using BRATEVEL.BTD.AnyClient;
using System.Resources;
using System.Globalization;

namespace LW_Client300
{
    public partial class BTD300Simulator : Form
    {
        /// <summary>
        /// One flash slot of a DATA message. SendSimDataMessage writes the centiseconds, distance
        /// and direction of all four slots, so unused slots send their default zero values.
        /// </summary>
        struct FlashInfoStruct
        {
            public DateTime flashTime;
            public int flashCentisec;
            /// <summary>
            /// Distance in the same units as the range limits read from the BTD configuration,
            /// since both flash paths compare or build it against those limits.
            /// </summary>
            public int flashDistance;
            /// <summary>
            /// Degrees clockwise from north, 0 to 359 after the senders' calculations, or 999 when
            /// the None direction is chosen or noDir is set.
            /// </summary>
            public int flashDirection;
        }

        /// <summary>
        /// Fields of one simulated DATA message, filled in by the two flash senders and written out
        /// by SendSimDataMessage.
        /// </summary>
        struct ResponseDataData
        {
            public int SensorID;
            public System.DateTime SystemDateTime;
            public int NumberOfFlashes; //0 to 4
            /// <summary>
            /// Highest level reached by any flash or weather condition. An overhead flash gives 3;
            /// a vicinity flash, strong field or both-box gives 2; a farther flash or charged rain
            /// gives 1; otherwise it is 0.
            /// </summary>
            public int WarningIndicator;
            /// <summary>
            /// Bit mask. Bits 0 to 2 come from the three weather check boxes, and the values 8, 16
            /// and 32 mark flashes in the farther, vicinity and overhead bands.
            /// </summary>
            public int WarningFlags; //0 to 63
            /// <summary>
            /// Always cut or padded with '0' to five characters before sending, so "OOO" becomes
            /// "OOO00".
            /// </summary>
            public string SelftestFlags;
            /// <summary>
            /// Four slots. Enabled flashes are packed into the leading entries in slot order, and
            /// the rest keep default values.
            /// </summary>
            public FlashInfoStruct[] Flashes;
            public int NewOperatingMode;
        }

        /// <summary>
        /// Values of one simulated STATUS message. SendSimSelftestMessage writes the fields in
        /// declaration order, splitting SystemDateTime into a date field and a time field.
        /// </summary>
        struct ResponseDataSelftest
        {
            public System.DateTime SystemDateTime;
            public int CentiSecs;
            public int OperatingMode;
            public int VoltageRail2Point5mv;
            public int VoltageRail1Point2mv;
            public int VoltageRailPlus5mv;
            public int VoltageRailMinus5mv;
            public int PrimaryLeakageCurrent;
            public int SecondaryLeakageCurrent;
            public int TertiaryLeakageCurrent;
            public int PrimarySaturationCount;
            public int SecondarySaturationCount;
            public int TertiarySaturationCount;
            public int FPGAStatus;
            public int StatusFlags1;
            public string SelftestFlags;
            public int StatusFlags2;
            public int DFCalibrationStatus;
            public int PrimaryFailureCount;
            public int SecondaryFailureCount;
            public int TertiaryFailureCount;
        }

        /// <summary>
        /// Returns the BTD configuration by reference, so the flash builders read the range limits
        /// at send time rather than at construction.
        /// </summary>
        public delegate ref BTDInfoStruct GetBtdConfiguration();

        /// <summary>
        /// Groups the controls of one flash slot so that slots 0 to 3 can be handled by index in
        /// the random, send and step loops.
        /// </summary>
        class FlashControls
        {
            public CheckBox Enable;
            public GroupBox DirectionGroup;
            /// <summary>
            /// Nine entries: indexes 0 to 7 are compass points 45 degrees apart starting at north,
            /// and index 8 is None, which is sent as direction 999.
            /// </summary>
            public RadioButton[] Directions;
            public CheckBox DirectionIncrement;
            public CheckBox DirectionRandom;
            public GroupBox DistanceGroup;
            /// <summary>
            /// Four bands, index 0 nearest. Band k runs from the previous configured range (or 0)
            /// up to range k.
            /// </summary>
            public RadioButton[] Distances;
            public CheckBox DistanceIncrement;
            public CheckBox DistanceRandom;
            public CheckBox DistanceCentre;
        }

        /// <summary>
        /// Four slots: slot 0 holds the designer controls and slots 1 to 3 hold controls built at
        /// run time.
        /// </summary>
        private FlashControls[] _simControls;

        /// <summary>
        /// Shared source for the random direction and distance picks and for the jitter applied
        /// when Centre is unchecked.
        /// </summary>
        Random _rand = new Random();
        /// <summary>
        /// Destination of every simulated message, through SendMiscCommand.
        /// </summary>
        private LWServer _lWServer;
        /// <summary>
        /// Receives BTD300SimulatorClosing when this form closes.
        /// </summary>
        private LWClient300 _lWClient300;
        private readonly GetBtdConfiguration _getBtdConfiguration;

        /// <summary>
        /// InitializeComponent has to run first, because every later step reads or copies designer
        /// controls before the defaults and stored settings are applied.
        /// </summary>
        public BTD300Simulator(LWServer lWServer, LWClient300 lWClient300,
            GetBtdConfiguration getBtdConfiguration)
        {

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //

            InitializeComponent();

            _lWServer = lWServer;
            _lWClient300 = lWClient300;
            _getBtdConfiguration = getBtdConfiguration;

            // Later loops index slots 0 to 3, so all four entries must be filled before the
            // defaults are set below.
            _simControls = new FlashControls[4];

            {
                // Runs once, for slot 0, wrapping the existing designer controls rather than
                // creating new ones.
                for (int i = 0; i < 1; i++)
                {
                    FlashControls fc = new FlashControls();
                    _simControls[i] = fc;
                    fc.DirectionGroup = Flash0DirectionGroupBox;
                    fc.Directions = new RadioButton[9];
                    fc.DistanceGroup = Flash0DistanceGroupBox;
                    fc.Distances = new RadioButton[4];
                    fc.Directions[0] = Flash0Dir0RadioButton;
                    fc.Directions[1] = Flash0Dir1RadioButton;
                    fc.Directions[2] = Flash0Dir2RadioButton;
                    fc.Directions[3] = Flash0Dir3RadioButton;
                    fc.Directions[4] = Flash0Dir4RadioButton;
                    fc.Directions[5] = Flash0Dir5RadioButton;
                    fc.Directions[6] = Flash0Dir6RadioButton;
                    fc.Directions[7] = Flash0Dir7RadioButton;
                    // None is kept last so the send code can treat index 8 as no direction.
                    fc.Directions[8] = Flash0DirNoneRadioButton;
                    fc.DirectionIncrement = Flash0DirIncCheckBox;
                    fc.DirectionRandom = Flash0DirRandomCheckBox;
                    fc.Distances[0] = Flash0Dist0RadioButton;
                    fc.Distances[1] = Flash0Dist1RadioButton;
                    fc.Distances[2] = Flash0Dist2RadioButton;
                    fc.Distances[3] = Flash0Dist3RadioButton;
                    fc.DistanceIncrement = Flash0DistIncRadioButton;
                    fc.DistanceRandom = Flash0DistRandomRadioButton;
                    fc.DistanceCentre = Flash0DistCentreRadioButton;
                    fc.Enable = Flash0EnableCheckBox;
                }

                int vstep = Flash0GroupBox.Top;
                // The step used is Flash0GroupBox.Bottom. With the designer Top of 6 and height of
                // 127 that is 133, so slots 1, 2 and 3 start at 139, 272 and 405, and the tab
                // page's AutoScroll makes the lower ones reachable.
                vstep = Flash0GroupBox.Bottom;
                for (int i = 1; i < 4; i++)
                {
                    GroupBox parentGroupBox = new GroupBox();
                    FlashMessageTabPage.Controls.Add(parentGroupBox);
                    parentGroupBox.Top = Flash0GroupBox.Top + vstep * i;
                    parentGroupBox.Left = Flash0GroupBox.Left;
                    parentGroupBox.Size = Flash0GroupBox.Size;
                    // Replace changes every "0" in the caption, so "Flash 0" becomes "Flash 1" and
                    // so on.
                    parentGroupBox.Text = Flash0GroupBox.Text.Replace("0", i.ToString());


                    FlashControls fc = new FlashControls();
                    _simControls[i] = fc;
                    fc.DirectionGroup = new GroupBox();
                    fc.Directions = new RadioButton[9];
                    fc.DistanceGroup = new GroupBox();
                    fc.Distances = new RadioButton[4];
                    GroupBox dirGroup = fc.DirectionGroup;
                    parentGroupBox.Controls.Add(dirGroup);
                    // Location is relative to the parent, so copying it puts the new group at the
                    // same spot inside its own slot box.
                    CopyGroupBox(Flash0DirectionGroupBox, dirGroup);
                    GroupBox distanceGroup = fc.DistanceGroup;
                    parentGroupBox.Controls.Add(distanceGroup);
                    CopyGroupBox(Flash0DistanceGroupBox, distanceGroup);
                    {
                        for (int j = 0; j < 9; j++)
                        {
                            fc.Directions[j] = new RadioButton();
                            dirGroup.Controls.Add(fc.Directions[j]);
                            // Each new button goes into this slot's own direction group, so
                            // checking it clears only the other buttons of the same slot. Only
                            // text, location and size are copied; checked state and handlers are
                            // not carried over.
                            CopyRadioButton(_simControls[0].Directions[j], _simControls[i].Directions[j]);
                        }
                        fc.DirectionIncrement = new CheckBox();
                        dirGroup.Controls.Add(fc.DirectionIncrement);
                        CopyCheckBox(_simControls[0].DirectionIncrement, fc.DirectionIncrement);
                        fc.DirectionRandom = new CheckBox();
                        dirGroup.Controls.Add(fc.DirectionRandom);
                        CopyCheckBox(_simControls[0].DirectionRandom, fc.DirectionRandom);

                        for (int j = 0; j < 4; j++)
                        {
                            fc.Distances[j] = new RadioButton();
                            distanceGroup.Controls.Add(fc.Distances[j]);
                            CopyRadioButton(_simControls[0].Distances[j], _simControls[i].Distances[j]);
                        }
                        fc.DistanceIncrement = new CheckBox();
                        distanceGroup.Controls.Add(fc.DistanceIncrement);
                        CopyCheckBox(_simControls[0].DistanceIncrement, fc.DistanceIncrement);
                        fc.DistanceRandom = new CheckBox();
                        distanceGroup.Controls.Add(fc.DistanceRandom);
                        CopyCheckBox(_simControls[0].DistanceRandom, fc.DistanceRandom);
                        fc.DistanceCentre = new CheckBox();
                        distanceGroup.Controls.Add(fc.DistanceCentre);
                        CopyCheckBox(_simControls[0].DistanceCentre, fc.DistanceCentre);


                        // The Enable box sits directly in the slot box, outside both groups, as it
                        // does in slot 0.
                        fc.Enable = new CheckBox();
                        parentGroupBox.Controls.Add(fc.Enable);
                        CopyCheckBox(_simControls[0].Enable, fc.Enable);


                    }
                }
            }

            //Give the 4 flashes different default directions/distances
            for (int i = 0; i < 4; i++)
            {
                // Slot i gets direction i*2 and distance i. Slots 0 to 3 therefore start at N, E,
                // S and W, and at the Overhead, Vicinity, Near Dist and Far Dist bands.
                _simControls[i].Directions[i * 2].Checked = true;
                _simControls[i].Distances[i].Checked = true;
                _simControls[i].DistanceCentre.Checked = true;
            }
            // Only slot 0 starts enabled.
            _simControls[0].Enable.Checked = true;

            {   //persistence multipler
                // Maps the stored multiplier back to its button: 1, 6 and 10 pick the matching
                // seconds buttons, and any other value, including 60, picks Minutes. Checking a
                // different button raises the CheckedChanged handlers below, while picking Minutes
                // when the designer has already checked it raises nothing.
                switch (LWClient300.GetPersistenceBoxMulitplier())
                {
                    case 1: PersistenceUnitsSecondsRadioButton.Checked = true; break;
                    case 6: PersistenceUnits6SecondsRadioButton.Checked = true; break;
                    case 10: PersistenceUnits10SecondsRadioButton.Checked = true; break;
                    default: PersistenceUnitsMinutesRadioButton.Checked = true; break;
                }
            }
            {   //sound repeat
                // Checking the box raises SoundRepeat10sCheckBox_CheckedChanged, which writes 10
                // back. Any other stored value leaves the box unchecked, and no event fires.
                SoundRepeat10sCheckBox.Checked = LWClient300.GetSoundRepeatSeconds() == 10;
            }
        }

        /// <summary>
        /// The three copy helpers give a cloned control the source's caption, position and size,
        /// and nothing else.
        /// </summary>
        private void CopyRadioButton(RadioButton sourceRadioButton, RadioButton destRadioButton)
        {
            destRadioButton.Text = sourceRadioButton.Text;
            destRadioButton.Location = sourceRadioButton.Location;
            destRadioButton.Size = sourceRadioButton.Size;
        }

        private void CopyCheckBox(CheckBox sourceCheckBox, CheckBox destCheckBox)
        {
            destCheckBox.Text = sourceCheckBox.Text;
            destCheckBox.Location = sourceCheckBox.Location;
            destCheckBox.Size = sourceCheckBox.Size;
        }

        private void CopyGroupBox(GroupBox sourceGroupBox, GroupBox destGroupBox)
        {
            destGroupBox.Text = sourceGroupBox.Text;
            destGroupBox.Location = sourceGroupBox.Location;
            destGroupBox.Size = sourceGroupBox.Size;
        }

        /// <summary>
        /// Puts the form flush with the bottom of the working area of the screen it is on.
        /// </summary>
        public void MoveToBottomLeft()
        {
            Screen screen = Screen.FromControl(this);
            this.Top = screen.WorkingArea.Bottom - this.Height;
            // Left is 0 in screen coordinates, not the working area's left edge.
            this.Left = 0;
        }

        /// <summary>
        /// Makes three passes over the slots. Random picks come first, then the message is built
        /// and sent, then the increment options are stepped. Each send therefore uses the selection
        /// just shown, and the next click sees the stepped one.
        /// </summary>
        private void SendFlashMessageButton_Click(object sender, EventArgs e)
        {
            //Do random choices first
            for (int i = 0; i < 4; i++)
            {
                FlashControls fc = _simControls[i];

                if (fc.Enable.Checked)
                {
                    if (fc.DirectionRandom.Checked)
                    {
                        // Next(9) can pick index 8, so a random direction may be None. Next(4)
                        // covers all four bands.
                        fc.Directions[_rand.Next(9)].Checked = true;
                    }
                    if (fc.DistanceRandom.Checked)
                    {
                        fc.Distances[_rand.Next(4)].Checked = true;
                    }
                }
            }

            {
                ResponseDataData rdd = new ResponseDataData();
                rdd.SensorID = 7; //Flash mesg
                rdd.SystemDateTime = DateTime.Now;
                rdd.NumberOfFlashes = 0;
                rdd.WarningIndicator = 0;
                rdd.WarningFlags = 0;
                rdd.SelftestFlags = SelftestFlagsTextBox.Text;
                // An empty box becomes "00000", and "OOOOOOO" becomes "OOOOO".
                rdd.SelftestFlags = (rdd.SelftestFlags + "00000").Substring(0, 5);
                rdd.NewOperatingMode = BTDOperatingModeCodes.SAMPLING;
                rdd.Flashes = new FlashInfoStruct[4];

                {
                    for (int i = 0; i < 4; i++)
                    {
                        FlashControls fc = _simControls[i];
                        if (fc.Enable.Checked)
                        {
                            // Searches for the checked button. The constructor checks one per
                            // group, and radio buttons in one group clear each other, so exactly
                            // one is expected.
                            int dir = 0;
                            for (; dir < 9; dir++)
                            {
                                if (fc.Directions[dir].Checked) break;
                            }
                            int dist = 0;
                            for (; dist < 4; dist++)
                            {
                                if (fc.Distances[dist].Checked) break;
                            }
                            FlashInfoStruct fis;
                            // The offset uses the slot index, not the packed position: if slots 0
                            // and 2 are enabled, their times are now and now plus one second.
                            fis.flashTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, i * 500);
                            fis.flashCentisec = 0;
                            // Read by reference for each enabled slot, so the ranges are current
                            // at send time.
                            ref BTDInfoStruct btdInfo = ref _getBtdConfiguration();
                            // The leading 0 makes band k span distIndexes[k] to distIndexes[k+1].
                            // The configured ranges must rise in order for the widths below to be
                            // non-negative.
                            int[] distIndexes = new int[]{0, btdInfo.ohRange, btdInfo.vRange, btdInfo.ndRange, btdInfo.fdRange};
                            if (fc.DistanceCentre.Checked)
                            {
                                if (dir == 8)
                                {
                                    fis.flashDirection = 999;
                                }
                                else
                                {
                                    fis.flashDirection = dir * 45; //0 to 315
                                }
                                // Midpoint of the band, using integer division; ranges of 5 and 10
                                // put a Vicinity flash at 7.
                                fis.flashDistance = (distIndexes[dist + 1] + distIndexes[dist]) / 2;
                            }
                            else
                            {
                                // Half of a 45-degree sector, 22 after integer division.
                                const int epsilonDir = 45 / 2;
                                if (dir == 8)
                                {
                                    fis.flashDirection = 999;
                                }
                                else
                                {
                                    // Spreads the flash over dir*45-22 to dir*45+22. Adding 360
                                    // keeps the value positive before the modulo, so north gives
                                    // 338 to 359 or 0 to 22.
                                    fis.flashDirection = (dir * 45 - epsilonDir + _rand.Next(45) + 360) % 360;
                                }
                                int distWidth = distIndexes[(dist + 1)] - distIndexes[dist]; //width of ring (km)
                                // Random.Next(width) returns 0 to width-1, or 0 when width is 0.
                                // The distance therefore lies from the band's lower limit up to
                                // one below its upper limit. A negative width throws
                                // ArgumentOutOfRangeException.
                                distWidth = _rand.Next(distWidth); //Offset this ring - we don't care about side-effects
                                fis.flashDistance = distIndexes[dist] + distWidth;
                            }
                            // Packs by count, not by slot, so disabled slots leave no gap.
                            rdd.Flashes[rdd.NumberOfFlashes] = fis;
                            rdd.NumberOfFlashes++;
                            int warningIndicator;

                            // Band 0 gives level 3 and flag 32, band 1 gives level 2 and flag 16,
                            // and bands 2 and 3 give level 1 and flag 8. Flags from several
                            // flashes combine, so an overhead flash plus a far flash gives 40.
                            switch (dist)
                            {
                                case 0:
                                    warningIndicator = 3;
                                    rdd.WarningFlags |= 32;
                                    break;
                                case 1:
                                    warningIndicator = 2;
                                    rdd.WarningFlags |= 16;
                                    break;
                                default:
                                    warningIndicator = 1;
                                    rdd.WarningFlags |= 8;
                                    break;
                            }
                            // Keeps the highest level seen so far.
                            if (warningIndicator > rdd.WarningIndicator)
                            {
                                rdd.WarningIndicator = warningIndicator;
                            }
                        } //if enabled
                    } //For each flash
                }

                //Weather flags
                {
                    // The three weather boxes only raise the level, never lower it, and each sets
                    // its own low bit: 1, 2 and 4.
                    if (StrongElectricFieldCheckBox.Checked)
                    {
                        int warningIndicator = 2; //Orange for indication at the moment.
                        if (warningIndicator > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator;
                        }
                        rdd.WarningFlags |= (1 << 0);
                    }
                }

                {
                    if (ChargedRainCheckBox.Checked)
                    {
                        int warningIndicator = 1; //Yellow for indication at the moment.
                        if (warningIndicator > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator;
                        }
                        rdd.WarningFlags |= (1 << 1);
                    }
                }

                {
                    if (StrongElectricFieldAndChargedRainCheckBox.Checked)
                    {
                        int warningIndicator = 2; //Orange for indication at the moment.
                        if (warningIndicator > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator;
                        }
                        rdd.WarningFlags |= (1 << 2);
                    }
                }

                // When the override box is clear, an empty string is sent and the last field of
                // the command is left blank.
                string overrideSelfTestFlags = "";
                if (OverrideBTDFlagsCheckBox.Checked)
                {
                    overrideSelfTestFlags = rdd.SelftestFlags;
                }
                SendSimDataMessage(rdd, overrideSelfTestFlags);
            }

            //If flash, loop arounds swith and maybe inc flash
            for (int i = 0; i < 4; i++)
            {
                // Stepping runs after the send, so the next click uses the new selection.
                FlashControls fc = _simControls[i];
                if (fc.Enable.Checked)
                {
                    int dir = 0;
                    for (; dir < 9; dir++)
                    {
                        if (fc.Directions[dir].Checked) break;
                    }
                    int dist = 0;
                    for (; dist < 4; dist++)
                    {
                        if (fc.Distances[dist].Checked) break;
                    }
                    if (fc.DirectionIncrement.Checked)
                    {
                        // The direction step cycles through all nine buttons including None: 8
                        // wraps to 0.
                        dir = (dir + 1) % 9;
                        fc.Directions[dir].Checked = true;
                    }
                    if (fc.DistanceIncrement.Checked)
                    {
                        // With both steps on, the distance moves only when the direction wraps to
                        // 0, so every direction is sent in one band before the next band; dir 8
                        // with dist 1 becomes dir 0 with dist 2. With the distance step alone, the
                        // band moves on every send, and 3 wraps to 0.
                        if (fc.DirectionIncrement.Checked)
                        {
                            if (dir == 0)
                            {
                                dist = (dist + 1) % 4;
                            }
                        }
                        else
                        {
                            dist = (dist + 1) % 4;
                        }
                        fc.Distances[dist].Checked = true;
                    }
                } //if enabled
            } //For each flash
        }

        /// <summary>
        /// Reports the state of the Flash on Map Click box.
        /// </summary>
        public bool SendFlashOnMapClick()
        {
            return FlashOnMapClickCheckBox.Checked;
        }

        /// <summary>
        /// Turns a click at pixel X, Y on flashMapBox into one flash, measured from the box centre
        /// with half the box width equal to boxRangeDam. It sends that flash with the current
        /// weather and selftest settings; noDir sends direction 999 instead of the measured
        /// heading.
        /// </summary>
        public void SendMapClickFlashMessage(int X, int Y, PictureBox flashMapBox, int boxRangeDam, bool noDir)
        {
            double eastDam;
            double northDam;

            // Pixels are scaled so that half the box width maps to boxRangeDam. Width/2 is integer
            // division, so a width of 401 scales by 200 pixels. Screen Y grows downward, which is
            // why northDam subtracts the other way round.
            eastDam = (X - (flashMapBox.Width / 2)) * ((double)boxRangeDam / (double)(flashMapBox.Width / 2));
            // The vertical centre is also taken as Width/2, so the centre is at (Width/2,
            // Width/2).
            northDam = ((flashMapBox.Width / 2) - Y) * ((double)boxRangeDam / (double)(flashMapBox.Width / 2));

            // Atan2 with east first and north second measures from north toward east; a click
            // straight right of centre gives pi/2, which is 90 degrees.
            double heading = Math.Atan2(eastDam, northDam);  //Angle from North, clockwise
            double distanceDam = Math.Sqrt(eastDam * eastDam + northDam * northDam);   //distance from the centre

            // Atan2 returns -pi to pi, so clicks on the west side are moved into 0 to 2pi.
            if (heading < 0) heading += (2.0 * Math.PI);
            int dirDeg = (int)Math.Round(heading * 180.0 / Math.PI, MidpointRounding.AwayFromZero);
            // A heading just under 360, such as 359.6, rounds to 360 and wraps to 0 here.
            dirDeg = dirDeg % 360; //Just in case
            int distRaw = (int)Math.Round(distanceDam, MidpointRounding.AwayFromZero);

            BTDInfoStruct btdInfo = _getBtdConfiguration();
            int[] distIndexes = new int[] { btdInfo.ohRange, btdInfo.vRange, btdInfo.ndRange, btdInfo.fdRange };
            int distBucket;
            {
                int i = 0;
                // The bucket is the first range the distance falls below. With limits 5, 10, 20
                // and 40, a distance of 5 lands in bucket 1 because the test is strict, and 40 or
                // more gives bucket 4.
                for (; i < distIndexes.Length; i++)
                {
                    
                    if (distRaw < distIndexes[i])
                    {
                        break;
                    }
                }
                distBucket = i;
            }
            int warningFlag;

            // Bucket 4, beyond the last range, still sends the flash, but with level 0 and no band
            // flag.
            switch (distBucket)
            {
                case 0:
                    warningFlag = 3;
                    break;
                case 1:
                    warningFlag = 2;
                    break;
                case 2:
                case 3:
                    warningFlag = 1;
                    break;
                default:
                    warningFlag = 0;
                    break;
            }

            {
                ResponseDataData rdd = new ResponseDataData();
                rdd.SensorID = 7; //Flash mesg
                rdd.SystemDateTime = DateTime.Now;
                rdd.NumberOfFlashes = 0;
                rdd.WarningIndicator = 0;
                rdd.WarningFlags = 0;
                rdd.SelftestFlags = SelftestFlagsTextBox.Text;
                rdd.SelftestFlags = (rdd.SelftestFlags + "00000").Substring(0, 5);
                rdd.NewOperatingMode = BTDOperatingModeCodes.SAMPLING;
                rdd.Flashes = new FlashInfoStruct[4];
                // Single flash, so the time offset is always zero.
                int i = 0;
                {
                    if (noDir)
                    {
                        dirDeg = 999;
                    }
                    FlashInfoStruct fis;
                    fis.flashTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, i * 500);
                    fis.flashCentisec = 0;
                    fis.flashDirection = dirDeg;
                    // The rounded measured distance is sent as it is, not moved to a band centre.
                    fis.flashDistance = distRaw;
                    rdd.Flashes[rdd.NumberOfFlashes] = fis;
                    rdd.NumberOfFlashes++;

                    if (warningFlag > rdd.WarningIndicator)
                    {
                        rdd.WarningIndicator = warningFlag;
                    }
                }
                // Same level-to-flag mapping as the button path: 3 gives 32, 2 gives 16 and 1
                // gives 8.
                if (warningFlag == 3)
                {
                    rdd.WarningFlags |= 32;
                }
                else if (warningFlag == 2)
                {
                    rdd.WarningFlags |= 16;
                }
                else if (warningFlag == 1)
                {
                    rdd.WarningFlags |= 8;
                }

                //Weather flags
                {
                    if (StrongElectricFieldCheckBox.Checked)
                    {
                        int warningIndicator2 = 2; //Orange for indication at the moment.
                        if (warningIndicator2 > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator2;
                        }
                        rdd.WarningFlags |= (1 << 0);
                    }
                }

                {
                    if (ChargedRainCheckBox.Checked)
                    {
                        int warningIndicator2 = 1; //Yellow for indication at the moment.
                        if (warningIndicator2 > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator2;
                        }
                        rdd.WarningFlags |= (1 << 1);
                    }
                }

                {
                    if (StrongElectricFieldAndChargedRainCheckBox.Checked)
                    {
                        int warningIndicator2 = 2; //Orange for indication at the moment.
                        if (warningIndicator2 > rdd.WarningIndicator)
                        {
                            rdd.WarningIndicator = warningIndicator2;
                        }
                        rdd.WarningFlags |= (1 << 2);
                    }
                }

                string overrideSelfTestFlags = "";
                if (OverrideBTDFlagsCheckBox.Checked)
                {
                    overrideSelfTestFlags = rdd.SelftestFlags;
                }
                SendSimDataMessage(rdd, overrideSelfTestFlags);
            }
        }
        /// <summary>
        /// Serialises a ResponseDataData into DATA text. Every field, including the first after
        /// "DATA:", is preceded by a comma, giving for example
        /// "DATA:,07,ddMMyy,HHmmss,1,3,32,OOOOO", followed by five fields per flash slot.
        /// </summary>
        private void SendSimDataMessage(ResponseDataData responseDataData, string overrideSelfTestFlags)
        {
            string commandAndParams = "DATA:";
            commandAndParams = commandAndParams + "," + responseDataData.SensorID.ToString("00", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.SystemDateTime.ToString("ddMMyy", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.SystemDateTime.ToString("HHmmss", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.NumberOfFlashes.ToString("0", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.WarningIndicator.ToString("0", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.WarningFlags.ToString("00", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataData.SelftestFlags;
            // Always writes four slots, so Flashes must have at least four entries. Slots past
            // NumberOfFlashes get a zero date and time, while their other three fields come from
            // the entry itself, which is all zeros for the unused entries built by the senders.
            for (int i = 0; i < 4; i++)
            {
                if (i < responseDataData.NumberOfFlashes)
                {
                    commandAndParams = commandAndParams + "," + responseDataData.Flashes[i].flashTime.ToString("ddMMyy", CultureInfo.InvariantCulture);
                    commandAndParams = commandAndParams + "," + responseDataData.Flashes[i].flashTime.ToString("HHmmss", CultureInfo.InvariantCulture);
                }
                else
                {
                    commandAndParams += ",000000";
                    commandAndParams += ",000000";
                }
                // The formats set only a minimum width, so larger numbers such as 999 or 12345
                // keep all their digits.
                commandAndParams = commandAndParams + "," + responseDataData.Flashes[i].flashCentisec.ToString("000", CultureInfo.InvariantCulture);
                commandAndParams = commandAndParams + "," + responseDataData.Flashes[i].flashDistance.ToString("00000", CultureInfo.InvariantCulture);
                commandAndParams = commandAndParams + "," + responseDataData.Flashes[i].flashDirection.ToString("000", CultureInfo.InvariantCulture);
            }

            SendSimulatedMessage(commandAndParams, overrideSelfTestFlags);
        }

        /// <summary>
        /// Serialises a ResponseDataSelftest into STATUS text in the same comma style, with
        /// SelftestFlags placed between StatusFlags1 and StatusFlags2.
        /// </summary>
        private void SendSimSelftestMessage(ResponseDataSelftest responseDataSelftest, string overrideSelftestFlags)
        {
            string commandAndParams = "STATUS:";
            commandAndParams = commandAndParams + "," + responseDataSelftest.SystemDateTime.ToString("ddMMyy", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.SystemDateTime.ToString("HHmmss", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.CentiSecs.ToString("000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.OperatingMode.ToString("0", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.VoltageRail2Point5mv.ToString("0000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.VoltageRail1Point2mv.ToString("0000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.VoltageRailPlus5mv.ToString("0000", CultureInfo.InvariantCulture);
            // With this two-section format, -5000 gives "-5000" and 5000 gives "05000", both five
            // characters.
            commandAndParams = commandAndParams + "," + responseDataSelftest.VoltageRailMinus5mv.ToString("00000;-0000", CultureInfo.InvariantCulture);//+ or - 5 VOlts so return is -/+5000. Format char is total string size
            commandAndParams = commandAndParams + "," + responseDataSelftest.PrimaryLeakageCurrent.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.SecondaryLeakageCurrent.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.TertiaryLeakageCurrent.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.PrimarySaturationCount.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.SecondarySaturationCount.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.TertiarySaturationCount.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.FPGAStatus.ToString("000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.StatusFlags1.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.SelftestFlags;
            commandAndParams = commandAndParams + "," + responseDataSelftest.StatusFlags2.ToString("000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.DFCalibrationStatus.ToString("000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.PrimaryFailureCount.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.SecondaryFailureCount.ToString("00000", CultureInfo.InvariantCulture);
            commandAndParams = commandAndParams + "," + responseDataSelftest.TertiaryFailureCount.ToString("00000", CultureInfo.InvariantCulture);

            SendSimulatedMessage(commandAndParams, overrideSelftestFlags);
        }

        /// <summary>
        /// Wraps a DATA or STATUS text into the server command "SIMULATE-BTD-COMMAND,1,&lt;Base64
        /// text&gt;,&lt;override flags&gt;".
        /// </summary>
        private void SendSimulatedMessage(string commandAndParams, string overrideSelfTestFlags)
        {
            string lwCommand = "SIMULATE-BTD-COMMAND";
            // ASCII encoding turns any non-ASCII character, such as one typed into the selftest
            // flags box, into '?'.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(commandAndParams);
            lwCommand += "," + (1).ToString();
            // Base64 output contains no commas, so the commas inside the message do not mix with
            // the separators of the outer command.
            lwCommand += "," + System.Convert.ToBase64String(bytes);
            // The senders supply either the padded selftest flags or an empty string here.
            lwCommand += "," + overrideSelfTestFlags;

            _lWServer.SendMiscCommand(lwCommand);
        }

        /// <summary>
        /// Informs the LWClient300 given to the constructor that this form has closed.
        /// </summary>
        private void BTD300Simulator_FormClosed(object sender, FormClosedEventArgs e)
        {
           _lWClient300.BTD300SimulatorClosing();
        }

        private void BTD300Simulator_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shown on demand only; choosing units changes nothing in the BTD until a new persistence
        /// value is set.
        /// </summary>
        private void PersistenceUnitsReadMeButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Select units, then set a new persistence value in" + Environment.NewLine +
                "the Administrator Tab." + Environment.NewLine +
                "The units also affects 'Maximum flash count display time and" + Environment.NewLine +
                "snooze times'." + Environment.NewLine +
                "The persistence value is stored in the BTD itself, so" + Environment.NewLine +
                "you must remember to select units back to normal and" + Environment.NewLine +
                "set the persistence value again to get normal operation", "Persistence Units");
        }

        /// <summary>
        /// Each of the four handlers passes the multiplier that the constructor maps back to the
        /// same button: 60, 10, 6 and 1. A handler runs whenever its button's Checked value
        /// changes, whether it gains or loses the check.
        /// </summary>
        private void PersistenceUnitsMinutesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LWClient300.UpdatePersistenceBoxMulitplier(60);
        }

        private void PersistenceUnits10SecondsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LWClient300.UpdatePersistenceBoxMulitplier(10);
        }

        private void PersistenceUnits6SecondsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LWClient300.UpdatePersistenceBoxMulitplier(6);
        }

        private void PersistenceUnitsSecondsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LWClient300.UpdatePersistenceBoxMulitplier(1);
        }

        /// <summary>
        /// Checked stores 10 seconds and cleared stores 30. The constructor treats any stored value
        /// other than 10 as cleared.
        /// </summary>
        private void SoundRepeat10sCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SoundRepeat10sCheckBox.Checked)
            {
                LWClient300.UpdateSoundRepeatSeconds(10);
            }
            else
            {
                LWClient300.UpdateSoundRepeatSeconds(30);
            }
        }

        /// <summary>
        /// Parses every field in display order and stops at the first bad one with a message box
        /// titled by that field's label, so nothing is sent unless all fields parse.
        /// </summary>
        private void SendSelftestMessageButton_Click(object sender, EventArgs e)
        {
            ResponseDataSelftest rds = new ResponseDataSelftest();
            rds.SystemDateTime = DateTime.Now;
            rds.CentiSecs = 0;
            // When the box is unchecked, operating mode 0 is sent.
            if (OperatingModeSamplingCheckBox.Checked)
            {
                rds.OperatingMode = BTDOperatingModeCodes.SAMPLING;
            }
            else
            {
                rds.OperatingMode = 0;
            }

            // int.TryParse uses the current culture. It accepts leading and trailing spaces and a
            // sign but not hex, unlike the four flag fields below.
            if (!int.TryParse(Volt2p5RailmvTextBox.Text, out rds.VoltageRail2Point5mv))
            {
                MessageBox.Show("Bad integer value", Volt2p5RailmvLabel.Text);
                return;
            }
            if (!int.TryParse(Volt1p2RailmvTextBox.Text, out rds.VoltageRail1Point2mv))
            {
                MessageBox.Show("Bad integer value", Volt1p2RailmvLabel.Text);
                return;
            }
            if (!int.TryParse(VoltPlus5RailmvTextBox.Text, out rds.VoltageRailPlus5mv))
            {
                MessageBox.Show("Bad integer value", VoltPlus5RailmvLabel.Text);
                return;
            }
            if (!int.TryParse(VoltMinus5RailmvTextBox.Text, out rds.VoltageRailMinus5mv))
            {
                MessageBox.Show("Bad integer value", VoltMinus5RailmvLabel.Text);
                return;
            }
            if (!int.TryParse(PrimaryLeakageCurrentMaTextBox.Text, out rds.PrimaryLeakageCurrent))
            {
                MessageBox.Show("Bad integer value", PrimaryLeakageCurrentMaLabel.Text);
                return;
            }
            if (!int.TryParse(SecondaryLeakageCurrentMaTextBox.Text, out rds.SecondaryLeakageCurrent))
            {
                MessageBox.Show("Bad integer value", SecondaryLeakageCurrentMaLabel.Text);
                return;
            }
            if (!int.TryParse(TertiaryLeakageCurrentMaTextBox.Text, out rds.TertiaryLeakageCurrent))
            {
                MessageBox.Show("Bad integer value", TertiaryLeakageCurrentMaLabel.Text);
                return;
            }
            if (!int.TryParse(PrimarySaturationCountTextBox.Text, out rds.PrimarySaturationCount))
            {
                MessageBox.Show("Bad integer value", PrimarySaturationCountLabel.Text);
                return;
            }
            if (!int.TryParse(SecondarySaturationCountTextBox.Text, out rds.SecondarySaturationCount))
            {
                MessageBox.Show("Bad integer value", SecondarySaturationCountLabel.Text);
                return;
            }
            if (!int.TryParse(TertiarySaturationCountTextBox.Text, out rds.TertiarySaturationCount))
            {
                MessageBox.Show("Bad integer value", TertiarySaturationCountLabel.Text);
                return;
            }
            // These status fields accept decimal or a 0x hex prefix through GetTextBoxIntOrHex,
            // which shows its own message on failure.
            if (!GetTextBoxIntOrHex(FPGAStatusTextBox, out rds.FPGAStatus, FPGAStatusLabel.Text))
            {
                return;
            }
            if (!GetTextBoxIntOrHex(StatusFlagsTextBox, out rds.StatusFlags1, StatusFlagsLabel.Text))
            {
                return;
            }
            rds.SelftestFlags = SelftestFlagsTextBox.Text;
            // Same five-character padding as the flash messages.
            rds.SelftestFlags = (rds.SelftestFlags + "00000").Substring(0, 5);
            if (!GetTextBoxIntOrHex(StatusFlags2TextBox, out rds.StatusFlags2, StatusFlags2Label.Text))
            {
                return;
            }
            if (!GetTextBoxIntOrHex(DFStatusFlagsTextBox, out rds.DFCalibrationStatus, DFStatusFlagsLabel.Text))
            {
                return;
            }
            if (!int.TryParse(PrimaryFailureCountTextBox.Text, out rds.PrimaryFailureCount))
            {
                MessageBox.Show("Bad integer value", PrimaryFailureCountLabel.Text);
                return;
            }
            if (!int.TryParse(SecondaryFailureCountTextBox.Text, out rds.SecondaryFailureCount))
            {
                MessageBox.Show("Bad integer value", SecondaryFailureCountLabel.Text);
                return;
            }
            if (!int.TryParse(TertiaryFailureCountTextBox.Text, out rds.TertiaryFailureCount))
            {
                MessageBox.Show("Bad integer value", TertiaryFailureCountLabel.Text);
                return;
            }

            // The override flags are the same padded text that goes inside the STATUS message.
            string overrideSelftestFlags = "";
            if (OverrideBTDFlagsCheckBox.Checked)
            {
                overrideSelftestFlags = rds.SelftestFlags;
            }
            SendSimSelftestMessage(rds, overrideSelftestFlags);
        }

        /// <summary>
        /// Parses the text as decimal or, after a 0x or 0X prefix, as hex. On failure it shows a
        /// box titled errorLabelText and returns false.
        /// </summary>
        private bool GetTextBoxIntOrHex(TextBox textBox, out int intValue, string errorLabelText)
        {
            // Upper-casing lets a lower-case 0x prefix match the prefix test; blank or space-only
            // text is rejected first.
            string text = textBox.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show("Blank integer value", errorLabelText);
                intValue = 0;
                return false;
            }
            else if (text.StartsWith("0X"))
            {
                // "0x1F" parses to 31. "0x" alone leaves an empty string and fails. Eight hex
                // digits such as FFFFFFFF wrap to -1.
                if (!int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intValue))
                {
                    MessageBox.Show("Bad hex value", errorLabelText);
                    return false;
                }
            }
            else if (!int.TryParse(text, out intValue))
            {
                MessageBox.Show("Bad integer value", errorLabelText);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes Enter send the flash message while the flash tab is active.
        /// </summary>
        private void FlashMessageTabPage_Enter(object sender, EventArgs e)
        {
            AcceptButton = SendFlashMessageButton;
        }

        /// <summary>
        /// Makes Enter send the selftest message while the selftest tab is active.
        /// </summary>
        private void SelftestMessageTabPage_Enter(object sender, EventArgs e)
        {
            AcceptButton = SendSelftestMessageButton;
        }
    }
}
