/*
 * Tests the main form against the sample recording and generated long tracks, driving the player
 * stub by seeking and reading form fields by reflection. Each test seeks with the player paused,
 * which raises PositionChange. The form then takes the entry whose time range covers the position
 * plus Program.GPSAddSeconds, and fills the labels, the static map request and the OnCurrentChange
 * subscribers from it. Program's statics are shared by all tests, so the constructor sets known
 * values before each test and Dispose puts back those that single tests change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static BlackBoxPlayer.Tests.Helpers;

namespace BlackBoxPlayer.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these values hold at the start of every
        /// test here.
        /// </summary>
        public Form1Tests()
        {
            Program.Payed = true;
            Program.GPSAddSeconds = 0;
            Program.SpeedUnit = "km/h";
            Program.GoogleMapsKey = "";
        }

        /// <summary>
        /// Restores the two statics that single tests set, so a failing test does not carry them
        /// into the next one.
        /// </summary>
        public void Dispose()
        {
            Program.Payed = true;
            Program.GPSAddSeconds = 0;
        }

        static ContextMenuStrip MapMenu(Form1 f)
        {
            return Get<ContextMenuStrip>(f, "contextMenuStrip1");
        }

        static string Label(Form1 f, string name)
        {
            return Get<Label>(f, name).Text;
        }

        static string MapRequest(Form1 f)
        {
            // Unescaped so the asserts can write '|' and ',' plainly; no image yet gives an empty
            // string.
            return Uri.UnescapeDataString(Get<PictureBox>(f, "pictureBox1").ImageLocation ?? "");
        }

        [Fact]
        public void OpenVideo_LoadsTrackFillsMapMenuAndPlays()
        {
            using (var f = new Form1(Sample))
            {
                var player = Get<AxWMPLib.AxWindowsMediaPlayer>(f, "axWindowsMediaPlayer1");
                Assert.Equal(Sample, player.URL);
                Assert.Equal(WMPLib.WMPPlayState.wmppsPlaying, player.playState);
                // Two fixed items come first, then one item per accident entry, labelled with its
                // clock time (Ids 3 and 9 in the sample).
                Assert.Equal(new[] { "Show route", "Change video size", "12:00:10", "12:00:40" },
                    MapMenu(f).Items.Cast<ToolStripItem>().Select(i => i.Text));
                // timer1 ticks every 500 ms to follow the running player; timer2 drives the
                // address refresh.
                Assert.Equal(500, Get<Timer>(f, "timer1").Interval);
                Assert.True(Get<Timer>(f, "timer2").Enabled);
            }
        }

        [Theory]
        [InlineData("2,5", "abc", "&key=abc")]
        [InlineData("2.5", "", "")]
        public void OpenVideo_ReadsSettings(string gpsAddSeconds, string key, string expectedKey)
        {
            // Both "2,5" and "2.5" must read as 2.5 whatever the separator. A non-empty key is
            // stored with a "&key=" prefix, ready to append to the map request, while an empty key
            // stays empty.
            Settings("GPSAddSeconds", gpsAddSeconds, "GoogleMapsKey", key, "SpeedUnit", "mph");
            try
            {
                using (var f = Open())
                {
                    Assert.Equal(2.5, Program.GPSAddSeconds);
                    Assert.Equal(expectedKey, Program.GoogleMapsKey);
                    Assert.Equal("mph", Program.SpeedUnit);
                }
            }
            finally
            {
                // A null value removes each key, so later tests read the shipped settings again.
                Settings("GPSAddSeconds", null, "GoogleMapsKey", null, "SpeedUnit", null);
                Program.SpeedUnit = "km/h";
            }
        }

        [Fact]
        public void Playback_FillsLabelsAndNotifies()
        {
            using (var f = new Form1(Sample))
            {
                // timer1 follows the running player.
                Pump(() => Label(f, "labelTime") != "", 3000);
                Assert.Equal("12:00:00", Label(f, "labelTime"));

                SRT current = null;
                f.OnCurrentChange += c => current = c;
                // Paused so the position stays put; the seek to 12 s then falls in entry 3, which
                // begins at 10 s (12:00:10).
                Player(f).pause();
                Seek(f, 12);

                Assert.Equal("12:00:10", Label(f, "labelTime"));
                Assert.Equal("45.00 km/h", Label(f, "labelSpeed"));
                Assert.Equal("Accident", Label(f, "labelType"));
                Assert.Equal("52.2301", Label(f, "labelX"));
                Assert.Equal("21.0138", Label(f, "labelY"));
                Assert.Equal(3, current.Id);
            }
        }

        /// <summary>
        /// Cases give the position, the GPS offset and the expected entry. For example, 8 s plus 3
        /// s looks up 11 s, inside entry 3 that starts at 10 s, while no entry covers 100 s.
        /// </summary>
        [Theory]
        [InlineData(10, 0, 3L)]   // a boundary belongs to the later entry
        [InlineData(8, 3, 3L)]    // the GPS offset moves the lookup
        [InlineData(100, 0, null)]
        public void Labels_FollowEntryRangeAndOffset(double position, double gpsAddSeconds, long? expectedId)
        {
            using (var f = Open())
            {
                // Starts non-null, so a null result proves the handler was called with null rather
                // than never called.
                SRT current = new SRT();
                f.OnCurrentChange += c => current = c;
                // The first seek at 5 s sets a current entry; the offset is set between the seeks,
                // so only the second seek uses it.
                Seek(f, 5);
                Program.GPSAddSeconds = gpsAddSeconds;
                Seek(f, position);

                Assert.Equal(expectedId, current == null ? (long?)null : current.Id);
                if (expectedId == null)
                {
                    // With no entry, every label and the map request are emptied.
                    Assert.All(new[] { "labelTime", "labelSpeed", "labelType", "labelX", "labelY", "labelAddress" }, l => Assert.Equal("", Label(f, l)));
                    Assert.Equal("", MapRequest(f));
                }
            }
        }

        [Fact]
        public void AddressTimer_ShowsTheGeocodersAddress()
        {
            using (var f = Open())
            {
                Seek(f, 12);
                // timer2_Tick is private and is invoked directly; the geocoder stub writes the
                // position itself as the address.
                Call(f, "timer2_Tick", null, EventArgs.Empty);
                Assert.Equal("52.2301, 21.0138", Label(f, "labelAddress"));
            }
        }

        [Fact]
        public void Seek_BuildsStaticMapRequest()
        {
            using (var f = Open())
            {
                // Set after the form is open, so the key is read when the request is built, and it
                // must end the request.
                Program.GoogleMapsKey = "&key=k";
                Seek(f, 12);

                var request = MapRequest(f);
                Assert.StartsWith("https://maps.googleapis.com/maps/api/staticmap?", request);
                foreach (var part in new[] { "center=52.2301,21.0138", "zoom=15", "size=350x250", "maptype=Roadmap", "sensor=false",
                    "markers=color:green|52.2301,21.0138", "&markers=color:red|size:mid|label:1|52.2301,21.0138", "&markers=color:red|size:mid|label:2|52.2313,21.0186" })
                    Assert.Contains(part, request);
                Assert.Equal(10, PathPoints(request).Length);
                Assert.EndsWith("&key=k", request);
            }
        }

        /// <summary>
        /// Cases give the route setting, the seek Id, the path length, and the first and last Ids.
        /// A LongTrack entry Id spans seconds Id-1 to Id, so seeking Id-0.5 lands mid-entry; for
        /// example, 49.5 s is entry 50. Route 0 sends no path.
        /// </summary>
        [Theory]
        [InlineData(0, 50, 0, null, null)]
        [InlineData(1, 50, 29, 41, 69)]   // 10 entries back, up to stop + 10 forward
        [InlineData(5, 60, 23, 14, 98)]   // 90 entries thinned to every 4th, plus the current one
        public void StaticMap_RouteWindowAndThinning(int route, int id, int points, int? firstId, int? lastId)
        {
            using (var f = Open(LongTrack()))
            {
                Get<TrackBar>(f, "trackBar2").Value = route;
                Seek(f, id - 0.5);

                var path = PathPoints(MapRequest(f));
                Assert.Equal(points, path.Length);
                if (points > 0)
                {
                    Assert.Equal(LongTrackPoint(firstId.Value), path.First());
                    Assert.Equal(LongTrackPoint(lastId.Value), path.Last());
                    // The current entry's point must be in the path, whatever the thinning.
                    Assert.Contains(LongTrackPoint(id), path);
                }
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AddressTimer_RefreshesMapOnlyWhenNotPayed(bool payed)
        {
            Program.Payed = payed;
            using (var f = Open())
            {
                Seek(f, 12);
                // Cleared after the seek so only the tick can fill it again, which it does only
                // when not payed.
                Get<PictureBox>(f, "pictureBox1").ImageLocation = "";
                Call(f, "timer2_Tick", null, EventArgs.Empty);
                Assert.Equal(!payed, MapRequest(f).Contains("center=52.2301,21.0138"));
            }
        }

        [Fact]
        public void MapTypeAndZoom_FeedStaticMap()
        {
            using (var f = Open())
            {
                // Index 1 is Satellite and trackBar1 gives the zoom; both take effect at the next
                // seek.
                Get<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                Get<TrackBar>(f, "trackBar1").Value = 10;
                Seek(f, 12);

                Assert.Contains("maptype=Satellite", MapRequest(f));
                Assert.Contains("zoom=10", MapRequest(f));
            }
        }

        [Fact]
        public void GoButton_WithoutMapPageKeepsPosition()
        {
            using (var f = Open())
            {
                Seek(f, 12);
                // With no map page loaded, the click must leave the player at 12 s (checked to 2
                // decimals).
                Call(Get<Button>(f, "button1"), "OnClick", EventArgs.Empty);
                Assert.Equal(12, Player(f).currentPosition, 2);
            }
        }

        [Fact]
        public void AccidentMenu_JumpsThirtySecondsBefore()
        {
            using (var f = Open())
            {
                var items = MapMenu(f).Items;
                // Accident Id 9 at 12:00:40 is 40 s in, and 30 s earlier is 10 s. Id 3 at 10 s
                // would give -20 s, so the position ends at 0.
                Assert.Equal(9, ((SRT)items[3].Tag).Id);
                items[3].PerformClick();
                Assert.Equal(10, Player(f).currentPosition, 2);

                Assert.Equal(3, ((SRT)items[2].Tag).Id);
                items[2].PerformClick();
                Assert.Equal(0, Player(f).currentPosition, 2);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ChangeSize_DoublesMapThenUndoes(bool payed)
        {
            Program.Payed = payed;
            using (var f = Open())
            {
                // Payed shows the map in the WebBrowser field (named as it stands); not payed
                // shows it in pictureBox1.
                Control map = payed ? (Control)Get<WebBrowser>(f, "webBrowswer") : Get<PictureBox>(f, "pictureBox1");
                var combo = Get<ComboBox>(f, "comboBox1");
                var player = Get<AxWMPLib.AxWindowsMediaPlayer>(f, "axWindowsMediaPlayer1");
                int width = map.Width, height = map.Height, comboY = combo.Top, playerWidth = player.Width;

                // Change video size doubles the map, moves the combo down by the old height and
                // narrows the player by the old width.
                MapMenu(f).Items[1].PerformClick();
                Assert.Equal(new System.Drawing.Size(width * 2, height * 2), map.Size);
                Assert.Equal(comboY + height, combo.Top);
                Assert.Equal(playerWidth - width, player.Width);

                // The double-click handler undoes the change, also when the map is the web
                // browser.
                Call(f, "pictureBox1_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(new System.Drawing.Size(width, height), map.Size);
                Assert.Equal(comboY, combo.Top);
                Assert.Equal(playerWidth, player.Width);
            }
        }

        [Fact]
        public void ShowRoute_OpensRouteWindowFollowingThePlayer()
        {
            using (var f = Open())
            {
                MapMenu(f).Items[0].PerformClick();
                // With Payed true the route window is TotalJS; the menu creates it, so it is found
                // among the open forms.
                var route = Application.OpenForms.OfType<TotalJS>().Single();
                Pump(() => route.Visible);
                // The route window must be among the targets of the form's currentChange delegate.
                Assert.Contains(Get<Form1.CurrentChange>(f, "currentChange").GetInvocationList(), d => d.Target == route);

                // A point picked on the route window seeks the main player.
                Get<TotalJS.PositionSelected>(route, "OnPositionSelected")(25);
                Assert.Equal(25, Player(f).currentPosition, 2);

                var menu = Get<ContextMenuStrip>(route, "contextMenuStrip1").Items;
                // Both items are clicked only to see that they run without throwing.
                menu[0].PerformClick();
                menu[1].PerformClick();
                route.Size = new System.Drawing.Size(500, 400);
                route.Close();
                // Closing the window removes its handler; as it was the only one, the delegate
                // becomes null.
                Assert.Null(Get<Form1.CurrentChange>(f, "currentChange"));
            }
        }

        [Fact]
        public void ShowRoute_NotPayed_ShowsWholeTripOnStaticMap()
        {
            // When not payed, the route is drawn on a static map in Total instead.
            Program.Payed = false;
            using (var f = Open(LongTrack()))
            {
                MapMenu(f).Items[0].PerformClick();
                var total = Application.OpenForms.OfType<Total>().Single();
                var box = Get<PictureBox>(total, "pictureBox1");
                // Waits until the window has set its map request.
                Pump(() => !string.IsNullOrEmpty(box.ImageLocation));
                var request = Uri.UnescapeDataString(box.ImageLocation);
                total.Close();

                Assert.Contains("maptype=Roadmap", request);
                Assert.Contains("markers=color:green|label:1|" + LongTrackPoint(1), request);
                Assert.Contains("&markers=color:red|size:mid|label:1|" + LongTrackPoint(30), request);
                Assert.Contains("&markers=color:red|size:mid|label:2|" + LongTrackPoint(70), request);
                Assert.Contains("&markers=color:green|label:F|" + LongTrackPoint(100), request);
                // 100 points thinned to every 5th, and the start.
                var path = PathPoints(request);
                Assert.Equal(21, path.Length);
                Assert.Equal(LongTrackPoint(1), path.First());
                Assert.Equal(LongTrackPoint(100), path.Last());
            }
        }
    }
}
