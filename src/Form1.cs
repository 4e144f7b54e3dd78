/*
 * Plays a dashcam video next to the GPS entries of its matching .srt file and keeps labels, a map
 * and an address in step with playback. OpenVideo loads the entries into text and then starts two
 * timers: timer1 every 500 ms and timer2 every 5 s. RefreshLabels turns the player position into
 * the current entry srt. RefreshMap and RefreshAdress then read srt, and RefreshMenu builds crash
 * for the accident markers and menu items. When Program.Payed is set, an embedded WebBrowser map
 * replaces the static map picture, and a point picked on it seeks the player through GoToSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxWMPLib;
using Google.Api.Maps.Service.StaticMaps;
using System.IO;
using System.Drawing;
using System.Net;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using GeoCoding;

namespace BlackBoxPlayer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Entries from the .srt file that sits next to the video. OpenVideo replaces the list, and
        /// it becomes an empty list when no .srt file exists.
        /// </summary>
        List<SRT> text;

        /// <summary>
        /// Interactive map host. CreateVSMap puts it in the panel only when Program.Payed is set,
        /// but other handlers still read its Document.
        /// </summary>
        WebBrowser webBrowswer = new WebBrowser(); 

        public delegate void CurrentChange(SRT current);

        /// <summary>
        /// Backing field for OnCurrentChange. RefreshLabels invokes it with the current entry, or
        /// with null when no entry covers the playback position.
        /// </summary>
        private CurrentChange currentChange;

        /// <summary>
        /// Entry that covers the current playback time. RefreshLabels sets it; the map, address,
        /// enlarge and picker code read it.
        /// </summary>
        private SRT srt;

        /// <summary>
        /// Accident entries built by RefreshMenu. RefreshMap numbers their red markers in the same
        /// order as the menu items.
        /// </summary>
        private SRT[] crash;

        /// <summary>
        /// True while the map is shown at double size. MapEnlarge flips it on each call.
        /// </summary>
        private bool large = false;

        private BackgroundWorker bgw;

        /// <summary>
        /// Subscribers get the current entry on every label refresh, which means each 500 ms tick
        /// and each player position change.
        /// </summary>
        public event CurrentChange OnCurrentChange
        {
            add { currentChange += value; }
            remove { currentChange -= value; }
        }

        public Form1()
        {
            InitializeComponent();
            // Mono makes the BindingContext only on demand; the bound combo needs it for its items.
            this.BindingContext = new BindingContext();
            // Setting SelectedIndex here raises SelectedIndexChanged while text is still null, so
            // that handler does nothing yet.
            CreateComboItems();
            if (Program.Payed)
                CreateVSMap();
        }

        /// <summary>
        /// Hides the static map picture, the path-length slider and its label. The WebBrowser takes
        /// their place using Form1's resources under the "webBrowswer" key.
        /// </summary>
        private void CreateVSMap()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            pictureBox1.Visible = false;
            trackBar2.Visible = false;
            label4.Visible = false;

            panel1.Controls.Add(webBrowswer);
            resources.ApplyResources(this.webBrowswer, "webBrowswer");
            this.webBrowswer.Name = "webBrowswer";
            this.webBrowswer.TabStop = false;
            // Location and Size are copied after ApplyResources, so the picture box geometry
            // overrides any values from the resources.
            this.webBrowswer.Location = pictureBox1.Location;
            this.webBrowswer.Size = pictureBox1.Size;
            this.webBrowswer.ScrollBarsEnabled = false;            
        }

        /// <summary>
        /// Each item gets the localized text and the en-US text of the same resource key. The combo
        /// shows Name and yields NativeName as SelectedValue, which is passed on as the map type.
        /// </summary>
        private void CreateComboItems()
        {
            comboboxItemBindingSource.Clear();
            ComboboxItem road = new ComboboxItem(Properties.Resources.Roadmap, Properties.Resources.ResourceManager.GetString("Roadmap", System.Globalization.CultureInfo.GetCultureInfo("en-US")));
            comboboxItemBindingSource.Add(road);
            ComboboxItem sat = new ComboboxItem(Properties.Resources.Satellite, Properties.Resources.ResourceManager.GetString("Satellite", System.Globalization.CultureInfo.GetCultureInfo("en-US")));
            comboboxItemBindingSource.Add(sat);
            ComboboxItem hb = new ComboboxItem(Properties.Resources.Hybrid, Properties.Resources.ResourceManager.GetString("Hybrid", System.Globalization.CultureInfo.GetCultureInfo("en-US")));
            comboboxItemBindingSource.Add(hb);
            ComboboxItem terr = new ComboboxItem(Properties.Resources.Terrain, Properties.Resources.ResourceManager.GetString("Terrain", System.Globalization.CultureInfo.GetCultureInfo("en-US")));
            comboboxItemBindingSource.Add(terr);
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the given file, for example one passed at start-up. A null or empty name leaves
        /// the form with nothing loaded.
        /// </summary>
        public Form1(string file) :
            this()
        {
            if (!string.IsNullOrEmpty(file))
                OpenVideo(file, true);

        }

        /// <summary>
        /// A seek or position change refreshes the labels and the static map at once, without
        /// waiting for the next timer tick.
        /// </summary>
        private void axWindowsMediaPlayer1_PositionChange(object sender, AxWMPLib._WMPOCXEvents_PositionChangeEvent e)
        {
            RefreshLabels();
            RefreshMap();
        }

        private void axWindowsMediaPlayer1_DurationUnitChange(object sender, _WMPOCXEvents_DurationUnitChangeEvent e)
        {
            
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            RefreshLabels();
        }
        
        /// <summary>
        /// Finds the entry for the current playback time, fills or clears the labels, notifies
        /// subscribers and, on the interactive map, moves its marker.
        /// </summary>
        private void RefreshLabels()
        {

            // Player seconds plus the GPS offset, taken as a time of day. Example: position 75 s
            // with offset 3600 gives 01:01:15. Only TimeOfDay is compared, so totals past 24 h
            // wrap around.
            DateTime correctTime = DateTime.Today.AddSeconds(axWindowsMediaPlayer1.Ctlcontrols.currentPosition).AddSeconds(Program.GPSAddSeconds);

            // Takes the first entry whose [StartTime, EndTime) window holds that time of day, or
            // null when none does.
            srt = text.Where(t => t.StartTime.TimeOfDay <= correctTime.TimeOfDay && t.EndTime.TimeOfDay > correctTime.TimeOfDay).FirstOrDefault();

            if (srt != null)
            {
                labelTime.Text = srt.Time;
                // The unit becomes part of the custom numeric format. Example: speed 42.5 with
                // "km/h" shows "42.50 km/h".
                labelSpeed.Text = srt.Speed.ToString("##0.00 "+Program.SpeedUnit);
                labelType.Text = srt.RideType;
                labelX.Text = srt.Lat.ToString();
                labelY.Text = srt.Lon.ToString();
                if (Program.Payed && webBrowswer.Document != null)
                    JSMapHelper.SetCurrent(srt, webBrowswer.Document);
            }
            else
            {
                labelTime.Text = "";
                labelSpeed.Text = "";
                labelType.Text = "";
                labelX.Text = "";
                labelY.Text = "";
                labelAddress.Text = "";
                pictureBox1.ImageLocation = "";
            }

            // Subscribers are called even with null, so they can clear their own display.
            if (currentChange != null)
                currentChange(srt);
            // With the interactive map, every refresh also seeks to a point picked on that map, if
            // there is one.
            if (Program.Payed)
                GoToSelected();
        }

        /// <summary>
        /// The static map is refreshed here only without the interactive map; the address is
        /// refreshed in both modes.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (!Program.Payed)
                RefreshMap();
            RefreshAdress();
        }

        /// <summary>
        /// Builds a Google Static Maps URL around the current entry and loads it into the picture
        /// box. Any failure is swallowed, so the picture keeps its previous image.
        /// </summary>
        private void RefreshMap()
        {
            if (srt != null)
            {

                try
                {
                    StaticMap map = new StaticMap();

                    // The comma becomes a dot so that comma-decimal cultures still yield
                    // "lat,lon". Example: "52,1" becomes "52.1".
                    map.Center = srt.Lat.ToString().Replace(",", ".") + "," + srt.Lon.ToString().Replace(",", ".");
                    map.Zoom = trackBar1.Value.ToString("0");
                    map.Size = pictureBox1.Width + "x" + pictureBox1.Height;
                    map.Markers = "color:green|" + map.Center;

                    if (crash != null)
                    {
                        int crashn = 1;
                        foreach (SRT c in crash)
                        {
                            // Each accident is appended as its own markers query parameter,
                            // labelled 1, 2, … in crash order, matching the context menu
                            // numbering.
                            map.Markers += "&markers=color:red|size:mid|label:" + crashn.ToString() + "|" + c.Lat.ToString().Replace(",", ".") + "," + c.Lon.ToString().Replace(",", ".");
                            crashn++;
                        }
                    }
                    
                    map.MapType = comboBox1.SelectedValue.ToString();
                    
                    
                    
                    map.Sensor = "false";
                    // trackBar2 runs from 0 to 36, and 0 draws no path. A value of 2 gives time
                    // 20, so the window holds the Ids from srt.Id-19 to srt.Id+19.
                    if (trackBar2.Value != 0)
                    {
                        int time = trackBar2.Value * 10;
                        var start = text.Where(t => t.Id > (srt.Id - time) && t.Id < (srt.Id + time)).OrderBy(t => t.Id).First();
                        var stop = text.Where(t => t.Id > (srt.Id - time) && t.Id < (srt.Id + time)).OrderBy(t => t.Id).Last();
                        var path = "";
                        int step = 1;

                        // The list runs from the window's lowest Id to its highest Id plus time
                        // more. Example: srt.Id 100 and time 20 give start 81, stop 119, and Ids
                        // 81 to 139 where present.
                        var center = text.Where(t => t.Id >= start.Id && t.Id <= (stop.Id + time)).OrderBy(t => t.Id).ToList();
                        // Above 15 points, the path is thinned to about 20 by keeping every
                        // step-th point. 59 points give step 2. The current entry is kept whatever
                        // its position.
                        if (center.Count() > 15)
                            step = Math.Max(1, center.Count() / 20);
                        int n = 1;
                        foreach (var t in center)
                        {
                            if (n % step == 0 || t.Id == srt.Id)
                            {
                                if (path != "")
                                    path += "|";
                                path += t.Lat.ToString().Replace(",", ".") + "," + t.Lon.ToString().Replace(",", ".");
                            }
                            n++;
                        }
                        map.Path = path;
                    }

                    // Configure sets GoogleMapsKey to "&key=…" or leaves it empty, so it is
                    // appended straight to the query string.
                    pictureBox1.ImageLocation = map.ToUri().AbsoluteUri + Program.GoogleMapsKey;
                }
                catch { }
            }
        }

        /// <summary>
        /// Reverse-geocodes the current entry and shows the first result. A lookup error or an
        /// empty result is swallowed, and the label keeps its previous text.
        /// </summary>
        private void RefreshAdress()
        {
            if (srt != null)
            {
                try
                {
                    IGeoCoder geoCoder = new GeoCoding.Google.GoogleGeoCoder();
                    var addresses = geoCoder.ReverseGeocode(Convert.ToDouble(srt.Lat), Convert.ToDouble(srt.Lon));
                    
                    labelAddress.Text = addresses.First().FormattedAddress;
                }
                catch { }
            }
        }

        /// <summary>
        /// Seeks to the point picked on the interactive map on demand.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GoToSelected();
            
        }

        /// <summary>
        /// Reads the point picked on the JS map and looks for the entry with the same coordinates.
        /// The match is loosened one decimal at a time, from 14 down to 1, and the lowest Id wins.
        /// If nothing matches, no seek happens.
        /// </summary>
        private void GoToSelected()
        {
            
            var picked = JSMapHelper.GetCurrPoint(webBrowswer.Document);

            if (picked != null)
            {
                SRT pos = null;

                int x = 14;
                while (pos == null && x > 0)
                {
                    // Example: picked 52.1231 and entry 52.1234 first match at 3 decimals, where
                    // both round to 52.123. Longitude must match at the same precision.
                    pos = text.Where(t => Math.Round(t.Lat, x) == Math.Round(picked.Lat, x) && Math.Round(t.Lon, x) == Math.Round(picked.Lon, x)).OrderBy(t => t.Id).FirstOrDefault();
                    x--;
                }

                if (pos != null)
                {
                    // Reverses the mapping in RefreshLabels: the entry's start time of day minus
                    // the GPS offset gives the player position, clamped at 0.
                    double toSeconds = pos.StartTime.TimeOfDay.TotalSeconds - Program.GPSAddSeconds;

                    if (toSeconds < 0)
                        toSeconds = 0;

                    setTimeOnPlayer(toSeconds);
                }
            }
        }

        /// <summary>
        /// When the player was paused, it is played and paused again, so it ends paused at the new
        /// position.
        /// </summary>
        private void setTimeOnPlayer(double time)
        {
            axWindowsMediaPlayer1.Ctlcontrols.currentPosition = time;

            if (axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsPaused)
            {
                axWindowsMediaPlayer1.Ctlcontrols.play();
                axWindowsMediaPlayer1.Ctlcontrols.pause();
            }
        }

        /// <summary>
        /// A cancelled dialog leaves FileName empty, and nothing is opened.
        /// </summary>
        private void SelectVideo()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Properties.Resources.Recordings + " |*.avi;*.3gp;*.mp4|"+Properties.Resources.AllFiles+"|*.*";
            ofd.ShowDialog();
            string f = ofd.FileName;
            if (f != "")
            {
                OpenVideo(f, true);
            }
        }

        public void OpenVideo(string file, bool start)
        {

            FileInfo mediaFile = new FileInfo(file);

            if (!mediaFile.Exists)
            {
                MessageBox.Show(Properties.Resources.NoFileAvi);
                return;
            }

            // The .srt path comes from swapping the extension text. Example: "ride.mp4" becomes
            // "ride.srt".
            FileInfo srtFile = new FileInfo(file.Replace(mediaFile.Extension, ".srt"));

            if (srtFile.Exists)
                text = SRT.LoadFromFile(srtFile.FullName);
            else
            {
                MessageBox.Show(Properties.Resources.NoFileSrt);
                text = new List<SRT>();
            }

            axWindowsMediaPlayer1.URL = file;
            // Settings are read before the timers start, so the offset, key and unit are in place
            // for the first refresh.
            Configure();
            RefreshMenu();
            timer1.Enabled = true;
            timer1.Interval = 500;
            timer1.Start();
            timer2.Enabled = true;
            timer2.Interval = 5000;
            timer2.Start();
            // The interactive map page is built only when entries exist, centred on the first
            // entry.
            if (Program.Payed)
                if(text.Count>0)
                    webBrowswer.DocumentText = JSMapHelper.GetHtmlBase(text.ToArray(), comboBox1.SelectedValue.ToString(), false, true, true, true, trackBar1.Value, false,text.Count>0?text[0]:null);
            
            if (start)
            {
                axWindowsMediaPlayer1.Ctlcontrols.play();
            }


        }

        
        /// <summary>
        /// Rebuilds the context menu, which is also the drop-down of the Map menu item. Item 0
        /// shows the route, item 1 toggles the size, and then comes one item per accident.
        /// </summary>
        private void RefreshMenu()
        {
            contextMenuStrip1.Items.Clear();
            if (text.Count > 0)
            {
                Brush brush = new SolidBrush(Color.Black);
                float fontSize = 24f;
                Font font = new Font("Wingdings", fontSize);

                // Each icon is a 32×32 bitmap with one glyph drawn on it. The font, brush and
                // graphics are disposed right after drawing.
                Bitmap b = new Bitmap(32, 32);
                Graphics g = Graphics.FromImage(b);
                g.DrawString("Q", font, brush, -4, 1);
                g.Dispose();
                font.Dispose();
                brush.Dispose();

                contextMenuStrip1.Items.Add(Properties.Resources.ShowRoute, b, showTrack);

                
               brush = new SolidBrush(Color.Black);
               fontSize = 20f;
               font = new Font("Wingdings", fontSize);

                b = new Bitmap(32, 32);
               g = Graphics.FromImage(b);
                g.DrawString("$", font, brush, -4, 1);
                g.Dispose();
                font.Dispose();
                brush.Dispose();
                contextMenuStrip1.Items.Add(Properties.Resources.ChangeSize, b, new EventHandler(MapEnlargeHandler));

                // Accidents are entries whose RideType equals the localized accident resource
                // string.
                crash = text.Where(t => t.RideType==Properties.Resources.SRT_Accident).Distinct().ToArray();
                //jeżeli jest najechanie po kliknięciu przenosi do kraksy
                if (crash != null)
                {
                    int crashn = 1;
                    foreach (SRT c in crash)
                    {
                        brush = new SolidBrush(Color.Black);
                        fontSize = 16f;
                        font = new Font("Arial", fontSize);

                        b = new Bitmap(32, 32);
                        g = Graphics.FromImage(b);
                        g.DrawString(crashn.ToString(), font, brush, 4, 4);
                        g.Dispose();
                        font.Dispose();
                        brush.Dispose();
                        contextMenuStrip1.Items.Add(c.Time, b, new EventHandler(goToCrash));
                        // Two fixed items come first, so the first accident sits at index 2. Its
                        // Tag carries the entry for goToCrash.
                        contextMenuStrip1.Items[crashn+1].Tag = c;
                        crashn++;
                    }
                }
            }
        }

        
        /// <summary>
        /// Each setting is read in its own try, so one bad value falls back to its default without
        /// touching the others. A missing key leaves the earlier Program value unchanged.
        /// </summary>
        private static void Configure()
        {
            //Klucz do google maps
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["GoogleMapsKey"] != null)
                {
                    Program.GoogleMapsKey = System.Configuration.ConfigurationManager.AppSettings["GoogleMapsKey"];
                    if (!string.IsNullOrEmpty(Program.GoogleMapsKey))
                    {
                        // The prefix lets RefreshMap append the key straight to the URL; an empty
                        // key stays empty.
                        Program.GoogleMapsKey = "&key=" + Program.GoogleMapsKey;
                    }
                }
            }
            catch { Program.GoogleMapsKey = ""; }
            
            //ofset GPS w sekundach
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["GPSAddSeconds"] != null)
                {
                    // Both ',' and '.' are turned into the current culture's separator, so "1.5"
                    // and "1,5" both parse as 1.5. An unparsable value resets the offset to 0.
                    Program.GPSAddSeconds = double.Parse(System.Configuration.ConfigurationManager.AppSettings["GPSAddSeconds"].Replace(",", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                }
            }
            catch { Program.GPSAddSeconds = 0d; }
            
            //jednostka prędkości
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["SpeedUnit"] != null)
                {
                    Program.SpeedUnit = System.Configuration.ConfigurationManager.AppSettings["SpeedUnit"];
                }
            }
            catch { Program.SpeedUnit = "km/h"; }
        }

        /// <summary>
        /// With Program.Payed, opens the interactive route window, whose selected positions seek
        /// this player. Otherwise it opens the static route window.
        /// </summary>
        private void showTrack(object sender, EventArgs ea)
        {
            if (Program.Payed)
            {
                var total = new TotalJS(text.ToArray(), comboBox1.SelectedValue.ToString(),this,this.srt);
                total.OnPositionSelected += new TotalJS.PositionSelected(tjs_OnPositionSelected);
                total.Show();
            }
            else
            {
                var total = new Total(text.ToArray(), comboBox1.SelectedValue.ToString());
                total.Show();
            }
        }

        private void tjs_OnPositionSelected(double time)
        {
            setTimeOnPlayer(time);
        }

        private void goToCrash(object sender, EventArgs ea)
        {
            var it = sender as ToolStripDropDownItem;
            if (it != null)
            {
                var crash = it.Tag as SRT;
                if (crash != null)
                {
                    // The jump lands 30 seconds before the accident entry, clamped at 0. As in
                    // GoToSelected, the GPS offset is taken off to give a player position.
                    double tosec=crash.StartTime.TimeOfDay.TotalSeconds-Program.GPSAddSeconds-30d;
                    if(tosec<0)
                        tosec=0;
                    axWindowsMediaPlayer1.Ctlcontrols.currentPosition = tosec;
                    // Same play-then-pause step as setTimeOnPlayer, so a paused player stays
                    // paused at the new position.
                    if (axWindowsMediaPlayer1.playState == WMPLib.WMPPlayState.wmppsPaused)
                    {
                        axWindowsMediaPlayer1.Ctlcontrols.play();
                        axWindowsMediaPlayer1.Ctlcontrols.pause();
                    }
                }
            }
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            MapEnlarge();
        }
        private void MapEnlargeHandler(object sender, EventArgs e)
        {
            MapEnlarge();
        }
        /// <summary>
        /// Doubles or halves the map control, shifts every other panel control vertically by the
        /// map's height, and changes the player width by the map's width. Example: a 200×150 map
        /// grows to 400×300, other controls move down 150, and the player narrows by 200. Shrinking
        /// back gives -150 and +200, undoing it.
        /// </summary>
        private void MapEnlarge()
        {
            //powiekszenie mapy
            int moveY = 0;
            int moveX = 0;
            if (Program.Payed)
            {
                if (large)//kurczenie
                {
                    webBrowswer.Size = new System.Drawing.Size(webBrowswer.Size.Width / 2, webBrowswer.Size.Height / 2);
                    moveY = webBrowswer.Size.Height * -1;
                    moveX = webBrowswer.Size.Width;
                }
                else
                {
                    moveY = webBrowswer.Size.Height;
                    moveX = webBrowswer.Size.Width * -1;
                    webBrowswer.Size = new System.Drawing.Size(webBrowswer.Size.Width * 2, webBrowswer.Size.Height * 2);
                }
                this.large = !large;
                foreach (System.Windows.Forms.Control c in panel1.Controls)
                {
                    if (c != webBrowswer)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y + moveY);
                    }
                }
                this.axWindowsMediaPlayer1.Width = this.axWindowsMediaPlayer1.Width + moveX;
                // Recentres the JS map on the current entry, or on the first entry when none is
                // current.
                if (webBrowswer.Document != null)
                    JSMapHelper.SetPos(srt == null ? text[0] : srt, webBrowswer.Document);
            }
            else
            {
                if (large)//kurczenie
                {
                    pictureBox1.Size = new System.Drawing.Size(pictureBox1.Size.Width / 2, pictureBox1.Size.Height / 2);
                    moveY = pictureBox1.Size.Height * -1;
                    moveX = pictureBox1.Size.Width;
                }
                else
                {
                    moveY = pictureBox1.Size.Height;
                    moveX = pictureBox1.Size.Width * -1;
                    pictureBox1.Size = new System.Drawing.Size(pictureBox1.Size.Width * 2, pictureBox1.Size.Height * 2);
                }
                this.large = !large;
                foreach (System.Windows.Forms.Control c in panel1.Controls)
                {
                    if (c != pictureBox1)
                    {
                        c.Location = new Point(c.Location.X, c.Location.Y + moveY);
                    }
                }
                this.axWindowsMediaPlayer1.Width = this.axWindowsMediaPlayer1.Width + moveX;
                // The static image is fetched again because RefreshMap takes the URL size from the
                // picture box.
                RefreshMap();
            }
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About ab = new About();
            ab.ShowDialog();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectVideo();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The version check runs on a BackgroundWorker so the download does not hold up the
            // form.
            if (Program.UpdateCheck)
                CheckVersion();
        }

        private void CheckVersion()
        {
            bgw = new BackgroundWorker();
            bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
            bgw.RunWorkerAsync();
        }

        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string curr_ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Any difference, not only a newer one, shows the item. Its Text serves as a format
            // string, with the downloaded value filling its placeholder.
            if (curr_ver != e.Result.ToString())
            {
                this.downloadNewVersionToolStripMenuItem.Visible = true;
                this.downloadNewVersionToolStripMenuItem.Text = string.Format(this.downloadNewVersionToolStripMenuItem.Text, e.Result.ToString());
            }
        }

        /// <summary>
        /// The whole downloaded page counts as the version string. On failure the current version
        /// is returned, so the update item stays hidden.
        /// </summary>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
        	try
            {
                        WebClient wc = new System.Net.WebClient();
                        e.Result = wc.DownloadString("http://downloads.example/about.html");
            }
            catch
            {
                e.Result = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        private void downloadNewVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.OpenLink("http://downloads.example/blackboxplayer.zip");
        }

        /// <summary>
        /// Pushes the zoom to the JS map. The static map picks up trackBar1.Value on its next
        /// RefreshMap.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (Program.Payed && webBrowswer.Document!=null&&text.Count > 0)
                JSMapHelper.SetZoom(webBrowswer.Document,trackBar1.Value);
        }

        /// <summary>
        /// A map type change rebuilds the whole page, centred on the current entry or on the first
        /// entry.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (webBrowswer != null && comboBox1.SelectedValue != null && text != null && text.Count > 0)
                this.webBrowswer.DocumentText = JSMapHelper.GetHtmlBase(text.ToArray(), comboBox1.SelectedValue.ToString(), false, true, true, true, trackBar1.Value, false, srt == null ? text[0] : srt);
        }

		private void donateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About.Donate();
		}
    }
}
