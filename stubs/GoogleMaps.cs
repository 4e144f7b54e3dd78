// Replacement for the Google Maps static map request library (Google.Api.Maps.Service), which no
// registry here serves. StaticMap builds the Static Maps request address from the parameters set.
using System;
using System.Collections.Generic;

namespace Google.Api.Maps.Service.StaticMaps
{
    public class StaticMap
    {
        public string Center { get; set; }
        public string Zoom { get; set; }
        public string Size { get; set; }
        public string MapType { get; set; }
        public string Markers { get; set; }
        public string Path { get; set; }
        public string Sensor { get; set; }

        /// <summary>
        /// Each parameter that is set goes in as name=value, the value as given, so a value may
        /// carry further parameters of its own (such as "&amp;markers=").
        /// </summary>
        public Uri ToUri()
        {
            var query = new List<string>();
            var parameters = new[,] { { "center", Center }, { "zoom", Zoom }, { "size", Size }, { "maptype", MapType }, { "markers", Markers }, { "path", Path }, { "sensor", Sensor } };
            for (int i = 0; i < parameters.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(parameters[i, 1]))
                    query.Add(parameters[i, 0] + "=" + parameters[i, 1]);
            }
            return new Uri("https://maps.googleapis.com/maps/api/staticmap?" + string.Join("&", query));
        }
    }
}
