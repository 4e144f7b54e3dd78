using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlackBoxPlayer.Tests
{
    static class Helpers
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.mp4");

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return (o as Type ?? o.GetType()).GetMethod(method, Any).Invoke(o is Type ? null : o, args);
        }

        public static WMPLib.IWMPControls Player(Form1 f)
        {
            return Get<AxWMPLib.AxWindowsMediaPlayer>(f, "axWindowsMediaPlayer1").Ctlcontrols;
        }

        /// <summary>Opens a recording as the program does and holds the player still.</summary>
        public static Form1 Open(string file = null)
        {
            var f = new Form1(file ?? Sample);
            Player(f).pause();
            return f;
        }

        public static void Seek(Form1 f, double seconds)
        {
            Player(f).currentPosition = seconds;
        }

        public static void Pump(Func<bool> until, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Sets (or with a null value removes) settings as the .config would give them: key, value,
        /// key, value... Mono builds AppSettings anew on each read from the .config it loaded once.
        /// </summary>
        public static void Settings(params string[] pairs)
        {
            ConfigurationManager.GetSection("appSettings");
            var system = typeof(ConfigurationManager).GetField("configSystem", Any).GetValue(null);
            var settings = Get<Configuration>(system, "cfg").AppSettings.Settings;
            for (int i = 0; i < pairs.Length; i += 2)
            {
                settings.Remove(pairs[i]);
                if (pairs[i + 1] != null)
                    settings.Add(pairs[i], pairs[i + 1]);
            }
        }

        /// <summary>A recording of count one-second entries, accidents at Ids 30 and 70, and no video data.</summary>
        public static string LongTrack(int count = 100)
        {
            var dir = Path.Combine(Path.GetTempPath(), "bbp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var srt = new StringBuilder();
            for (int i = 1; i <= count; i++)
            {
                var start = TimeSpan.FromSeconds(i - 1);
                srt.AppendFormat(CultureInfo.InvariantCulture, "{0}\n{1:hh\\:mm\\:ss},000 --> {2:hh\\:mm\\:ss},000\nType:{3}\nSpeed:50\nLat:{4}\nLon:{5}\n\n",
                    i, start, start.Add(TimeSpan.FromSeconds(1)), i == 30 || i == 70 ? "Accident" : "Normal", 50 + i / 1000m, 20 + i / 1000m);
            }
            File.WriteAllText(Path.Combine(dir, "long.srt"), srt.ToString());
            File.WriteAllText(Path.Combine(dir, "long.mp4"), "");
            return Path.Combine(dir, "long.mp4");
        }

        /// <summary>The position of entry id of LongTrack, as the map requests write it.</summary>
        public static string LongTrackPoint(int id)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", 50 + id / 1000m, 20 + id / 1000m);
        }

        /// <summary>The points of a static map request's path parameter.</summary>
        public static string[] PathPoints(string request)
        {
            var path = Uri.UnescapeDataString(request).Split('&').FirstOrDefault(p => p.StartsWith("path="));
            return path == null ? new string[0] : path.Substring(5).Split('|');
        }

        /// <summary>
        /// Answers one HTTP request (the program's, through a proxy setting that points here) with
        /// body; gives the request line.
        /// </summary>
        public static Task<string> ServeOnce(TcpListener listener, string body)
        {
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var request = new StreamReader(stream).ReadLine();
                    var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                    stream.Write(answer, 0, answer.Length);
                    return request;
                }
            });
        }

        static readonly string OpenerDir = Path.Combine(Path.GetTempPath(), "bbp-opener-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Puts a desktop link handler (xdg-open) first on PATH that only writes down what it was
        /// given; returns a function that waits for that link.
        /// </summary>
        public static Func<string> LinkOpener()
        {
            var log = Path.Combine(OpenerDir, "opened");
            if (!Directory.Exists(OpenerDir))
            {
                Directory.CreateDirectory(OpenerDir);
                File.WriteAllText(Path.Combine(OpenerDir, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > \"" + log + ".part\" && mv \"" + log + ".part\" \"" + log + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(OpenerDir, "xdg-open") + "\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", OpenerDir + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            File.Delete(log);
            return () =>
            {
                Pump(() => File.Exists(log));
                return File.Exists(log) ? File.ReadAllText(log) : null;
            };
        }
    }
}
