/*
 * Checks the map page text that JSMapHelper.GetHtmlBase writes from a track: start and finish
 * markers, numbered accident markers, route points, bounds, on-page controls and the functions
 * other code calls in it. Trip holds four points, one with Lon 0 and one accident. The second test
 * runs under a culture with a decimal comma, to show that numbers are still written with a dot.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace BlackBoxPlayer.Tests
{
    public class JSMapHelperTests
    {
        static SRT Point(long id, decimal lat, decimal lon, string type = "Normal")
        {
            return new SRT { Id = id, Lat = lat, Lon = lon, RideType = type };
        }

        /// <summary>
        /// Point 2 has Lon 0, which the route leaves out; point 3 is the only accident.
        /// </summary>
        static readonly SRT[] Trip =
        {
            Point(1, 52.1m, 21.0m), Point(2, 52.2m, 0m), Point(3, 52.25m, 20.9m, "Accident"), Point(4, 52.3m, 20.8m)
        };

        [Fact]
        public void GetHtmlBase_WritesMarkersRouteBoundsAndPageFunctions()
        {
            var html = JSMapHelper.GetHtmlBase(Trip, "satellite");

            // The two-argument form centres on the first point at zoom 8 and writes the map type
            // in upper case.
            Assert.Contains("zoom: 8,    center: new google.maps.LatLng(52.1, 21.0)", html);
            Assert.Contains("mapTypeId: google.maps.MapTypeId.SATELLITE", html);
            Assert.Matches(@"LatLng\(52\.1, 21\.0\),\s+map: map,\s+title: 'S'", html);
            Assert.Matches(@"LatLng\(52\.3, 20\.8\),\s+map: map,\s+title: 'F'", html);
            // Accidents are numbered from 1 in track order; one accident gives only crash1.
            Assert.Matches(@"var crash1 = new google.maps.Marker\(\{\s+position: new google.maps.LatLng\(52\.25, 20\.9\),\s+map: map,\s+title: 'Accident 1'", html);
            Assert.DoesNotContain("crash2", html);
            // The point with Lon 0 stays out of the route but still counts for the bounds.
            Assert.Equal(new[] { "52.1, 21.0", "52.25, 20.9", "52.3, 20.8" },
                Regex.Matches(html, @"var p = new google.maps.LatLng\((.*)\)\npoints.push\(p\);").Cast<Match>().Select(m => m.Groups[1].Value));
            // Bounds take the smallest and largest of each coordinate over all four points:
            // latitude 52.1 to 52.3, and longitude 0 (point 2) to 21.0.
            Assert.Contains("new google.maps.LatLngBounds(new google.maps.LatLng(52.1, 0), new google.maps.LatLng(52.3, 21.0))", html);
            Assert.Contains("<strong>Show all</strong>", html);
            Assert.Contains("<strong>Keep the current position in the map</strong>", html);
            // showAll runs right after the page's setup block, so the whole trip shows first.
            Assert.Contains("});\n\nshowAll();\n", html);
            // Every function that JSMapHelper calls is defined by the page.
            foreach (var function in new[] { "SetCenter", "SetSpeed", "CenterOnCurrent", "GetCurPoint", "ClearCurrent", "ShowCurrent", "showAll", "SetZoom" })
                Assert.Contains("function " + function + "(", html);

            // The five-argument form passes its control, scale and button flags on.
            html = JSMapHelper.GetHtmlBase(Trip, "satellite", false, false, false);
            Assert.Contains("zoomControl: false,", html);
            Assert.DoesNotContain("scaleControl", html);
            Assert.DoesNotContain("<strong>Show all</strong>", html);
            Assert.Contains("<strong>Speed: 0</strong>", html);
        }

        [Fact]
        public void GetHtmlBase_ZoomCentreSpeedBoxAndCommaCulture()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                // Full form: zoom 12, centred on the accident point Trip[2], with the speed box
                // shown and SetCenter(1) written in.
                var html = JSMapHelper.GetHtmlBase(Trip, "Roadmap", false, true, true, true, 12, true, Trip[2]);

                Assert.Contains("zoom: 12,    center: new google.maps.LatLng(52.25, 20.9)", html);
                Assert.Contains("mapTypeId: google.maps.MapTypeId.ROADMAP", html);
                Assert.Contains("zoomControl: false,", html);
                Assert.Contains("SetCenter(1);", html);
                Assert.Contains("controlTextSpeed.innerHTML = '<strong>Speed: 0</strong>';", html);
                // Under pl-PL, 52.25 would print as 52,25; its absence shows that coordinates are
                // written with the invariant culture.
                Assert.DoesNotContain("52,25", html);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
