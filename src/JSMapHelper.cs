/*
 * Drives a Google Maps page hosted in a WinForms HtmlDocument. GetHtmlBase builds the whole page
 * as a string: the track polyline, start, stop and accident markers, plus optional buttons and a
 * speed box. The other methods call the script functions that page defines, through InvokeScript.
 * Coordinates go to the page as culture-formatted decimals with commas turned into dots, and come
 * back through GetCurrPoint, where dots become the current culture's separator before parsing. The
 * page keeps its own state (auto-centre flag, current marker, last clicked point), so calls that
 * touch the map work only after the page has loaded and its initialize handler has run.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BlackBoxPlayer.Properties;

namespace BlackBoxPlayer
{
    public class JSMapHelper
    {
        /// <summary>
        /// Convert.ToInt32 turns the flag into 1 or 0. The page's SetCenter treats 0 as off and any
        /// other value as on, and recolours the auto-centre button when that button exists.
        /// </summary>
        public static void SetCenterOnCurrent(HtmlDocument doc, bool center)
        {
            doc.InvokeScript("SetCenter", new object[] { System.Convert.ToInt32(center) });
        }

        /// <summary>
        /// The "0" format rounds the speed to a whole number, so 57.6 is shown as 58 followed by a
        /// space and Program.SpeedUnit. The page ignores the call when the speed box was not built.
        /// </summary>
        public static void SetSpeed(HtmlDocument doc, decimal speed)
        {
            doc.InvokeScript("SetSpeed",
                             new object[] { speed.ToString("0") + " " + Program.SpeedUnit });
        }

        /// <summary>
        /// Pans to the point only while the page's auto-centre flag is on, because CenterOnCurrent
        /// checks that flag. Otherwise the call has no visible effect.
        /// </summary>
        public static void SetPos(SRT center, HtmlDocument doc)
        {
            // ToString uses the current culture, so a value written as 52,123 in a comma culture
            // becomes the JavaScript number 52.123.
            doc.InvokeScript("CenterOnCurrent",
                             new[] { center.Lat.ToString().Replace(",", "."), center.Lon.ToString().Replace(",", ".") });
        }

        /// <summary>
        /// Reads and clears the position the user last clicked on a marker or on the track. Only
        /// Lat and Lon are filled in. Returns null when nothing was clicked since the previous read
        /// or when the result cannot be parsed.
        /// </summary>
        public static SRT GetCurrPoint(HtmlDocument doc)
        {
            var current = new SRT();
            try
            {
                var jsReturnValue = doc.InvokeScript("GetCurPoint");
                // The script returns a LatLng object, so its JavaScript toString is called through
                // reflection, giving text such as "(52.1, 21.05)". If the script returned nothing,
                // GetType throws and the catch returns null.
                var value = jsReturnValue.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, jsReturnValue, null).ToString();
                // Strips the surrounding parentheses, leaving "52.1, 21.05".
                value = value.Substring(1, value.Length - 2);
                // Latitude is the first comma-separated part. Its dot is swapped for the current
                // culture's decimal separator, so decimal.Parse, which uses that culture, reads
                // 52.1 correctly even in a comma culture. Longitude is taken the same way from the
                // second part.
                current.Lat = decimal.Parse(value.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)[0].Trim().Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                current.Lon = decimal.Parse(value.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)[1].Trim().Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch
            {
                // Any failure, such as a missing script function or a malformed string, is
                // reported as null rather than thrown.
                return null;
            }

            return current;
        }

        /// <summary>
        /// Shows the single current-position marker at the point, pans there if auto-centre is on,
        /// and shows the point's speed. A null point removes the marker and resets the speed box to
        /// 0.
        /// </summary>
        public static void SetCurrent(SRT current, HtmlDocument doc)
        {
            if (current == null)
            {
                doc.InvokeScript("ClearCurrent");
                SetSpeed(doc, 0);
                return;
            }

            // The same two dot-formatted strings feed both script calls below.
            var pars = new[] { current.Lat.ToString().Replace(",", "."), current.Lon.ToString().Replace(",", ".") };

            // The page's ShowCurrent creates the marker on first use and only repositions it
            // afterwards, so repeated calls never add further markers.
            doc.InvokeScript("ShowCurrent", pars);

            doc.InvokeScript("CenterOnCurrent", pars);
            SetSpeed(doc, current.Speed);
        }

        /// <summary>
        /// Fits the view to the track's bounding box, which GetHtmlBase wrote into the page, and
        /// switches auto-centre off.
        /// </summary>
        public static void ShowAllTrack(HtmlDocument doc)
        {
            doc.InvokeScript("showAll");
        }

        /// <summary>
        /// Passes the integer zoom level straight to the page's map.setZoom.
        /// </summary>
        public static void SetZoom(HtmlDocument doc, int zoom)
        {
            doc.InvokeScript("SetZoom", new object[] { zoom });
        }

        /// <summary>
        /// Shorthand that shows the map controls, the scale, the Show All and auto-centre buttons
        /// and, through the next overload, the speed box.
        /// </summary>
        public static string GetHtmlBase(SRT[] lista, string mapType)
        {
            return GetHtmlBase(lista, mapType, true, true, true);
        }

        public static string GetHtmlBase(SRT[] lista, string mapType, bool showControls, bool showScale, bool ShowMyButtons)
        {
            // The view is centred on the first point at the default zoom, so lista must hold at
            // least one point. The speed box is shown.
            return GetHtmlBase(lista, mapType, showControls, showScale, ShowMyButtons, false, null, true, lista[0]);
        }

        /// <summary>
        /// Builds the complete page. lista must hold at least one point, because the start and stop
        /// markers read its first and last entries; with one point, both markers sit on it.
        /// centerPoint and zoom (8 when null) set the initial view. That view is replaced by
        /// showAll or auto-centre only when ShowMyButtons is true, since center is read only there.
        /// </summary>
        public static string GetHtmlBase(SRT[] lista, string mapType, bool showControls, bool showScale, bool ShowMyButtons, bool center, int? zoom, bool ShowSpeed, SRT centerPoint)
        {
            // Points whose RideType equals the accident label from Resources each get a red
            // marker. Distinct drops repeated entries before they are numbered.
            var crash = lista.Where(t => t.RideType == Resources.SRT_Accident).Distinct().ToArray();

            // The page opens with the map options. The centre coordinates get the same
            // comma-to-dot conversion, because JavaScript numbers need a dot.
            string html =
    @"
<!DOCTYPE html>
<html>
  <head>
    <title>Simple Map</title>
    <meta name='viewport' content='initial-scale=1.0, user-scalable=no'>
    <meta charset='utf-8'>
    <style>
      html, body, #map-canvas {
        margin: 0;
        padding: 0;
        height: 100%;
      }
    </style>
    <script src='https://maps.googleapis.com/maps/api/js?v=3.exp&sensor=true'></script>
    <script>
var map;
var points = [];
var markers = [];
var currentMarker;
function initialize() {
  var mapOptions = {" + $@"    zoom: {zoom ?? 8},    center: new google.maps.LatLng({centerPoint.Lat.ToString().Replace(",", ".")}, {centerPoint.Lon.ToString().Replace(",", ".")}),
";
            // Each optional line ends in a comma because mapTypeId is always appended after it,
            // which keeps the object literal valid.
            if (showScale) html += "scaleControl: true,   \n";
            // Hides the pan, zoom, map type, street view and overview controls.
            if (!showControls) html +=
@"
panControl: false,
zoomControl: false,
mapTypeControl: false,
streetViewControl: false,
overviewMapControl: false,
";
            // The map type name is upper-cased to match a MapTypeId member, so "roadmap" becomes
            // ROADMAP. The start and stop markers go into markers, and their click handlers record
            // the clicked position for GetCurPoint.
            html += @"
    mapTypeId: google.maps.MapTypeId." + mapType.ToUpper() + @"
  };
  map = new google.maps.Map(document.getElementById('map-canvas'),
      mapOptions);

      var marker = new google.maps.Marker({
      position: new google.maps.LatLng(" + lista[0].Lat.ToString().Replace(",", ".") + ", " + lista[0].Lon.ToString().Replace(",", ".") + @"),
      map: map,
      title: '" + Resources.Label_StartLong + @"',
      icon: 'http://maps.google.com/mapfiles/ms/icons/blue.png',
      color: 'green'
  });
      markers.push(marker);
      google.maps.event.addListener(marker, 'click',  function(event) { SetCurPoint(event.latLng);});

      var marker2 = new google.maps.Marker({
      position: new google.maps.LatLng(" + lista[lista.Length - 1].Lat.ToString().Replace(",", ".") + ", " + lista[lista.Length - 1].Lon.ToString().Replace(",", ".") + @"),
      map: map,
      title: '" + Resources.Label_StopLong + @"',
      icon: 'http://maps.google.com/mapfiles/ms/icons/flag.png',
      color: 'green'
  });
    markers.push(marker2);
    google.maps.event.addListener(marker2, 'click',  function(event) { SetCurPoint(event.latLng);});
";

            if (crash != null)
            {
                int i = 1;
                // Each accident gets its own variable and a title numbered from 1. For example,
                // the second one becomes crash2, titled with the accident label followed by 2.
                foreach (var c in crash)
                {
                    html += @"
      var crash" + i.ToString() +
          @" = new google.maps.Marker({
      position: new google.maps.LatLng(" +
          c.Lat.ToString().Replace(",", ".") + ", " + c.Lon.ToString().Replace(",", ".") + @"),
      map: map,
      title: '" + Resources.SRT_Accident + " " + i.ToString() + @"',
      icon: 'http://maps.google.com/mapfiles/ms/icons/red.png'
  });
    markers.push(crash" + i.ToString() + @");
    google.maps.event.addListener(crash" + i.ToString() +
          @", 'click',  function(event) { SetCurPoint(event.latLng);});
";
                    i++;
                }
            }

            html += @"
    var points = [];
";

            // Builds the polyline path in list order.
            foreach (var s in lista)
            {
                // Points with a longitude of exactly 0 are left out of the path.
                if (s.Lon == 0) continue;
                html += "var p = new google.maps.LatLng(" + s.Lat.ToString().Replace(",", ".") + ", " + s.Lon.ToString().Replace(",", ".") + ")\n";
                html += "points.push(p);\n";
            }

            // The polyline is drawn in half-transparent blue, and clicks on it record the clicked
            // position just as marker clicks do.
            html += @"
//    points.push(new google.maps.LatLng(" + lista[0].Lat.ToString().Replace(",", ".") + ", " + lista[0].Lon.ToString().Replace(",", ".") + @"));
//    points.push(new google.maps.LatLng(" + lista[lista.Length - 1].Lat.ToString().Replace(",", ".") + ", " + lista[lista.Length - 1].Lon.ToString().Replace(",", ".") + @"));
  
	var poly = new google.maps.Polyline({
	  path: points,
	  strokeColor: '#0000FF',
	  strokeOpacity: .5,
	  strokeWeight: 5
	});
	
	poly.setMap(map);

    google.maps.event.addListener(poly, 'click',  function(event) { SetCurPoint(event.latLng);});
";


            // The smallest and largest latitude and longitude across all points form the corners
            // of the box that the page's showAll fits.
            var min = new SRT();
            var max = new SRT();

            min.Lat = lista.Select(s => s.Lat).Min();
            min.Lon = lista.Select(s => s.Lon).Min();

            max.Lat = lista.Select(s => s.Lat).Max();
            max.Lon = lista.Select(s => s.Lon).Max();

            // Adds the Show All button and the auto-centre toggle at the top centre. The toggle
            // flips centerOnPos and turns SpringGreen while on. The closing statement either turns
            // auto-centre on or fits the whole track.
            if (ShowMyButtons)
            { 
                html += @"
controlDivShowAll = document.createElement('div');
controlDivCenter = document.createElement('div');

controlDivShowAll.style.padding = '5px';

// Set CSS for the control border.
var controlUIShowAll = document.createElement('div');
controlUIShowAll.style.backgroundColor = 'white';
controlUIShowAll.style.borderStyle = 'solid';
controlUIShowAll.style.borderWidth = '2px';
controlUIShowAll.style.cursor = 'pointer';
controlUIShowAll.style.textAlign = 'center';
controlUIShowAll.title = '" + Resources.ShowAllDesc + @"';
controlDivShowAll.appendChild(controlUIShowAll);

// Set CSS for the control interior.
var controlTextShowAll = document.createElement('div');
controlTextShowAll.style.fontFamily = 'Arial,sans-serif';
controlTextShowAll.style.fontSize = '12px';
controlTextShowAll.style.paddingLeft = '4px';
controlTextShowAll.style.paddingRight = '4px';
controlTextShowAll.innerHTML = '<strong>" + Resources.ShowAll + @"</strong>';
controlUIShowAll.appendChild(controlTextShowAll);

//pozycja
controlDivShowAll.index = 1;
map.controls[google.maps.ControlPosition.TOP_CENTER].push(controlDivShowAll);

//event
google.maps.event.addDomListener(controlUIShowAll, 'click', function() {
  showAll();
});


controlDivCenter.style.padding = '5px';

// Set CSS for the control border.
controlUICenter = document.createElement('div');
controlUICenter.style.backgroundColor = 'white';
controlUICenter.style.borderStyle = 'solid';
controlUICenter.style.borderWidth = '2px';
controlUICenter.style.cursor = 'pointer';
controlUICenter.style.textAlign = 'center';
controlUICenter.title = '" + Resources.AutoCenterDesc + @"';
controlDivCenter.appendChild(controlUICenter);

// Set CSS for the control interior.
var controlTextCenter = document.createElement('div');
controlTextCenter.style.fontFamily = 'Arial,sans-serif';
controlTextCenter.style.fontSize = '12px';
controlTextCenter.style.paddingLeft = '4px';
controlTextCenter.style.paddingRight = '4px';
controlTextCenter.innerHTML = '<strong>" + Resources.AutoCenter + @"</strong>';
controlUICenter.appendChild(controlTextCenter);

//pozycja
controlDivCenter.index = 2;
map.controls[google.maps.ControlPosition.TOP_CENTER].push(controlDivCenter);


//event
google.maps.event.addDomListener(controlUICenter, 'click', function() {
  centerOnPos = !centerOnPos;
    if (centerOnPos)
        controlUICenter.style.backgroundColor = 'SpringGreen';
    else
        controlUICenter.style.backgroundColor = 'white';
});

" + (center ? "SetCenter(1);" : "showAll();") + @"
";
            }

            // Adds the speed box at the top left, starting at 0. Without it, controlTextSpeed
            // stays undefined and the page's SetSpeed does nothing.
            if (ShowSpeed)
            {
                html += @"

var controlDivSpeed = document.createElement('div');
controlDivSpeed.style.padding = '5px';

// Set CSS for the control border.
var controlUISpeed = document.createElement('div');
controlUISpeed.style.backgroundColor = 'white';
controlUISpeed.style.borderStyle = 'solid';
controlUISpeed.style.borderWidth = '2px';
controlUISpeed.style.cursor = 'pointer';
controlUISpeed.style.textAlign = 'center';
controlUISpeed.title = '';
controlDivSpeed.appendChild(controlUISpeed);

// Set CSS for the control interior.
controlTextSpeed = document.createElement('div');
controlTextSpeed.style.fontFamily = 'Arial,sans-serif';
controlTextSpeed.style.fontSize = '12px';
controlTextSpeed.style.paddingLeft = '4px';
controlTextSpeed.style.paddingRight = '4px';
controlTextSpeed.innerHTML = '<strong>" + Resources.Speed + @": 0</strong>';
controlUISpeed.appendChild(controlTextSpeed);

//pozycja
controlDivSpeed.index = 3;
map.controls[google.maps.ControlPosition.TOP_LEFT].push(controlDivSpeed);

";
            }

            // The remaining functions are the ones invoked from C#. GetCurPoint hands back
            // curPoint and clears it, so each click is reported once. The load listener at the end
            // runs initialize, so the map exists only after the page finishes loading.
            html += @"

    /*
    for (var m in markers) {
        alert(markers);
        alert(m.latLng);
        google.maps.event.addListener(m, 'click',  function(event) {
            SetCurPoint(event.latLng);
          });
        alert(m.latLng);
    }
    */
}

function showAll()
{
     map.fitBounds(new google.maps.LatLngBounds(new google.maps.LatLng(" + min.Lat.ToString().Replace(",", ".") + ", " + min.Lon.ToString().Replace(",", ".") + "), new google.maps.LatLng(" + max.Lat.ToString().Replace(",", ".") + ", " + max.Lon.ToString().Replace(",", ".") + @")));
     SetCenter(0);
}

function ClearCurrent()
{
        if (currentMarker != null)
        {
            currentMarker.setMap(null);
            currentMarker = null;
        }
}

function SetSpeed(speed)
{
    if (controlTextSpeed != null)
        controlTextSpeed.innerHTML = '<strong>" + Resources.Speed + @": '+speed+'</strong>';
}

function CenterOnCurrent(lat, lng)
{   
    if (centerOnPos)
        map.setCenter(new google.maps.LatLng(lat,lng));
}
var controlDivShowAll;
var controlDivCenter; 
var controlUICenter;
var centerOnPos = false;
var controlTextSpeed;

function ShowCurrent(lat, lng)
{
        if (currentMarker != null)
        {
              currentMarker.setPosition(new google.maps.LatLng(lat,lng));
        }
        if (currentMarker == null)
        {
              currentMarker = new google.maps.Marker({
              position: new google.maps.LatLng(lat,lng),
              map: map,
              title: '" + Resources.Current + @"',
              icon: 'http://maps.google.com/mapfiles/ms/icons/green-dot.png',
              optimized: true
            });
        }
}

function SetZoom(zoom)
{
    map.setZoom(zoom);
}

function SetCenter(center)
{
    if (center == 0)
        centerOnPos = false;
    else
        centerOnPos = true;
    
    if (controlUICenter == null)
        return;
    if (centerOnPos)
        controlUICenter.style.backgroundColor = 'SpringGreen';
    else
        controlUICenter.style.backgroundColor = 'white';
}

function SetCurPoint(latlng)
{
    curPoint = latlng;
}

var curPoint;
function GetCurPoint()
{
    var temp = curPoint;
    curPoint = null;
    return temp;
}

google.maps.event.addDomListener(window, 'load', initialize);

    </script>
  </head>
  <body>
    <div id='map-canvas'></div>
  </body>
</html>
";
            return html;
        }
    }
}
