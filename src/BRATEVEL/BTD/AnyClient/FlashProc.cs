/*
 * Keeps recent lightning flash reports in two queues and turns them into per-range counts, label
 * texts and a painted range map. AddFlash and the fake-flash methods push each flash onto both
 * queues. FlashesProcessLocal zeroes the shared _rangeCounts, drops local flashes older than the
 * display time and fills the labels. FlashesProcessGlobal then drops global flashes by each
 * range's active time and adds fill counts per range and octant. DrawLines reads those fill counts
 * to paint bands or octants, then draws sector lines, range lines and fading dots from the local
 * queue; colours, hatching and sector options come from the ini file at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using static System.Math;
using System.Windows.Forms;
using System.Diagnostics;
using BRATEVEL.Common;

namespace BRATEVEL.BTD.AnyClient
{
    // ReSharper disable InconsistentNaming
    internal class FlashProc
    {
        /// <summary>
        /// One counter set per range band, so callers pass at most four range limits. Because the
        /// elements are structs held in an array, updates through the index change the stored
        /// element in place.
        /// </summary>
        readonly RangeCountsStruct[] _rangeCounts = new RangeCountsStruct[4];
        // ReSharper restore InconsistentNaming

        readonly Queue<FlashInfoStruct> _globalFlashQ = new Queue<FlashInfoStruct>();
        /// <summary>
        /// Flashes kept for the label statistics and the location dots. FlashesProcessLocal removes
        /// those older than the display time.
        /// </summary>
        readonly Queue<FlashInfoStruct> _localFlashQ = new Queue<FlashInfoStruct>();

        /// <summary>
        /// Default fill colours for range bands 0 to 3, counting outwards from the centre. The ini
        /// file can replace them before the fill sets are built from them.
        /// </summary>
        Color _overheadColour = Color.FromArgb(102 /*40%*/, 255/*R*/, 0/*G*/, 0/*B*/);
        Color _vicinityColour = Color.FromArgb(115 /*45%*/, 255/*R*/, 165/*G*/, 0/*B*/);
        Color _nearDistantColour = Color.FromArgb(115/*45%*/, 255/*R*/, 255/*G*/, 0/*B*/);
        Color _farDistantColour = Color.FromArgb(48 /*19%*/, 255/*R*/, 255/*G*/, 0/*B*/);
        /// <summary>
        /// By default only the DF no-direction set hatches; the other two hatching flags start
        /// false and become true only through the ini file.
        /// </summary>
        bool _dfNoDirectionUseHatching = true;
        HatchStyle _noDFHatchStyle = HatchStyle.DiagonalCross;
        HatchStyle _dfDirectionHatchStyle = HatchStyle.DiagonalCross;
        HatchStyle _dfNoDirectionHatchStyle = HatchStyle.DiagonalCross;
        /// <summary>
        /// Used as the hatch back colour, so a hatched band leaves whatever lies beneath visible
        /// between its hatch lines.
        /// </summary>
        readonly Color _transparentColour = Color.FromArgb(0, 0, 0, 0);

        /// <summary>
        /// Indexed by range, like _rangeCounts. FlashesProcessLocal writes one label in each array
        /// for every entry of rangeLimitsDam.
        /// </summary>
        readonly Label[] _rangeTotalsLabels;
        readonly Label[] _rangeNoDirectionLabels;
        /// <summary>
        /// Supplies the current time. It is called at every age comparison rather than once per
        /// pass.
        /// </summary>
        private readonly Func<DateTime> _pcTime;

        /// <summary>
        /// For each range, whether a DF band with directed flashes is split into octants; the first
        /// true entry also sets where sector lines start. The default is every range except the
        /// innermost.
        /// </summary>
        private bool[] _dfDrawSectors;
        private bool _noDFUseHatching;
        private bool _dfDirectionUseHatching;

        /// <summary>
        /// Three fill sets of four, one entry per range: no DF fitted, DF with some directed
        /// flashes, and DF with only undirected flashes.
        /// </summary>
        private RegionFillParameters[] _noDfFill;
        private RegionFillParameters[] _dfDirectionFill;
        private RegionFillParameters[] _dfNoDirectionFill;

        private Color _locationDotColour;
        private int _locationDotRadius;

        /// <summary>
        /// Each count array gets nine slots, octants 0 to 7 plus slot 8 for flashes with no
        /// direction. The arrays must exist before InitRangeCounts walks them.
        /// </summary>
        public FlashProc(Label[] rangeTotalsLabels, Label[] rangeNoDirectionLabels, Func<DateTime> pcTime, IniFile iniFile)
        {
            _rangeTotalsLabels = rangeTotalsLabels;
            _rangeNoDirectionLabels = rangeNoDirectionLabels;
            _pcTime = pcTime;
            for (var i = 0; i < _rangeCounts.Length; i++)
                _rangeCounts[i].FillPerDirection = new int[9];
            InitRangeCounts();

            ReadIniFile(iniFile);
        }

        /// <summary>
        /// Builds the three fill sets from the current default colours and hatching settings, so it
        /// must run after ReadIniDefaultRangeColours and before the per-region overrides. It also
        /// resets the location dot to opaque black with radius 4, which ReadIniFile may then
        /// override.
        /// </summary>
        private void InitialiseMapColours()
        {
            _dfDrawSectors = new[] {false, true, true, true};

            _noDfFill = new RegionFillParameters[4];
            _noDfFill[0] = new RegionFillParameters(_noDFUseHatching, _overheadColour, _noDFHatchStyle, _overheadColour, _transparentColour);
            _noDfFill[1] = new RegionFillParameters(_noDFUseHatching, _vicinityColour, _noDFHatchStyle, _vicinityColour, _transparentColour);
            _noDfFill[2] = new RegionFillParameters(_noDFUseHatching, _nearDistantColour, _noDFHatchStyle, _nearDistantColour, _transparentColour);
            _noDfFill[3] = new RegionFillParameters(_noDFUseHatching, _farDistantColour, _noDFHatchStyle, _farDistantColour, _transparentColour);

            _dfDirectionFill = new RegionFillParameters[4];
            _dfDirectionFill[0] = new RegionFillParameters(_dfDirectionUseHatching, _overheadColour, _dfDirectionHatchStyle, _overheadColour, _transparentColour);
            _dfDirectionFill[1] = new RegionFillParameters(_dfDirectionUseHatching, _vicinityColour, _dfDirectionHatchStyle, _vicinityColour, _transparentColour);
            _dfDirectionFill[2] = new RegionFillParameters(_dfDirectionUseHatching, _nearDistantColour, _dfDirectionHatchStyle, _nearDistantColour, _transparentColour);
            _dfDirectionFill[3] = new RegionFillParameters(_dfDirectionUseHatching, _farDistantColour, _dfDirectionHatchStyle, _farDistantColour, _transparentColour);

            _dfNoDirectionFill = new RegionFillParameters[4];
            _dfNoDirectionFill[0] = new RegionFillParameters(_dfNoDirectionUseHatching, _overheadColour, _dfNoDirectionHatchStyle, _overheadColour, _transparentColour);
            _dfNoDirectionFill[1] = new RegionFillParameters(_dfNoDirectionUseHatching, _vicinityColour, _dfNoDirectionHatchStyle, _vicinityColour, _transparentColour);
            _dfNoDirectionFill[2] = new RegionFillParameters(_dfNoDirectionUseHatching, _nearDistantColour, _dfNoDirectionHatchStyle, _nearDistantColour, _transparentColour);
            _dfNoDirectionFill[3] = new RegionFillParameters(_dfNoDirectionUseHatching, _farDistantColour, _dfNoDirectionHatchStyle, _farDistantColour, _transparentColour);

            _locationDotColour = Color.FromArgb(255, 0, 0, 0);
            _locationDotRadius = 4;
        }

        /// <summary>
        /// Each read passes the current field as its fallback, so a missing key keeps the initial
        /// value. Hatch styles are stored as integers and cast to HatchStyle.
        /// </summary>
        private void ReadIniDefaultRangeColours(IniFile iniFile, string[] colNames, int[] colVals)
        {
            _overheadColour = iniFile.ReadColour("RangesColours", "OverheadColour", _overheadColour, true, colNames, colVals);
            _vicinityColour = iniFile.ReadColour("RangesColours", "VicinityColour", _vicinityColour, true, colNames, colVals);
            _nearDistantColour = iniFile.ReadColour("RangesColours", "NearDistantColour", _nearDistantColour, true, colNames, colVals);
            _farDistantColour = iniFile.ReadColour("RangesColours", "FarDistantColour", _farDistantColour, true, colNames, colVals);

            _noDFUseHatching = iniFile.ReadBool("RangesColours", "NoDFUseHatching", _noDFUseHatching, true);
            _dfDirectionUseHatching = iniFile.ReadBool("RangesColours", "DFDirectionUseHatching", _dfDirectionUseHatching, true);
            _dfNoDirectionUseHatching = iniFile.ReadBool("RangesColours", "DFNoDirectionUseHatching", _dfNoDirectionUseHatching, true);

            _noDFHatchStyle = (HatchStyle) iniFile.ReadInt("RangesColours", "NoDFHatchStyle", (int) _noDFHatchStyle, true);
            _dfDirectionHatchStyle = (HatchStyle) iniFile.ReadInt("RangesColours", "DFDirectionHatchStyle", (int) _dfDirectionHatchStyle, true);
            _dfNoDirectionHatchStyle = (HatchStyle) iniFile.ReadInt("RangesColours", "DFNoDirectionHatchStyle", (int) _dfNoDirectionHatchStyle, true);
        }

        /// <summary>
        /// Overwrites the given fill object in place. Keys join prefix, setting name and region
        /// number, e.g. NoDFFillHatchStyle2 for region 2.
        /// </summary>
        private void ReadIniFileRegionFillParameters(IniFile iniFile, string keyPrefix, int regionNo, RegionFillParameters region, string[] colNames, int[] colVals)
        {
            // Invariant culture keeps the key digits independent of the machine locale.
            var key = regionNo.ToString(CultureInfo.InvariantCulture);
            region.UseHatching = iniFile.ReadBool("RangesColours", keyPrefix + "UseHatching" + key, region.UseHatching, true);
            region.NoHatchColour = iniFile.ReadColour("RangesColours", keyPrefix + "NoHatchColour" + key, region.NoHatchColour, true, colNames, colVals);
            region.HatchStyle = (HatchStyle) iniFile.ReadInt("RangesColours", keyPrefix + "HatchStyle" + key, (int) region.HatchStyle, true);
            region.HatchForeColour = iniFile.ReadColour("RangesColours", keyPrefix + "HatchForeColour" + key, region.HatchForeColour, true, colNames, colVals);
            region.HatchBackColour = iniFile.ReadColour("RangesColours", keyPrefix + "HatchBackColour" + key, region.HatchBackColour, true, colNames, colVals);
        }
        
        /// <summary>
        /// The order of steps matters. Defaults are read first, then the fill sets are built from
        /// them. Dot and sector settings follow, and the sector loop needs the array just built.
        /// Per-region overrides come last and only when VerboseRangeColourSettings is set.
        /// </summary>
        private void ReadIniFile(IniFile iniFile)
        {
            string[] colNames;
            int[] colVals;
            iniFile.SetDefaultColourNames(out colNames, out colVals);

            ReadIniDefaultRangeColours(iniFile, colNames, colVals);
            
            InitialiseMapColours();

            _locationDotColour = iniFile.ReadColour("RangesColours", "LocationDotColour", _locationDotColour, true, colNames, colVals);
            _locationDotRadius = iniFile.ReadInt("RangesColours", "LocationDotRadius", _locationDotRadius, true);
            
            // Reads keys DFDrawSectors0 to DFDrawSectors3.
            for (var i=0; i< _dfDrawSectors.Length; i++)
                _dfDrawSectors[i] = iniFile.ReadBool("RangesColours", "DFDrawSectors" + i.ToString(CultureInfo.InvariantCulture), _dfDrawSectors[i], true);

            var verbose = iniFile.ReadBool("RangesColours", "VerboseRangeColourSettings", false, true);
            if (verbose)
            {
                for (var i = 0; i < _noDfFill.Length; i++)
                    ReadIniFileRegionFillParameters(iniFile, "NoDFFill", i, _noDfFill[i], colNames, colVals);

                for (var i = 0; i < _dfDirectionFill.Length; i++)
                    ReadIniFileRegionFillParameters(iniFile, "DFDirection", i, _dfDirectionFill[i], colNames, colVals);

                for (var i = 0; i < _dfNoDirectionFill.Length; i++)
                    ReadIniFileRegionFillParameters(iniFile, "DFNoDirection", i, _dfNoDirectionFill[i], colNames, colVals);

            }
        }
        
        /// <summary>
        /// Recomputes the label statistics from scratch on every call. All counters are zeroed
        /// here, including the fill counts that FlashesProcessGlobal adds to and DrawLines reads,
        /// so this must run before FlashesProcessGlobal in each cycle. When not connected, nothing
        /// is reset or updated.
        /// </summary>
        public void FlashesProcessLocal(int[] rangeLimitsDam, bool[] rangeActiveFlags, int flashDisplayTimeSecs, bool bTDConnected, bool dfFitted)
        {
            if (!bTDConnected)
                return;

            // The count is taken once, so each queued flash is visited once even though kept
            // flashes go back to the end of the queue. Queue order is preserved.
            var flashQCount = _localFlashQ.Count;
            InitRangeCounts();
            for (var i = 0; i < flashQCount; i++)
            {
                var f = _localFlashQ.Dequeue();
                // A flash at or before now minus the display time is dropped for good by not
                // re-enqueueing it. With 600 s, a flash 600 s old is dropped and one 599 s old is
                // kept.
                if (f.flashTime <= _pcTime().AddSeconds(-flashDisplayTimeSecs))
                    continue;
                _localFlashQ.Enqueue(f);

                var flashDistance = f.flashDistance;
                // Without DF every flash counts as undirected, slot 8.
                var flashRegion = dfFitted ? CalcFlashRegion(f.flashDirection) : 8;

                if (f.flashTime <= _pcTime().AddSeconds(-flashDisplayTimeSecs))  continue;

                // A flash is counted only in the first range whose limit reaches its distance, so
                // the limits are expected in ascending order. A flash beyond the last limit stays
                // queued but is not counted.
                for (var r = 0; r < rangeLimitsDam.Length; r++)
                {
                    if (flashDistance > rangeLimitsDam[r])  continue;
                    _rangeCounts[r].StatsTotal++;
                    // Directed flashes add only to the total; slot 8 flashes also add to the
                    // no-direction count.
                    if (flashRegion != 8) break;
                    _rangeCounts[r].StatsNoDirection++;
                    break;
                }
            }
            for (var r = 0; r < rangeLimitsDam.Length; r++) 
            {
                _rangeTotalsLabels[r].Text = _rangeCounts[r].StatsTotal.ToString();
                _rangeNoDirectionLabels[r].Text = _rangeCounts[r].StatsNoDirection.ToString();
                // The no-direction label is highlighted only while its range is active and holds
                // undirected flashes. The highlight is that range's DF-direction fill colour, or
                // its hatch fore colour when hatching; otherwise the label returns to the system
                // control colour.
                if (_rangeCounts[r].StatsNoDirection > 0 && rangeActiveFlags[r])
                {
                    if (_dfDirectionFill[r].UseHatching)
                        _rangeNoDirectionLabels[r].BackColor = _dfDirectionFill[r].HatchForeColour;
                    else
                        _rangeNoDirectionLabels[r].BackColor = _dfDirectionFill[r].NoHatchColour;
                } else
                    _rangeNoDirectionLabels[r].BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Adds to FillRange and FillPerDirection without zeroing them, relying on
        /// FlashesProcessLocal to reset them earlier in the cycle. Unlike the local pass, age is
        /// judged per range against rangeActiveTimesSecs.
        /// </summary>
        public void FlashesProcessGlobal(int[] rangeLimitsDam, int[] rangeActiveTimesSecs, bool[] rangeActiveFlags, bool bTDConnected, bool dfFitted)
        {
            if (!bTDConnected)
                return;

                int flashRegion;
                var flashQCount = _globalFlashQ.Count;
                var flashNo = 0;
                while (flashNo < flashQCount)
                {
                    var f = _globalFlashQ.Dequeue();

                    // A flash belongs to the first range that contains it. It is re-enqueued only
                    // if that range is active and the flash is newer than the range's active time;
                    // otherwise it leaves the queue, as does a flash beyond every range.
                    for (var i = 0; i < rangeLimitsDam.Length; i++)
                    {
                        if (f.flashDistance > rangeLimitsDam[i])
                            continue;

                        if (f.flashTime <= _pcTime().AddSeconds(-rangeActiveTimesSecs[i]) || rangeActiveFlags[i] == false)
                            break;

                        _globalFlashQ.Enqueue(f);
                        
                        // Slot 8 collects undirected flashes, and every flash when no DF is
                        // fitted, so FillPerDirection[8] equal to FillRange means the band has no
                        // directed flash.
                        flashRegion = dfFitted ? CalcFlashRegion(f.flashDirection) : 8;
                        _rangeCounts[i].FillRange++;
                        _rangeCounts[i].FillPerDirection[flashRegion]++;
                        break;
                    }
                    flashNo++;
                }
        }
        // ReSharper restore LoopCanBeConvertedToQuery

        private void InitRangeCounts()
        {
            for (var i = 0; i < _rangeCounts.Length; i++)
                    {
                    _rangeCounts[i].StatsTotal = 0;
                    _rangeCounts[i].StatsNoDirection = 0;
                    _rangeCounts[i].FillRange = 0;
                    for (var j = 0; j < _rangeCounts[i].FillPerDirection.Length; j++)
                        _rangeCounts[i].FillPerDirection[j] = 0;
                }
        }

        /// <summary>
        /// Maps a compass bearing in degrees to an octant 0 to 7 centred on 0, 45, ... 315 degrees;
        /// 999 marks no direction and gives 8. For example, 223 gives (int)(245.5/45) = 5, and 350
        /// gives 8, which wraps to 0, the north octant.
        /// </summary>
        private int CalcFlashRegion(int dir)
        {
            int flashRegion;
            if (dir == 999)
                flashRegion = 8;
            else
            {
                flashRegion = (int) ((dir + 22.5) / 45);
                flashRegion %= 8;
            }
            return flashRegion;
        }

        /// <summary>
        /// Paints from the inside out, fills first, so sector lines, range lines and dots land on
        /// top of them. Band i runs from the previous limit (0 for the first band) to
        /// rangeLimitsDam[i]. Everything is scaled so that boxRangeDam reaches the box edge.
        /// </summary>
        public void DrawLines(PaintEventArgs e, int boxWidthHeight, int[] rangeLimitsDam, int boxRangeDam, int flashDisplayTimeSecs, bool BTDConnected, bool dfFitted)
        {
            if(!BTDConnected)
                return;

            var g = e.Graphics;
            if (dfFitted)
            {
                // draw locations using DF fitted scheme
                var innerRangeDam = 0;
                var nRangeBands = rangeLimitsDam.Length;
                for (var i = 0; i < nRangeBands; i++)
                {
                    // Bands with no counted flash are left unpainted.
                    if (_rangeCounts[i].FillRange > 0)
                    {
                        if (_rangeCounts[i].FillRange == _rangeCounts[i].FillPerDirection[8])
                        {
                            //all of the flashes have no direction, so draw a full band
                            var brush = _dfNoDirectionFill[i].GetBrush();
                            DrawRangeBand(g, brush, boxWidthHeight, innerRangeDam, rangeLimitsDam[i], boxRangeDam);
                        }
                        else
                        {
                        // at least some of the flashes have a direction
                        var brush = _dfDirectionFill[i].GetBrush();
                        // draw the whole band in the 'direction' colour.  then if there any 'no-direction' flashes.  fill in the
                        // sectors with no direction flashes with the 'no-direction' colour - this will give the appernce of a ragged 
                        // or scalloped band around the whole band.
                            if (!_dfDrawSectors[i])
                        {
                            //draw whole band - not individual sectors 
                                DrawRangeBand(g, brush, boxWidthHeight, innerRangeDam, rangeLimitsDam[i], boxRangeDam);
                        }
                        else
                        {
                            // we're going to draw bands for each range, where at least some of the
                            // flashes are direction found, we need too draw each octant seperately, so
                            // we can paint the no-direction flashes in a different colour
                                var nFullyNoDirectionFlashes = 0;
                                // Counts the octants that hold directed flashes while painting
                                // them; if all eight are painted, no octant is left for undirected
                                // flashes.
                                for (var j = 0; j < 8; j++)
                            {
                                    if (_rangeCounts[i].FillPerDirection[j] > 0)
                                {
                                        DrawRangeBandOctant(g, brush, boxWidthHeight, innerRangeDam, rangeLimitsDam[i], j, boxRangeDam);
                                        nFullyNoDirectionFlashes++;
                                }
                            }
                                // Empty octants take the no-direction fill only when the band has
                                // undirected flashes; otherwise they stay unpainted.
                                if (nFullyNoDirectionFlashes < 8 &&
                                    _rangeCounts[i].FillPerDirection[8] > 0)
                            {
                                    var brushNoDirection = _dfNoDirectionFill[i].GetBrush();
                                    // GetBrush returns null for a plain colour with zero alpha,
                                    // meaning paint nothing.
                                    if (brushNoDirection != null)
                                {
                                        for (var j = 0; j < 8; j++)
                                    {
                                            if (_rangeCounts[i].FillPerDirection[j] == 0)
                                        {
                                                DrawRangeBandOctant(g, brushNoDirection, boxWidthHeight, innerRangeDam, rangeLimitsDam[i], j, boxRangeDam);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    }
                    // The outer limit of this band becomes the inner limit of the next band.
                    innerRangeDam = rangeLimitsDam[i];
                }
                // now draw the sector lines, starting at the first range that draws sectors
                innerRangeDam = 0;
                // Sector lines are drawn once, outwards from the inner edge of the first band that
                // uses sectors. With no band using sectors, no sector lines are drawn.
                for (var i = 0; i < nRangeBands; i++)
                {
                    if (_dfDrawSectors[i])
                    {
                        DrawSectorLines(g, boxWidthHeight, innerRangeDam, boxRangeDam);
                        break;
                    }
                    innerRangeDam = rangeLimitsDam[i];
                }
                for (var i = 0; i < nRangeBands; i++)
                {
                    // draw the range limit lines
                    DrawRangeLine(g, boxWidthHeight, rangeLimitsDam[i], boxRangeDam); 
                    }

                // Location dots appear only in the DF scheme.
                DrawFlashPoints(g, boxWidthHeight, boxRangeDam, flashDisplayTimeSecs);
            }
            else
            {
                // display locations using non-DF fitted scheme
                var innerRangeDam = 0;
                var nRangeBands = rangeLimitsDam.Length;
                for (var i = 0; i < nRangeBands; i++)
                {
                    var brush = _noDfFill[i].GetBrush();
                    // In the non-DF scheme a band is painted whole whenever it has any flash;
                    // there are no octants, sector lines or dots.
                    if (_rangeCounts[i].FillRange > 0)
                    {
                        DrawRangeBand(g, brush, boxWidthHeight, innerRangeDam, rangeLimitsDam[i], boxRangeDam);
                    }
                    innerRangeDam = rangeLimitsDam[i];
                }

                for (var i = 0; i < nRangeBands; i++)
                {
                    // draw the range limit lines
                    DrawRangeLine(g, boxWidthHeight, rangeLimitsDam[i], boxRangeDam); 
                    }
                }
                }

        /// <summary>
        /// Paints the ring between two ranges by excluding the inner disc from the clip and then
        /// filling the outer disc. Pixel radius is range * half box / boxRangeDam in integer maths;
        /// e.g. 500 dam in a 400-pixel box with boxRangeDam 1000 gives 500*200/1000 = 100.
        /// ResetClip afterwards removes any clip the caller had set on g.
        /// </summary>
        private void DrawRangeBand(Graphics g, Brush brush, int boxWidthHeight, int innerRangeDam, int outerRangeDam, int boxRangeDam)
        {
            if (brush == null)
                return;

            ActionTimeConsole(() =>
            {
                var midPoint = boxWidthHeight / 2;
                var innerRange = innerRangeDam * (boxWidthHeight / 2) / boxRangeDam;
                var outerRange = outerRangeDam * (boxWidthHeight / 2) / boxRangeDam;

                var innerStartXY = midPoint - innerRange;
                var outerStartXY = midPoint - outerRange;

                // The innermost band has inner radius 0, so nothing is excluded and a full disc is
                // filled.
                if (innerRange > 0)
                {
                    var innerRegionPath = new GraphicsPath();
                    innerRegionPath.AddEllipse(innerStartXY, innerStartXY, innerRange * 2 - 1, innerRange * 2 - 1);
                    var innerRegion = new Region(innerRegionPath);

                    g.ExcludeClip(innerRegion);
                }
                g.FillEllipse(brush, outerStartXY, outerStartXY, outerRange * 2 - 1, outerRange * 2 - 1);
                g.ResetClip();
            }, g);
        }

        /// <summary>
        /// Uses the same ring clipping as DrawRangeBand but fills only a 45-degree pie slice of the
        /// outer disc.
        /// </summary>
        private void DrawRangeBandOctant(Graphics g, Brush brush, int boxWidthHeight, int innerRangeDam, int outerRangeDam, int octantNo, int boxRangeDam)
        {
            if (brush == null)
                return;

            var midPoint = boxWidthHeight / 2;
            var innerRadius = innerRangeDam * (boxWidthHeight / 2) / boxRangeDam;
            var outerRadius = outerRangeDam*(boxWidthHeight/2)/ boxRangeDam;

            var innerStartXY = midPoint - innerRadius;
            var outerStartXY = midPoint - outerRadius;

            ActionTimeConsole(() =>
            {
                if (innerRadius > 0)
                {
                    var innerRegionPath = new GraphicsPath();
                    innerRegionPath.AddEllipse(innerStartXY, innerStartXY, innerRadius * 2 - 1, innerRadius * 2 - 1);
                    var innerRegion = new Region(innerRegionPath);

                    g.ExcludeClip(innerRegion);
                }
                // Compass octants run clockwise from north and GDI+ angles run clockwise from
                // east, so adding 6 (270 degrees) converts between them. Octant 0 becomes 6, a
                // slice from 247.5 to 292.5 degrees pointing up; octant 2 (east) becomes 0, a
                // slice from -22.5 to 22.5 degrees.
                octantNo = (octantNo + 6)%8;
                g.FillPie(brush, outerStartXY, outerStartXY, outerRadius * 2 - 1, outerRadius * 2 - 1, octantNo * 45 - 22.5F, 45);
                g.ResetClip();
            }, g);
        }

        /// <summary>
        /// Draws a 2-pixel black circle at the given range, scaled the same way as the bands.
        /// </summary>
        private void DrawRangeLine(Graphics g, int boxWidthHeight, int rangeDam, int boxRangeDam)
        {
            var pen = new Pen(Color.Black, 2);
            var midPoint = boxWidthHeight / 2;
            var radius = rangeDam * (boxWidthHeight / 2) / boxRangeDam;
            var startXY = midPoint - radius;
            g.DrawEllipse(pen, startXY, startXY, radius * 2 - 1, radius * 2 - 1);
        }

        /// <summary>
        /// Draws eight lines at 22.5, 67.5, ... 337.5 degrees, the boundaries between
        /// CalcFlashRegion octants. Each line starts at the inner radius and ends boxWidthHeight
        /// pixels from the centre, past the box edge, so it reaches the corners.
        /// </summary>
        private void DrawSectorLines(Graphics g, int boxWidthHeight, int innerRangeDam, int boxRangeDam)
        {
            var pen = new Pen(Color.Black, 2);
            for (var i = 0; i < 8; i++)
            {
                var mid = boxWidthHeight / 2;
                var innerRadius = innerRangeDam * (boxWidthHeight / 2) / boxRangeDam;
                // Converts a compass angle to screen coordinates: x uses sin and y uses -cos,
                // because screen y grows downwards.
                var x = mid +
                        (int)
                            (innerRadius*Sin((i*45 + 22.5)*PI/180));
                var y = mid +
                        (int)
                            (innerRadius*-Cos((i*45 + 22.5)*PI/180));
                var x2 = mid + (int)(boxWidthHeight * Sin((i * 45 + 22.5) * PI / 180));
                var y2 = mid + (int)(boxWidthHeight * -Cos((i * 45 + 22.5) * PI / 180));
                g.DrawLine(pen, x, y, x2, y2);
            }
        }

        /// <summary>
        /// Draws one dot per local flash. Each flash is rotated to the back of the queue, so the
        /// order is unchanged. Each dot keeps the configured colour but takes an alpha that fades
        /// with age.
        /// </summary>
        private void DrawFlashPoints(Graphics g, int boxWidthHeight, int boxRangeDam, int flashDisplayTimeSecs)
        {
            // ReSharper disable once UnusedVariable
            var flashQCount = _localFlashQ.Count;
            // Count stays constant during the loop because every dequeue is followed by an
            // enqueue, so each flash is drawn once.
            for (var i = 0; i < _localFlashQ.Count; i++)
            {
                Brush fillBrush;

                var f = _localFlashQ.Dequeue();
                _localFlashQ.Enqueue(f);

                var p = CalculateFlashLocation(f.flashDistance, f.flashDirection, boxWidthHeight, boxRangeDam);

                fillBrush = new SolidBrush(Color.FromArgb(CalculateDotOpacity(f.flashTime, flashDisplayTimeSecs),
                    _locationDotColour.R, _locationDotColour.G, _locationDotColour.B));

                g.FillEllipse(fillBrush, p.X - _locationDotRadius, p.Y - _locationDotRadius, _locationDotRadius * 2, _locationDotRadius * 2);
            }

        }

        /// <summary>
        /// Converts distance and bearing to a pixel point with the box centre as origin. E.g. 642
        /// dam at 223 degrees, box 400 and range 1000 give radius 128.4, X = 200 + (int)(-87.6) =
        /// 113 and Y = 200 + 93 = 293, lower left. Undirected flashes (999) are placed 20 pixels
        /// beyond the bottom-right corner, outside the box.
        /// </summary>
        private Point CalculateFlashLocation(int dist, int dir, int xy, int dRangeDam)
        {
            var p = new Point(0, 0);
            if (dir == 999)
            {
                p.X = xy + 20;
                p.Y = xy + 20;
            }
            else
            {
                var angleRadians = (PI * dir) / 180;
                var pixelsPerDam = ((xy / 2) * dist) / (double)dRangeDam;
                p.X = (int)(pixelsPerDam * Sin(angleRadians));
                p.Y = -(int)(pixelsPerDam * Cos(angleRadians));
                p.X += xy / 2;
                p.Y += xy / 2;
            }
            return p;
        }

        /// <summary>
        /// Splits the display window into eighths by age using integer seconds and raises alpha
        /// about 1.25 times per step, from 53 up to 255 for the newest flashes. With 80 s, a flash
        /// 5 s old is in the last eighth and gets 255, one 75 s old is in the first and gets 53,
        /// and one 80 s or older gets 0.
        /// </summary>
        private int CalculateDotOpacity(DateTime flashTime, int flashDisplayTimeSecs)
        {
            var opacity = 255;
            var startTime = _pcTime().AddSeconds(-flashDisplayTimeSecs);
            if (flashTime <= startTime)
                opacity = 0;
            else if (flashTime <= startTime.AddSeconds(flashDisplayTimeSecs / 8))
                opacity = 53;
            else if (flashTime <= startTime.AddSeconds(2 * flashDisplayTimeSecs / 8))
                opacity = 66;
            else if (flashTime <= startTime.AddSeconds(3 * flashDisplayTimeSecs / 8))
                opacity = 83;
            else if (flashTime <= startTime.AddSeconds(4 * flashDisplayTimeSecs / 8))
                opacity = 104;
            else if (flashTime <= startTime.AddSeconds(5 * flashDisplayTimeSecs / 8))
                opacity = 130;
            else if (flashTime <= startTime.AddSeconds(6 * flashDisplayTimeSecs / 8))
                opacity = 163;
            else if (flashTime <= startTime.AddSeconds(7 * flashDisplayTimeSecs / 8))
                opacity = 204;
            else
                opacity = 255;
            return opacity;
        }

        /// <summary>
        /// Builds a closed polygon for one 45-degree slice of a ring. Inner-arc points are written
        /// forwards from the start, outer-arc points backwards from the end, then the first point
        /// is repeated to close. With nArcLines 4 the array has 11 points: inner at 0..4, outer at
        /// 9..5 and the closing copy at 10. The arc starts at regionNo*45-22.5 and is centred on
        /// regionNo*45.
        /// </summary>
        private Point[] CreateRegion(int boxWidthHeight, int regionNo, int innerRangeDam, int outerRangeDam, int boxRangeDam, int nArcLines)
        {
            var rPoints = new Point[nArcLines * 2 + 2 + 1];
            var arcCentre = regionNo * 45 - 22.5;
            var innerRadiusPixels = ((double)innerRangeDam / boxRangeDam) * ((double)boxWidthHeight / 2.0);
            var outerRadiusPixels = ((double)outerRangeDam / boxRangeDam) * ((double)boxWidthHeight / 2.0);
            var midPoint = boxWidthHeight / 2.0;
            var lastPt = nArcLines * 2 + 2 - 1;

            // generate inner and outer arcs
            for (var l = 0; l < nArcLines + 1; l++)
            {
                var tAngle = arcCentre + (l / (double)nArcLines) * 45;
                tAngle = tAngle * PI / 180;
                rPoints[l] = new Point((int)(Sin(tAngle) * innerRadiusPixels + midPoint), (int)(-Cos(tAngle) * innerRadiusPixels + midPoint));
                rPoints[lastPt - l] = new Point((int)(Sin(tAngle) * outerRadiusPixels + midPoint), (int)(-Cos(tAngle) * outerRadiusPixels + midPoint));
            }
            rPoints[lastPt + 1] = rPoints[0];
            return rPoints;
        }

        /// <summary>
        /// Injects one fixed test flash at the current time through the same path as a real flash.
        /// </summary>
        public void FakeFlashes(Action<int> setAlertWarning)
        {
            // ReSharper disable once UseObjectOrCollectionInitializer
            // ReSharper disable once RedundantAssignment
            var newF = new FlashInfoStruct { flashMillisec = 0, flashTime = _pcTime().AddMinutes(0), flashDistance = 642, flashDirection = 223 };
            AddFakeFlash(newF, setAlertWarning);
        }

        /// <summary>
        /// Turns a click on the map box into a test flash. It converts pixels to dam relative to
        /// the centre, then to a bearing and a distance. Both axes are scaled by the box width, so
        /// the box is taken as square, and Y is flipped so that up is north.
        /// </summary>
        public void FakeFlashAt(int X, int Y, PictureBox flashMapBox, int boxRangeDam, bool noDir, Action<int> setAlertWarning, int outerRange)
        {
            var relX = (X - flashMapBox.Width / 2) * ((double)boxRangeDam / (flashMapBox.Width / 2));
            var relY = (flashMapBox.Width / 2 - Y) * ((double)boxRangeDam / (flashMapBox.Width / 2));

            Round(relX, MidpointRounding.AwayFromZero);
            Round(relY, MidpointRounding.AwayFromZero);

            // The arguments are given as (x, y), so the result is a compass bearing clockwise from
            // north: a click straight right gives 90 and straight down gives 180.
            var angleRads = Atan2(relX, relY);
            var magnitude = Sqrt(relX * relX + relY * relY);

            if (angleRads < 0)
                angleRads = angleRads + (2 * PI);

            var angleDegrees = (int)Round((angleRads * 180) / PI, MidpointRounding.AwayFromZero);
            // A bearing that rounds to 360 wraps to 0.
            angleDegrees = angleDegrees % 360;
            var distDam = (int)Round(magnitude, MidpointRounding.AwayFromZero);
            if (noDir)
                angleDegrees = 999;
            // ReSharper disable once UseObjectOrCollectionInitializer
            // ReSharper disable once RedundantAssignment
            var newF = new FlashInfoStruct { flashMillisec = 0, flashTime = _pcTime().AddMinutes(0), flashDistance = distDam, flashDirection = angleDegrees };
            // Clicks beyond outerRange are ignored.
            if (newF.flashDistance <= outerRange)
            {
                AddFakeFlash(newF, setAlertWarning);
            }
        }

        private void AddFakeFlash(FlashInfoStruct flash, Action<int> setAlertWarning)
        {
            _localFlashQ.Enqueue(flash);
            _globalFlashQ.Enqueue(flash);
            setAlertWarning(flash.flashDistance);
        }

        /// <summary>
        /// Each flash goes into both queues, and each queue then ages it by its own rules;
        /// setAlertWarning receives the flash distance.
        /// </summary>
        public void AddFlash(FlashInfoStruct flash, Action<int> setAlertWarning)
        {
            _localFlashQ.Enqueue(flash);
            _globalFlashQ.Enqueue(flash);
            setAlertWarning(flash.flashDistance);
        }

        /// <summary>
        /// Empties both queues; counts and labels keep their values until the next processing pass.
        /// </summary>
        public void ClearFlashHistory()
        {
            _localFlashQ.Clear();
            _globalFlashQ.Clear();
        }

        /// <summary>
        /// Runs the drawing action between two synchronous flushes of g, so earlier drawing and the
        /// action's drawing each complete in order.
        /// </summary>
        private static void ActionTimeConsole(Action action, Graphics g)
        {
            g.Flush(FlushIntention.Sync);
            var sw = Stopwatch.StartNew();
            action();
            g.Flush(FlushIntention.Sync);
            sw.Stop();
        }

        /// <summary>
        /// Fill settings for one band. Objects are shared by reference, so the verbose ini
        /// overrides edit the fill sets in place.
        /// </summary>
        private class RegionFillParameters
        {
            public bool UseHatching;
            public Color NoHatchColour;
            public HatchStyle HatchStyle;
            public Color HatchForeColour;
            public Color HatchBackColour;

            public RegionFillParameters(bool useHatching, Color noHatchColour, HatchStyle hatchStyle, Color hatchForeColour, Color hatchBackColour)
            {
                UseHatching = useHatching;
                NoHatchColour = noHatchColour;
                HatchStyle = hatchStyle;
                HatchForeColour = hatchForeColour;
                HatchBackColour = hatchBackColour;
            }

            /// <summary>
            /// Hatching takes precedence over the plain colour. A plain colour with zero alpha
            /// yields null, which the draw methods treat as draw nothing. A new brush is made on
            /// every call.
            /// </summary>
            public Brush GetBrush()
            {
                if (UseHatching)
                {
                    return new HatchBrush(HatchStyle, HatchForeColour, HatchBackColour);
                }
                return NoHatchColour.A != 0 ? new SolidBrush(NoHatchColour) : null;
            }
        }

        /// <summary>
        /// Counters for one range. StatsTotal and StatsNoDirection feed the labels; FillRange and
        /// FillPerDirection (octants 0 to 7 plus slot 8 for no direction) feed the map.
        /// </summary>
        private struct RangeCountsStruct
        {
            public int StatsTotal;
            public int StatsNoDirection;
            public int FillRange;
            public int[] FillPerDirection;
        }
    }
}
