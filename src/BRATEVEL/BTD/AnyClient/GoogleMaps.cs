/*
 * Builds a request URL for a square static map centred on a position. MapString first runs one of
 * two zoom calculations, which store the zoom level and pixel width in the two fields. It then
 * reads those fields into the query string, so the fields hold the result of the last call.
 */
namespace BRATEVEL.BTD.AnyClient
{
    using System;
    using System.Globalization;

    public class GoogleMaps
    {
        private int mapWidthPixels;
        private int zoomLevel;

        public string MapString(double latitude, double longitude, double mapWidthHeightMetres, string language, string languageCode, string mapType, int zoomIncrement,
            string regionCode, string googleServerURL, int maxWidthPixels, bool mappingAltZoomCalcs)
        {
            var lat = latitude.ToString(CultureInfo.InvariantCulture);
            var lon = longitude.ToString(CultureInfo.InvariantCulture);

            if (mappingAltZoomCalcs)
                CalculateMapDimensionsAlt(latitude, mapWidthHeightMetres, zoomIncrement, maxWidthPixels);
            else
                CalculateMapDimensions(latitude, mapWidthHeightMetres, zoomIncrement, maxWidthPixels);

            var languageString = "";
            // Language and region parameters are added only when their codes are non-empty.
            if (languageCode != "")
                languageString = @"&language=" + languageCode;

            var regionString = "";
            if (regionCode != "")
                regionString = @"&region=" + regionCode;
            return googleServerURL + 
                   "/maps/api/staticmap?center=" +
                lat + "," + lon + "&zoom=" + zoomLevel + "&maptype=" + mapType + "&size=" + mapWidthPixels + "x" + mapWidthPixels +
                   "&scale=2"
                + languageString + regionString + "&key=YOUR_API_KEY";
        }

        /// <summary>
        /// Picks a base zoom by latitude band and adds zoomIncrement. It converts the width in
        /// metres to pixels by dividing by a per-zoom figure that halves with each zoom step,
        /// scaled by 1/cos latitude. It then halves the pixels and lowers the zoom until the width
        /// fits maxWidthPixels. E.g. latitude 51, increment 1 and 100000 m give zoom 10 and about
        /// 654 pixels, scaled to 1039, then 519 at zoom 9 for a 640 maximum.
        /// </summary>
        private void CalculateMapDimensions(double latitude, double mapWidthHeightMetres, int zoomIncrement, int maxWidthPixels)
        {
            // Determine base zoom level from latitude.
            if (Math.Abs(latitude) > 69.0)
                zoomLevel = 8;
            else if (Math.Abs(latitude) > 44.0)
                zoomLevel = 9;
            else
                zoomLevel = 10;

            // Increment the zoom level, make the map smaller.
            zoomLevel += zoomIncrement;

            var maxMapMetresAtZoom = 78261.517 / Math.Pow(2, zoomLevel) * 2;

            var tempMapWidth = mapWidthHeightMetres / maxMapMetresAtZoom;
            var cosLatitude = Math.Cos(Math.PI * latitude / 180);
            var cosInvLatitude = 1 / cosLatitude;
            tempMapWidth = tempMapWidth * cosInvLatitude;
            mapWidthPixels = (int)tempMapWidth;

            while (mapWidthPixels > maxWidthPixels)
            {
                mapWidthPixels /= 2;
                zoomLevel--;
            }
        }

        /// <summary>
        /// Uses the same conversion but always starts at zoom 15 whatever the latitude. It halves
        /// the unrounded width and truncates only once at the end.
        /// </summary>
        private void CalculateMapDimensionsAlt(double latitude, double mapWidthHeightMetres, int zoomIncrement, int maxWidthPixels)
        {
            zoomLevel = 15;

            var maxMapMetresAtZoom = 78261.517 / Math.Pow(2, zoomLevel) * 2;

            var tempMapWidth = mapWidthHeightMetres / maxMapMetresAtZoom;
            var cosLatitude = Math.Cos(Math.PI * latitude / 180);
            var cosInvLatitude = 1 / cosLatitude;
            tempMapWidth = tempMapWidth * cosInvLatitude;

            while ((int)tempMapWidth > maxWidthPixels)
            {
                tempMapWidth /= 2;
                zoomLevel--;
            }

            mapWidthPixels = (int)tempMapWidth;
        }

    }
}
