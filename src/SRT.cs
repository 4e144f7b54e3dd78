/*
 * Parses a subtitle-format file into one SRT entry per blank-line-separated block. In each block
 * the first line is the sequence number and the second is the display interval. Other lines are
 * recognised by prefixes taken from the localised resources and give time, ride type, speed and
 * coordinates. Numbers are read with the current thread culture, which Program sets from the
 * Language setting before any file is loaded. When no coordinates are found by prefix, the block's
 * last two lines are tried as a fallback.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;

namespace BlackBoxPlayer
{
    /// <summary>
    /// One parsed block: its sequence number, its display interval, and the ride fields read from
    /// its text lines.
    /// </summary>
    public class SRT
    {
        private long _id;
        /// <summary>
        /// MinValue remains when a block has no time-range line.
        /// </summary>
        private DateTime _startTime=DateTime.MinValue;
        private DateTime _endTime = DateTime.MinValue;
        private string _Time;
        private string _type;
        private decimal _speed;
        private decimal _lat;
        private decimal _lon;

        public long Id { get { return _id; } set { _id = value; } }
        public DateTime StartTime { get { return _startTime; } set { _startTime = value; } }
        public DateTime EndTime { get { return _endTime; } set { _endTime = value; } }
        public string Time { get { return _Time; } set { _Time = value; } }
        public String RideType { get { return _type; } set { _type = value; } }
        public decimal Speed { get { return _speed; } set { _speed = value; } }
        public decimal Lat { get { return _lat; } set { _lat = value; } }
        public decimal Lon { get { return _lon; } set { _lon = value; } }

        /// <summary>
        /// Splits the file into blocks on blank lines; "\r\n" line endings are read as "\n".
        /// </summary>
        public static List<SRT> LoadFromFile(string file)
        {
            List<SRT> list = new List<SRT>();
            string subTextstring = "";
            System.IO.FileInfo info = new System.IO.FileInfo(file);
            using (StreamReader sr = info.OpenText())
            {
                // Normalising line endings makes every blank line appear as "\n\n" for the block
                // split below.
                subTextstring = sr.ReadToEnd().Replace("\r\n", "\n");
            }
			
            // Three or more newlines leave a block that starts with "\n". The per-line split drops
            // that empty piece, so such blocks still parse.
            string[] blocks = subTextstring.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var subStr in blocks)
            {
                SRT item = new SRT();
                Int32 i = 0;
                // Empty lines are removed, so i counts only non-empty lines: 0 is the sequence
                // number and 1 is the time range.
                string[] subTextLines = subStr.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var subTextLine in subTextLines)
                {
                    // A non-greedy tag strip, so "<b>12</b>" becomes "12" and markup cannot break
                    // the prefix checks or the number parsing.
                    string sr = Regex.Replace(subTextLine, @"<.*?>", string.Empty);
                    if (i == 0)
                    {
                        // A non-numeric first line throws here. Nothing in this method catches it,
                        // so one bad block makes the whole load fail.
                        item.Id = long.Parse(sr);
                    }
                    if (i == 1)
                    {
                        // SRT timestamps such as "00:01:02,500" put a comma before the
                        // milliseconds; it becomes a dot so DateTime.Parse accepts it.
                        var times = sr.Split(new string[] { " --> " }, StringSplitOptions.RemoveEmptyEntries);
                        item.StartTime = DateTime.Parse(times[0].Replace(",", "."));
                        item.EndTime = DateTime.Parse(times[1].Replace(",", "."));
                    }
                    // The prefix checks ignore i, so any line can match. A later line with the
                    // same prefix overwrites the earlier value.
                    if (sr.StartsWith(Properties.Resources.SRT_Time) || sr.StartsWith(Properties.Resources.SRT_Time2))
                    {
                        item.Time = sr.Replace(Properties.Resources.SRT_Time, "").Replace(Properties.Resources.SRT_Time2, "");
                    }
                    if (sr.StartsWith(Properties.Resources.SRT_Type))
                    {
                        item.RideType = sr.Replace(Properties.Resources.SRT_Type,""); 
                    }
                    if (sr.StartsWith(Properties.Resources.SRT_Speed))
                    {
                        // The file's dot is swapped for the current culture's decimal separator.
                        // For example, "12.5" becomes "12,5" under a comma culture, which
                        // decimal.Parse then reads as 12.5.
                        item.Speed = decimal.Parse(sr.Replace(Properties.Resources.SRT_Speed, "").Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)); 
                    }
                    if (sr.StartsWith(Properties.Resources.SRT_Lat))
                    {
                        item.Lat = decimal.Parse(sr.Replace(Properties.Resources.SRT_Lat, "").Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)); 
                    }
                    if (sr.StartsWith(Properties.Resources.SRT_Lon))
                    {
                        item.Lon = decimal.Parse(sr.Replace(Properties.Resources.SRT_Lon, "").Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    }
                    i++;
                }

                // This fallback also runs for a real 0,0 position. The last space-separated token
                // of the second-to-last line is read as latitude and that of the last line as
                // longitude, for example lines ending " 50.1" and " 19.4". Any parse or index
                // failure is swallowed and leaves both at zero.
                if (item.Lat == 0 && item.Lon == 0)
                {
                    try
                    {
                        string NSLine = subStr.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)[subStr.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Length - 2];
                        string EWLine = subStr.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)[subStr.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Length - 1];

                        NSLine = NSLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[NSLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Length - 1];
                        EWLine = EWLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[EWLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Length - 1];
                        decimal lon = decimal.Parse(EWLine.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        item.Lat = decimal.Parse(NSLine.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        // Both parsed, or neither is set.
                        item.Lon = lon;
                    }
                    catch { }

                }
                // Every block is added, even one in which no field line matched.
                list.Add(item);
            }

            return list;
        }
       
    }
}
