/*
 * Tests for SRT.LoadFromFile. One test reads a sample .srt file and checks every field of its
 * third entry. The other writes a temporary file under two line-ending and culture pairs. It
 * expects font tags to be ignored and GPS lines to supply Lat and Lon when those labels are
 * absent.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace BlackBoxPlayer.Tests
{
    public class SrtTests
    {
        [Fact]
        public void LoadFromFile_ReadsEachEntry()
        {
            // The subtitle file has the sample's path with its extension changed to .srt.
            var list = SRT.LoadFromFile(Path.ChangeExtension(Helpers.Sample, ".srt"));

            Assert.Equal(10, list.Count);
            // Index 2 is the third entry, so Id 3 and a span of 10 to 15 seconds are expected.
            var e = list[2];
            Assert.Equal(3, e.Id);
            Assert.Equal(TimeSpan.FromSeconds(10), e.StartTime.TimeOfDay);
            Assert.Equal(TimeSpan.FromSeconds(15), e.EndTime.TimeOfDay);
            Assert.Equal("12:00:10", e.Time);
            Assert.Equal("Accident", e.RideType);
            Assert.Equal(45.00m, e.Speed);
            Assert.Equal(52.2301m, e.Lat);
            Assert.Equal(21.0138m, e.Lon);
        }

        [Theory]
        [InlineData("\n", "en-US")]
        [InlineData("\r\n", "pl-PL")]
        public void LoadFromFile_TagsFallbackLinesLineEndsAndCulture(string newLine, string culture)
        {
            var file = Path.GetTempFileName();
            // The empty string after each entry leaves a blank line that separates the two
            // entries.
            File.WriteAllText(file, string.Join(newLine,
                "1", "00:00:00,000 --> 00:00:01,500", "<font color=\"red\">Speed:12.5</font>", "Type:Normal", "Lat:52.25", "Lon:21.5", "",
                "2", "00:00:01,500 --> 00:00:03,000", "Time:12:00:01", "GPS N 52.3", "GPS E 21.75", ""));
            var saved = Thread.CurrentThread.CurrentCulture;
            // pl-PL writes decimals with a comma, so reading 12.5 correctly shows that parsing
            // does not depend on the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                var list = SRT.LoadFromFile(file);

                Assert.Equal(2, list.Count);
                Assert.Equal(12.5m, list[0].Speed);
                Assert.Equal(52.25m, list[0].Lat);
                Assert.Equal(TimeSpan.FromMilliseconds(1500), list[0].EndTime.TimeOfDay);
                // No Lat:/Lon: lines: the last word of the last two lines gives N and E.
                Assert.Equal("12:00:01", list[1].Time);
                Assert.Equal(52.3m, list[1].Lat);
                Assert.Equal(21.75m, list[1].Lon);
            }
            finally
            {
                // Running this in finally keeps the culture and temporary file from leaking into
                // later tests when an assertion throws.
                Thread.CurrentThread.CurrentCulture = saved;
                File.Delete(file);
            }
        }
    }
}
