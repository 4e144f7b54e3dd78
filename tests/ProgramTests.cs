/*
 * Runs the built program as a separate mono process, and calls Program's private language setup by
 * reflection. The start test points the process's http_proxy at a local listener, answers at most
 * one request and then checks that the process is still running. A case with UpdateCheck set works
 * on a copy in a temp folder with an edited .config, so the shipped one is left as it is. The
 * language test edits the in-memory settings and restores both thread cultures afterwards.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using static BlackBoxPlayer.Tests.Helpers;

namespace BlackBoxPlayer.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Starts the built program under mono, as a user does, with its update check sent to a
        /// listener here; UpdateCheck, when given, replaces the shipped .config's value.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("yes", true)]    // not a boolean: the check stays on
        [InlineData("false", false)]
        public void Start_OpensMainWindowAndChecksForUpdate(string updateCheck, bool checks)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BlackBoxPlayer.exe");
            // Only the exe, its .config and the System.*.dll files beside it are copied.
            if (updateCheck != null)
            {
                var dir = Path.Combine(Path.GetTempPath(), "bbp-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "System.*.dll"))
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                File.Copy(exe, Path.Combine(dir, "BlackBoxPlayer.exe"));
                File.WriteAllText(Path.Combine(dir, "BlackBoxPlayer.exe.config"),
                    File.ReadAllText(exe + ".config").Replace("key=\"UpdateCheck\" value=\"true\"", "key=\"UpdateCheck\" value=\"" + updateCheck + "\""));
                exe = Path.Combine(dir, "BlackBoxPlayer.exe");
            }
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The sample video is passed only when the shipped folder is used, so copied cases
            // start with no file.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"" + (updateCheck == null ? " \"" + Sample + "\"" : "")) { UseShellExecute = false, RedirectStandardError = true };
            // mono's web stack reads http_proxy, so the update request reaches the listener as a
            // proxy request with the full URL.
            start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            using (var program = Process.Start(start))
            {
                try
                {
                    var request = ServeOnce(listener, "1.0.0.0");
                    // Wait returns whether the request came in: 30 s are allowed when a check is
                    // expected, and 8 s with none are taken to mean there is none.
                    Assert.Equal(checks, request.Wait(checks ? 30000 : 8000));
                    if (checks)
                        Assert.Equal("GET http://downloads.example/about.html HTTP/1.1", request.Result);
                    // The process must still run 1.5 s later; if it has exited, its error output
                    // becomes the failure message.
                    Thread.Sleep(1500);
                    Assert.False(program.HasExited, program.HasExited ? program.StandardError.ReadToEnd() : "");
                }
                finally
                {
                    // Killed so that no program window outlives the test.
                    if (!program.HasExited)
                        program.Kill();
                    listener.Stop();
                }
            }
        }

        [Theory]
        [InlineData("pl-PL", "pl-PL")]
        [InlineData("xx-nowhere", null)]   // unknown: the system culture stays
        public void ChangeLang_SetsTheLanguageSetting(string language, string expected)
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            var savedUI = Thread.CurrentThread.CurrentUICulture;
            // The setting goes into the loaded configuration before ChangeLang reads it.
            Settings("Language", language);
            try
            {
                // Call given a Type invokes the static method with no instance.
                Call(typeof(Program), "ChangeLang");
                // An unknown name must leave both cultures as they were.
                Assert.Equal(expected ?? saved.Name, Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal(expected ?? savedUI.Name, Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Settings("Language", null);
                Thread.CurrentThread.CurrentCulture = saved;
                Thread.CurrentThread.CurrentUICulture = savedUI;
            }
        }
    }
}
