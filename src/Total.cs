/*
 * Shows a trip on a Google static map: green start and stop markers at the first and last points,
 * red numbered markers at entries whose RideType equals the accident resource string, and a path
 * through a sample of the points. Each time the handler runs, it rebuilds the URL at the picture
 * box's current size and assigns it to ImageLocation, and the picture box loads the image from
 * there. The points array needs at least one entry, because the first and last entries are read
 * directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Google.Api.Maps.Service.StaticMaps;
using System.IO;

namespace BlackBoxPlayer
{
    class Total : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;

        public Total()
        {
            InitializeComponent();
        }
        SRT[] lista;
        string mapType = "";
        public Total(SRT[] points, string type)
        {
            InitializeComponent();
            lista = points;
            mapType = type;
        }

        private void Total_ResizeEnd(object sender, EventArgs e)
        {
            //https://developers.google.com/maps/documentation/staticmaps/
            StaticMap map = new StaticMap();
            map.Size = pictureBox1.Width + "x" + pictureBox1.Height;
            // ToString follows the current culture and may write a comma decimal. It is turned
            // into a dot for the URL, so 50,12 becomes 50.12.
            map.Markers = "color:green|label:" + Properties.Resources.Label_Start + "|" + lista[0].Lat.ToString().Replace(",", ".") + "," + lista[0].Lon.ToString().Replace(",", ".");
            // SRT does not override Equals, so Distinct drops only repeated references, not
            // separate entries with equal values. Markers are numbered from 1 in list order.
            SRT[] accidentList = lista.Where(t => t.RideType == Properties.Resources.SRT_Accident).Distinct().ToArray();
            if (accidentList != null)
            {
                int i = 1;
                foreach (var c in accidentList)
                {
                    map.Markers += "&markers=color:red|size:mid|label:" + i.ToString() + "|" + c.Lat.ToString().Replace(",", ".") + "," + c.Lon.ToString().Replace(",", ".");
                    i++;
                }
            }
            map.Markers += "&markers=color:green|label:" + Properties.Resources.Label_Stop + "|" + lista[lista.Length - 1].Lat.ToString().Replace(",", ".") + "," + lista[lista.Length - 1].Lon.ToString().Replace(",", ".");

            //Gets your driving route
            map.MapType = mapType;
            map.Sensor = "false";
            var startPoint = lista[0];
            var endPoint = lista[lista.Length - 1];
            var path = "";
            // Above 15 points the path is thinned to about 20. For example, 100 points give step 5
            // and keep points 5, 10 … 100. From 16 to 39 points, count/20 is 0 or 1, which is
            // raised to 1, so every point is kept.
            int step = 1;
            if(lista.Count()>15)
            {
                step = Math.Max(1, lista.Count()/20);
            }
            int count = 1;
            foreach (var c in lista)
            {
                // Start and end are matched by Id, so they stay in the path even when they don't
                // fall on a step.
                if (count % step == 0 || c.Id == startPoint.Id || c.Id == endPoint.Id)
                {
                    if(path!="")
                    {
                        path += "|";
                    }
                    path = path + c.Lat.ToString().Replace(",", ".") + "," + c.Lon.ToString().Replace(",", ".");
                }
                count++;
            }

            map.Path = path;
            pictureBox1.ImageLocation = map.ToUri().AbsoluteUri + Program.GoogleMapsKey;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shown and ResizeEnd share the map handler. ResizeEnd is also raised when the user
        /// finishes moving the window, so each move requests the map again.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Total));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(724, 642);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Total
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 642);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Total";
            this.Text = "Total";
            this.Shown += new System.EventHandler(this.Total_ResizeEnd);
            this.ResizeEnd += new System.EventHandler(this.Total_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
