/*
 * Shows the SRT points on a map page in a WebBrowser, using HTML built by JSMapHelper, and turns a
 * point picked on the map into a playback time. After the form is shown, a 500 ms timer polls the
 * page for the picked point. The point is matched to a list entry by rounding latitude and
 * longitude ever more coarsely, and OnPositionSelected is raised with that point's time of day
 * minus Program.GPSAddSeconds. The other way, the form subscribes to the parent Form1's
 * OnCurrentChange to mark the current point while Program.ShowCurrentOnTrack is set, and
 * unsubscribes when closing.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace BlackBoxPlayer
{
    public partial class TotalJS : Form
    {
        /// <summary>
        /// Null when the constructor's myParent is not a Form1; then nothing is subscribed and no
        /// initial current point is sent.
        /// </summary>
        private Form1 MyParent;

        public delegate void PositionSelected(double time);
        /// <summary>
        /// Handlers receive a time in seconds that is never below zero.
        /// </summary>
        public event PositionSelected OnPositionSelected;

        private Timer timer1;

        public TotalJS()
        {
            InitializeComponent();            
        }

        private void InitTimer()
        {
            timer1 = new Timer(components);
            timer1.Interval = 500;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
            timer1.Start();
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            setPosition();
        }

        /// <summary>
        /// Start of a 10-second window in which Resize refits the whole track; each Resize or Move
        /// inside the window resets it, so the window lasts while such events keep arriving less
        /// than 10 s apart.
        /// </summary>
        System.DateTime CreatedTS = System.DateTime.Now;
        string mapType = "";

        public TotalJS(SRT[] points, string type, object myParent, SRT current)
        {
            InitializeComponent();

            if (Program.TotalInFullScreen)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }

            lista = points;
            mapType = type;

            this.MyParent = myParent as Form1;
            if (this.MyParent != null)
            {
                this.MyParent.OnCurrentChange += new Form1.CurrentChange(TotalJS_OnCurrentChange);

                if (current != null)
                {
                    // DocumentText is assigned only in Shown, so the page is not set yet here; any
                    // exception is swallowed inside CallLocationChanged.
                    CallLocationChanged(current);
                }
            }
        }

        /// <summary>
        /// Records that a marker was placed, so it is cleared only once after ShowCurrentOnTrack is
        /// switched off.
        /// </summary>
        bool PositionSet = false;
        SRT[] lista;

        public void setPosition()
        {
            if (webBrowser1 != null)
            {
                try
                {
                    if (webBrowser1.Document != null)
                    {
                        var picked = JSMapHelper.GetCurrPoint(webBrowser1.Document);
                        if (picked != null)
                        {
                            SRT pos = null;
                            // Precision runs from 14 decimals down to 1, and the first precision
                            // with a match wins. Example: picked latitude 45.123456789 and list
                            // latitude 45.1234568 differ at 8 decimals (45.12345679) but agree at
                            // 7. If nothing matches even at 1 decimal, no event is raised.
                            int x = 14;
                            while (pos == null && x > 0)
                            {
                                // Among several points equal at this precision, the lowest Id is
                                // taken.
                                pos = lista.Where(t => Math.Round(t.Lat, x) == Math.Round(picked.Lat, x) && Math.Round(t.Lon, x) == Math.Round(picked.Lon, x)).OrderBy(t => t.Id).FirstOrDefault();
                                x--;
                            }

                            if (pos != null)
                            {
                                // Example: StartTime 10:00:05 gives 36005 s, and with
                                // GPSAddSeconds 5 this is 36000; only the time of day is used, so
                                // the date is ignored.
                                double tot = pos.StartTime.TimeOfDay.TotalSeconds - Program.GPSAddSeconds;

                                // If the subtraction goes below 0, the offset is clamped to the
                                // start of the video.
                                if (tot < 0)
                                {
                                    tot = 0;
                                }
                                if (OnPositionSelected != null)
                                {
                                    OnPositionSelected(tot);
                                }
                            }
                        }
                    }
                }
                catch
                { 
                }
            }
        }

        public void CallLocationChanged(SRT current)
        {
            try
            {
                // The setting is read on every call, so a change takes effect at the next
                // current-point update.
                if (Program.ShowCurrentOnTrack)
                {
                    JSMapHelper.SetCurrent(current, webBrowser1.Document);
                    this.PositionSet = true;
                }
                else
                {
                    if (this.PositionSet)
                    {
                        JSMapHelper.SetCurrent(null, webBrowser1.Document);
                        this.PositionSet = false;
                    }
                }
            }
            catch
            { }
        }

        void TotalJS_OnCurrentChange(SRT current)
        {
            CallLocationChanged(current);
        }

        private void TotalJS_Shown(object sender, EventArgs e)
        {
            webBrowser1.DocumentText = JSMapHelper.GetHtmlBase(lista, mapType);
            // Polling starts only once the page is loaded on Shown. Each call adds another timer,
            // disposed with the form.
            InitTimer();
        }

        private void TotalJS_Resize(object sender, EventArgs e)
        {
            // Only resizes inside the window refit the track, so later user resizes keep the
            // user's current map view.
            if ((System.DateTime.Now - this.CreatedTS).TotalSeconds < 10)
            {
                if (webBrowser1.Document != null)
                    JSMapHelper.ShowAllTrack(webBrowser1.Document);
                this.CreatedTS = System.DateTime.Now;
            }
        }

        /// <summary>
        /// A move only extends the window and does not refit the track.
        /// </summary>
        private void TotalJS_Move(object sender, EventArgs e)
        {
            if ((System.DateTime.Now - this.CreatedTS).TotalSeconds < 10)
            {
                this.CreatedTS = System.DateTime.Now;
            }
        }

        private void TotalJS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.MyParent != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in the constructor.
                this.MyParent.OnCurrentChange -= new Form1.CurrentChange(TotalJS_OnCurrentChange);
            }
        }

        private void centerOnCurrentToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        { 
            // With CheckOnClick set, Checked already holds the new state here.
            if (webBrowser1.Document != null)
                JSMapHelper.SetCenterOnCurrent(webBrowser1.Document, this.centerOnCurrentToolStripMenuItem.Checked);
        }

        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (webBrowser1.Document != null)
                JSMapHelper.ShowAllTrack(webBrowser1.Document);
        }
    }
}
