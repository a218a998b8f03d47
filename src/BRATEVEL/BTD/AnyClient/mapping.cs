/*
 * Shows a map image in a picture box for a requested position, width, language and map type,
 * taking it either from a URL built by GoogleMaps or from PNG files in a "Map Files" cache folder.
 * LoadMap is the entry point: it skips any request identical to the last one, looks the parameters
 * up in "Cache Index.txt", and then uses the cached file, downloads a new image, or re-downloads
 * one whose cache entry has expired. Downloaded images are saved under unique file names and
 * recorded as comma-separated values in the index's "Files" section, keyed by file name. The
 * remembered last-request fields are the shared state; ClearMapInfo resets them after failures,
 * deletions and mode changes so the next LoadMap does real work.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


using BRATEVEL.Common;

namespace BRATEVEL.BTD.AnyClient
{

    public class Mapping
    {

        // <summary> Holds the current general purpose Google Maps Zoom increment
        public int ZoomIncrement { get; set; }


        // <summary> Holds the current local Google Maps region code that Google Maps should use
        // For some reason two characters are used, thus 'au' in place of 'aus'
        public string RegionCode { get; set; } = "";
        // <summary> Holds the GoogleMaps server URL to be used for downloading Maps
        public string GoogleServerURL { get; set; } = "";


        /// <summary>
        /// Serves as both the display target and the source of the image written to disk, since
        /// SaveMapAndCache saves whatever image this box currently holds.
        /// </summary>
        PictureBox _flashMapPictureBox;
        /// <summary>
        /// Assigned to the picture box as is by LoadBlankMap, not copied.
        /// </summary>
        Bitmap _blankMap;


        /// <summary>
        /// Creates the "Map Files" folder under extraFilesPath if needed, then clears the
        /// remembered request so that the first LoadMap with a real position is not skipped as a
        /// repeat.
        /// </summary>
        public Mapping(
            PictureBox flashMapPictureBox,
            Bitmap blankMap,
            string extraFilesPath,
            bool downLoadMaps,
            int cachedMapExpireDays,
            int zoomIncrement,
            string regionCode,
            string googleServerURL, int maxWidthPixels, bool altZoomCalcs)
        {

            _flashMapPictureBox = flashMapPictureBox;
            _blankMap = blankMap;

            if (!(Directory.Exists(Path.Combine(extraFilesPath, "Map Files"))))
            {
                Directory.CreateDirectory(Path.Combine(extraFilesPath, "Map Files"));
            }
            _mapFilesFolderPath = Path.Combine(extraFilesPath, "Map Files");

            _downLoadMaps = downLoadMaps;
            _cachedMapExpireDays = cachedMapExpireDays;

            ZoomIncrement = zoomIncrement;
            RegionCode = regionCode;
            GoogleServerURL = googleServerURL;
            _maxWidthPixels = maxWidthPixels;
            _altZoomCalcs = altZoomCalcs;

            ClearMapInfo();
        }


        string _mapFilesFolderPath = "";

        bool _downLoadMaps = true;
        /// <summary>
        /// Setting this clears the remembered request, so the next LoadMap re-evaluates even
        /// unchanged parameters under the new mode.
        /// </summary>
        public bool DownloadMaps
        {
            get
            {
                return _downLoadMaps;
            }
            set
            {
                _downLoadMaps = value;
                ClearMapInfo();
            }
        }

        /// <summary>
        /// Age in whole days at which a dated cache entry is re-downloaded, when downloading is
        /// enabled.
        /// </summary>
        int _cachedMapExpireDays = 10;


        /// <summary>
        /// Resets only the remembered request used by LoadMap's repeat check; the picture box keeps
        /// whatever it shows.
        /// </summary>
        public void ClearMapInfo()
        {

            _latitude = 0D;
            _longitude = 0D;
            _mapWidthHeightMetres = 0D;
            _language = "";
            _languageCode = "";
            _mapType = "";
        }



        /// <summary>
        /// Returns false only when a download was attempted and failed, leaving either the blank
        /// map or the older cached map on screen. It returns true for skipped repeats and in
        /// cache-only mode even when no cached file exists and the blank map is shown, because
        /// LoadMapFromCache's result is ignored here.
        /// </summary>
        public bool LoadMap(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType, DistanceUnits generateUnits)
        {

            // Exact comparison of every parameter, including the doubles; any difference at all
            // triggers a reload.
            if (
                latitude != _latitude
                || longitude != _longitude
                || mapWidthHeightMetres != _mapWidthHeightMetres
                || language != _language
                || languageCode != _languageCode
                || mapType != _mapType
               )
            {
                // The request is remembered before loading, so a failure path must call
                // ClearMapInfo to let the same request be retried.
                _latitude = latitude;
                _longitude = longitude;
                _mapWidthHeightMetres = mapWidthHeightMetres;
                _language = language;
                _languageCode = languageCode;
                _mapType = mapType;


                DateTime cacheFileDate;
                string mapFileCached = CacheFindFile(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, out cacheFileDate);

                // In cache-only mode an empty cache name is still passed on; combined with the
                // folder it names a directory, which File.Exists reports as absent, so the blank
                // map is shown.
                if (!_downLoadMaps)
                {

                    LoadMapFromCache(mapFileCached);

                }
                else if (mapFileCached == "")
                {


                    // Map not in cache - Load the picture from the internet
                    string mapURL = LoadMapFromInternet(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType);
                    if (mapURL == "")
                    {

                        // Could not Download the image off the Internet
                        LoadBlankMap();
                        // Forgetting the request lets the next identical call try the download
                        // again rather than being skipped.
                        ClearMapInfo();
                        return false;

                    }
                    else
                    {

                        // The picture box already holds the downloaded image at this point;
                        // SaveMapAndCache writes it out and indexes it.
                        SaveMapAndCache(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, mapURL, generateUnits);

                    }

                }
                else if ((cacheFileDate != DateTime.MinValue) && (DateTime.UtcNow - cacheFileDate) >= (new TimeSpan(_cachedMapExpireDays, 0, 0, 0)))
                {


                    // Download a new map to see if the old map has changed

                    string mapURL = LoadMapFromInternet(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType);
                    // Reaching this branch means the entry has a real date (a blank date read as
                    // DateTime.MinValue never expires) and is old enough, for example 12 days old
                    // with a 10-day expiry.
                    if (mapURL == "")
                    {

                        // Could not Download the image off the Internet, use the old Cache 
                        LoadMapFromCache(mapFileCached);
                        // The stale map stays visible, but the request is forgotten so the refresh
                        // is attempted again on the next call.
                        ClearMapInfo();
                        return false;

                    }
                    else
                    {

                        // Delete the old cached map
                        CacheDeleteOldMap(mapFileCached);

                        // save the new one that was download 
                        SaveMapAndCache(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, mapURL, generateUnits);

                    }

                }
                else
                {

                    // Cache hit that has not yet expired.
                    LoadMapFromCache(mapFileCached);

                }


            }


            // Map downloaded, return true
            return true;

        }

        /// <summary>
        /// Removes the index entry and PNG matching these parameters, if any, and forgets the
        /// remembered request so a following LoadMap fetches afresh.
        /// </summary>
        public void DeleteMapFromCacheParams(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType)
        {

            DateTime cacheFileDate;
            string mapFileCached = CacheFindFile(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, out cacheFileDate);

            if (mapFileCached != "")
            {
                CacheDeleteOldMap(mapFileCached);
            }
            ClearMapInfo();
        }


        /// <summary>
        /// Shows a cached map without touching the network or the remembered request; when nothing
        /// matches, the blank map is shown and the request forgotten.
        /// </summary>
        public void LoadMapFromCacheParams(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType)
        {

            DateTime cacheFileDate;
            string mapFileCached = CacheFindFile(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, out cacheFileDate);

            if (mapFileCached != "")
            {
                LoadMapFromCache(mapFileCached);

            }
            else
            {

                LoadBlankMap();
                ClearMapInfo();
            }

        }


        /// <summary>
        /// Returns the URL used, or an empty string on any failure. On success the picture box now
        /// holds the downloaded image, which callers rely on when saving to the cache.
        /// </summary>
        private string LoadMapFromInternet(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType)
        {
            GoogleMaps gm = new GoogleMaps();


            string mapURL = gm.MapString(latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, ZoomIncrement, RegionCode, GoogleServerURL, _maxWidthPixels, _altZoomCalcs);

            // An empty URL counts as failure without touching the picture box.
            if (mapURL == "")
            {
                return "";
            }

            try
            {
                // Loads synchronously from the URL; any exception is caught below and reported as
                // failure.
                _flashMapPictureBox.Load(mapURL);
                _flashMapPictureBox.Tag = "Map";


                // The loaded image is copied into a new Bitmap that replaces it in the picture
                // box, and the original is disposed by the using block.
                using (System.Drawing.Image tempImage = _flashMapPictureBox.Image)
                {
                    Bitmap tempBitmap = new Bitmap(tempImage);
                    _flashMapPictureBox.Image = tempBitmap;
                }

                _flashMapPictureBox.Invalidate();

            }
            catch
            {
                // Any exception counts as a failed download; the caller then shows the blank map
                // or the older cached one.
                return "";
            }



            return mapURL;
        }



        /// <summary>
        /// The name is relative to the cache folder. Returns false only when the file is missing; a
        /// file that fails to decode still returns true after the blank map is shown.
        /// </summary>
        private bool LoadMapFromCache(string cacheFileName)
        {

            string NewMapFileName = System.IO.Path.Combine(_mapFilesFolderPath, cacheFileName);

            if (!(File.Exists(NewMapFileName)))
            {

                // Map not in cache - Load a blank map

                this.LoadBlankMap();
                // Index entries are pruned only when downloading is enabled, so cache-only mode
                // never alters the index.
                if (_downLoadMaps)
                {
                    this.CacheDeleteOldMap(cacheFileName);
                }

                return false;

            }


            try
            {


                // Image.FromFile keeps the file locked until disposed; copying into a new Bitmap
                // and disposing the original releases the file so it can later be deleted.
                using (System.Drawing.Image tempImage = System.Drawing.Image.FromFile(NewMapFileName))
                {
                    Bitmap tempBitmap = new Bitmap(tempImage);
                    _flashMapPictureBox.Image = tempBitmap;
                    _flashMapPictureBox.Tag = "Map";
                }

                _flashMapPictureBox.Invalidate();


            }
            catch
            {
                // Delete the cached map since it is failing to load
                if (_downLoadMaps)
                {
                    // Removing the unreadable entry makes later lookups for these parameters miss,
                    // so they lead to a fresh download.
                    CacheDeleteOldMap(cacheFileName);
                }


                LoadBlankMap();

            }

            return true;
        }

        /// <summary>
        /// Tag "Blank" distinguishes this state from "Map", which is set whenever a real map image
        /// is shown.
        /// </summary>
        public void LoadBlankMap()
        {
            _flashMapPictureBox.Image = _blankMap;
            _flashMapPictureBox.Tag = "Blank";
            _flashMapPictureBox.Invalidate();

        }




        /// <summary>
        /// Remembered parameters of the last request, compared by LoadMap to skip repeats.
        /// </summary>
        double _latitude = 0;
        double _longitude = 0;
        double _mapWidthHeightMetres = 0d;

        string _language;
        string _languageCode;
        /// <summary>
        /// Passed through to GoogleMaps.MapString along with _altZoomCalcs.
        /// </summary>
        int _maxWidthPixels = 0;

        string _mapType;

        Boolean _altZoomCalcs;


        /// <summary>
        /// Saves the picture box's current image as a PNG in the cache folder and records it in the
        /// index. The timestamp is taken before saving. Any error is swallowed, leaving the map
        /// displayed but uncached.
        /// </summary>
        private void SaveMapAndCache(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType, string mapURL, DistanceUnits generateUnits)
        {

            try
            {

                var timeMap = DateTime.UtcNow;


                string NewMapFileName = "";
                string newCachedFileName = "";
                string  newCachedFileNameSuffix = "";
                // Counter starts at 1 so the first candidate has no numeric suffix.
                int Counter = 0;

                // Tries names until one is free: if a name such as "Map Width 25km Type
                // roadmap.png" exists, the next try is "Map Width 25km Type roadmap-2.png", then
                // "-3", and so on.
                do
                {


                    Counter += 1;
                    switch (generateUnits)
                    {
                        case DistanceUnits.Miles:
                            // The width is truncated to whole metres before conversion; the chosen
                            // units affect only the file name, while the index stores metres.
                            newCachedFileNameSuffix = " Width " + (Units.MToMilesInt((int)mapWidthHeightMetres)).ToString(CultureInfo.InvariantCulture) + "Miles";
                            break;
                        case DistanceUnits.NM:
                            newCachedFileNameSuffix = " Width " + (Units.MToNMInt((int)mapWidthHeightMetres)).ToString(CultureInfo.InvariantCulture) + "NM";
                            break;
                        case DistanceUnits.km:
                        default:
                            // Kilometres also serve as the default for any other unit value.
                            newCachedFileNameSuffix = " Width " + (Units.MToKmInt((int)mapWidthHeightMetres)).ToString(CultureInfo.InvariantCulture) + "km";
                            break;
                    }

                    newCachedFileName = "Map" + newCachedFileNameSuffix + " Type " + mapType;



                    if (Counter > 1)
                    {
                        newCachedFileName = newCachedFileName + "-" + Counter.ToString(CultureInfo.InvariantCulture);
                    }

                    newCachedFileName = newCachedFileName + ".png";

                    // Save Image on Local disk
                    NewMapFileName = System.IO.Path.Combine(_mapFilesFolderPath, newCachedFileName);

                } while (File.Exists(NewMapFileName));

                // Writes the image just downloaded into the picture box.
                _flashMapPictureBox.Image.Save(NewMapFileName);

                // Only the file name, not the full path, is stored as the index key.
                CacheAdd(newCachedFileName, timeMap, latitude, longitude, mapWidthHeightMetres, language, languageCode, mapType, mapURL);

            }
            catch
            {
                // Dont lock the running process up if there is any problem storing the map
            }

        }



        /// <summary>
        /// CacheFindFile returns blank if not in cache
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="mapWidthHeightMetres"></param>
        /// <param name="language"></param>
        /// <param name="languageCode"></param>
        /// <param name="mapType"></param>
        /// <param name="cacheFileDateField"></param>
        /// <returns></returns>
        private string CacheFindFile(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType, out DateTime cacheFileDateField)
        {

            // Returns the first entry under "Files" that matches; the out date is
            // DateTime.MinValue for a blank stored date, the parsed date otherwise, and
            // DateTime.UtcNow when nothing matches.
            string cacheFileDateRead;

            double latitudeCached;
            double longitudeCached;
            double mapWidthHeightMetresCached;
            string languageCached;
            string languageCodeCached;
            string mapTypeCached;
            string mapURLCached;

            string indexKey;

            using (UTFIniFile cacheIndex = new UTFIniFile(System.IO.Path.Combine(_mapFilesFolderPath, "Cache Index.txt"), Encoding.UTF8))
            {

                // An index whose version is not "1" is treated as an empty cache.
                if (cacheIndex.ReadString("Version", "Cache Index Version", "1", true) != "1")
                {

                    // Currently if the Cache Index version number is not '1', assume cache is not present
                    cacheFileDateField = DateTime.UtcNow;
                    return "";

                }



                indexKey = "Files";
                foreach (string cachedFileName in cacheIndex.ReadKeys(indexKey))
                {
                    // Limiting the split to 8 parts keeps any commas inside the quoted URL, which
                    // is the last field, in one piece; entries with fewer than 8 fields are
                    // ignored. The layout is date,lat,lon,width,language,code,type,"url".
                    string[] mapFileInfo = cacheIndex.ReadString(indexKey, cachedFileName, "", false).Split(new char[] { ',' }, 8);

                    if (mapFileInfo.Length == 8)
                    {
                        cacheFileDateRead = mapFileInfo[0].Trim();

                        if (cacheFileDateRead == "")
                        {
                            cacheFileDateField = DateTime.MinValue;

                        }
                        else
                        {

                            // Only dates ending in "Z", the form CacheAdd writes, are accepted;
                            // other entries are skipped.
                            if (!cacheFileDateRead.EndsWith("Z"))
                            {
                                continue;
                            }

                            cacheFileDateRead = cacheFileDateRead.Substring(0, cacheFileDateRead.Length - 1);

                            if (!(DateTime.TryParseExact(cacheFileDateRead,
                            "s", CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out cacheFileDateField)))
                            {
                                // Not a valid date, cache is corrupt
                                continue;
                            }

                        }

                        // Parsed with the invariant culture to match how CacheAdd formats the
                        // numbers.
                        if (!double.TryParse((mapFileInfo[1]), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out latitudeCached)) continue;
                        if (!double.TryParse(mapFileInfo[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out longitudeCached)) continue;
                        if (!double.TryParse(mapFileInfo[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mapWidthHeightMetresCached)) continue;
                        languageCached = mapFileInfo[4].Trim();
                        languageCodeCached = mapFileInfo[5].Trim();
                        mapTypeCached = mapFileInfo[6].Trim();
                        // The unquoted URL is read but plays no part in matching.
                        mapURLCached = UnQuoteRFC4180(mapFileInfo[7]);




                        // Position and width must match exactly as doubles.
                        if (latitudeCached == latitude & longitudeCached == longitude & mapWidthHeightMetresCached == mapWidthHeightMetres)
                        {
                            // A blank cached language or map type matches any request, while the
                            // language code must match exactly. The request values are stripped of
                            // quotes and commas because they were stored that way.
                            if (languageCached == "" || languageCached == StripQuotesAndCommas(language))
                            {
                                if (languageCodeCached == StripQuotesAndCommas(languageCode))
                                {
                                    if (mapTypeCached == "" || mapTypeCached == StripQuotesAndCommas(mapType))
                                    {
                                        return cachedFileName;
                                    }
                                }
                            }
                        }

                    }

                }

            }

            // not a match at all by the index, return nothing
            cacheFileDateField = DateTime.UtcNow;
            // Returning UtcNow here makes the caller's age test see a zero age.
            return "";

        }


        /// <summary>
        /// Adds an item to the Index file
        /// </summary>
        /// <param name="newCachedFileName">Name of the cached file (local directory NOT the path) of the .png file</param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="mapWidthHeightMetres"></param>
        /// <param name="language"></param>
        /// <param name="languageCode"></param>
        /// <param name="mapType"></param>
        private void CacheAdd(string newCachedFileName, DateTime cacheFileDate, double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType, string mapURL)
        {

            // Records one cached file in the index; nothing is written unless the index version is
            // "1".
            using (UTFIniFile cacheIndex = new UTFIniFile(System.IO.Path.Combine(_mapFilesFolderPath, "Cache Index.txt"), Encoding.UTF8))
            {

                var ver = cacheIndex.ReadString("Version", "Cache Index Version", "1", true);
                cacheIndex.Flush();

                // Currently if the Cache Index version is not '1', do not update the Cache Index
                if (ver != "1")
                {
                    return;
                }


                // Sortable "s" format plus "Z", exactly the form CacheFindFile accepts.
                string cacheFileDateField = cacheFileDate.ToString("s") + "Z";


                // The URL is cut at "&key=" and a placeholder appended, so the API key itself is
                // not stored; a URL without "&key=" is stored empty.
                int keyIndex = mapURL.IndexOf("&key=");
                if (keyIndex < 0)
                {
                    mapURL = "";
                }
                else
                {
                    mapURL = mapURL.Substring(0, keyIndex) + "&key=<Your API key>";
                }

                // Text fields are stripped of quotes and commas so the 8-way split on read stays
                // aligned; the URL goes last and is quoted.
                cacheIndex.WriteString("Files", newCachedFileName, string.Join(",", new string[] {
cacheFileDateField,

latitude.ToString(CultureInfo.InvariantCulture),
longitude.ToString(CultureInfo.InvariantCulture),
mapWidthHeightMetres.ToString(CultureInfo.InvariantCulture),
StripQuotesAndCommas(language),
StripQuotesAndCommas(languageCode),
StripQuotesAndCommas(mapType),
QuoteRFC4180Always(mapURL)
}));

            }

        }


        /// <summary>
        /// Wraps in quotes and doubles inner quotes, so a"b becomes "a""b".
        /// </summary>
        private string QuoteRFC4180Always(string unquoted)
        {
            return "\"" + unquoted.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Only removes the surrounding quotes and does not undo doubled inner quotes, so "a""b"
        /// comes back as a""b. Unquoted input is returned untrimmed.
        /// </summary>
        private string UnQuoteRFC4180(string maybeQuoted)
        {
            // Basic, but works 
            // Does not deal with line breaks within quotes

            var trimmed = maybeQuoted.Trim();
            if (trimmed.StartsWith("\""))
            {
                if (maybeQuoted.TrimEnd().EndsWith("\""))
                {
                    return trimmed.Substring(1, trimmed.Length - 2);
                }
            }

            return maybeQuoted;
        }


        /// <summary>
        /// For example en,"US" becomes enUS.
        /// </summary>
        private string StripQuotesAndCommas(string value)
        {
            return value.Replace("\"", "").Replace(",", "");
        }


        /// <summary>
        /// Removes the index entry first, then the file; a failed file delete is ignored, leaving
        /// an unindexed PNG behind.
        /// </summary>
        private void CacheDeleteOldMap(string oldCacheFileName)
        {


            using (UTFIniFile cacheIndex = new UTFIniFile(System.IO.Path.Combine(_mapFilesFolderPath, "Cache Index.txt"), Encoding.UTF8))
            {

                cacheIndex.RemoveKey("Files", oldCacheFileName);

            }

            try
            {

                File.Delete(System.IO.Path.Combine(_mapFilesFolderPath, oldCacheFileName));

            }
            catch (Exception)
            {
                // Well, we tried to delete the old file
            }



        }


        /// <summary>
        /// Empties the Map Cache Folder
        /// </summary>
        /// <remarks>Does NOT delete and remove the folder</remarks>
        public void ClearCacheFolder()
        {


            // Deletes every file directly in the folder, including "Cache Index.txt", while
            // subfolders stay. The remembered request is not reset, so an identical LoadMap call
            // afterwards is still skipped.
            foreach (string filePath in Directory.GetFiles(_mapFilesFolderPath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception)
                {
                }
            }

        }


        public void RefreshPictureBox()
        {
            // Refresh redraws at once, whereas the other methods only call Invalidate and leave
            // repainting to the message loop.
            _flashMapPictureBox.Refresh();
        }



    }
}
