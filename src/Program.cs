/*
 * Reads the UpdateCheck and Language application settings, applies the language to the thread's
 * culture, then starts the main window, passing it the first command-line argument when there is
 * one. The static fields are process-wide settings that other forms read, such as the map key
 * Total appends to its map URL.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;

namespace BlackBoxPlayer
{
    static class Program
    {
        /// <summary>
        /// Appended as-is after the static map URL in Total, so anything it holds must already be a
        /// complete query-string fragment.
        /// </summary>
        public static string GoogleMapsKey= "";
        public static double GPSAddSeconds = 0;
        public static string SpeedUnit = "km/h";
        public static bool UpdateCheck = true;
        public static bool TotalInFullScreen = false;
        public static bool ShowCurrentOnTrack = true;
        public static bool Payed = true;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // A missing, empty or non-boolean value leaves UpdateCheck at its default of true.
            if (ConfigurationManager.AppSettings["UpdateCheck"] != null && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["UpdateCheck"]))
            {
                bool updateCheck;
                if (bool.TryParse(ConfigurationManager.AppSettings["UpdateCheck"], out updateCheck))
                    UpdateCheck = updateCheck;
            }
            // Runs before any form is created, so form resources and the decimal separator used
            // when SRT files are parsed both follow the chosen culture.
            ChangeLang();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && args[0] != null)
            {
                Application.Run(new Form1(args[0]));
            }
            else 
            {
                Application.Run(new Form1());
            }
        }

        /// <summary>
        /// Opens a link with the desktop's handler. Mono's shell execute never reaches xdg-open, so
        /// it is started by name there.
        /// </summary>
        public static void OpenLink(string link)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + link + "\"");
            else
                Process.Start(link);
        }

        /// <summary>
        /// An unknown culture name makes the CultureInfo constructor throw. The catch swallows it,
        /// and both cultures stay at the system default.
        /// </summary>
        static void ChangeLang()
        {
            String lang = "";
            try
            {
                if (ConfigurationManager.AppSettings["Language"] != null)
                {
                    lang = ConfigurationManager.AppSettings["Language"];
                    if (!string.IsNullOrEmpty(lang))
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(lang);
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
                    }
                }
            }
            catch
			{
				lang = "";
            }
        }
    }
}
