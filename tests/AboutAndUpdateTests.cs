/*
 * Tests the About window, the donate menu and the update check of the main form. Links handed to
 * the desktop opener are caught, and the update request is answered from a local listener.
 * LinkOpener is armed before each click, so the returned function waits for that click's link. The
 * update test swaps the process-wide proxy and synchronization context and restores them in
 * finally, because the check runs on a BackgroundWorker whose completion must come back to this
 * thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BlackBoxPlayer.Tests.Helpers;

namespace BlackBoxPlayer.Tests
{
    public class AboutAndUpdateTests
    {
        /// <summary>
        /// The running assembly's four-part version; both the About text and the no-update case
        /// compare against it.
        /// </summary>
        static readonly string Version = typeof(Form1).Assembly.GetName().Version.ToString();

        [Fact]
        public void About_ShowsVersionDonatesAndMails()
        {
            var opened = LinkOpener();
            using (var about = new About())
            {
                Assert.StartsWith("BlackBoxPlayer " + Version, Get<TextBox>(about, "textBox1").Text);

                // OnClick is protected, so Call invokes it by reflection, raising Click as a real
                // click would.
                Call(Get<Button>(about, "btn_donate"), "OnClick", EventArgs.Empty);
                Assert.Contains("currency_code=USD", opened());

                // Armed again so the mail link is not mistaken for the donate link; LinkOpener
                // deletes the previous log first.
                opened = LinkOpener();
                Call(Get<TextBox>(about, "textBox2"), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("mailto:contact@player.example?subject=BlackBoxPlayer", opened());
            }
        }

        [Fact]
        public void About_NotPayed_FormatsTheDesignerText()
        {
            // Payed is a static shared by every test; finally sets it back to true, the value the
            // other tests expect.
            Program.Payed = false;
            try
            {
                using (var about = new About())
                {
                    var text = Get<TextBox>(about, "textBox1").Text;
                    Assert.StartsWith("BlackBoxPlayer " + Version, text);
                    Assert.DoesNotContain("THANKS FOR PREVIOUS DONATION", text);
                }
            }
            finally
            {
                Program.Payed = true;
            }
        }

        [Fact]
        public void DonateMenu_OpensDonationPage()
        {
            var opened = LinkOpener();
            using (var f = new Form1())
            {
                Get<ToolStripMenuItem>(f, "donateToolStripMenuItem").PerformClick();
                Assert.Equal("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40player%2eexample&lc=US&item_name=BlackBoxPlayer&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted", opened());
            }
        }

        [Theory]
        [InlineData("9.9.9.9", true)]
        [InlineData(null, false)]   // the running version: no update
        public void UpdateCheck_OffersDownloadOfAnotherVersion(string published, bool offered)
        {
            // null stands for the running version, so the published text equals it and no update
            // should be offered.
            published = published ?? Version;
            // Port 0 lets the system pick a free port, read back from LocalEndpoint to build the
            // proxy address.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var savedProxy = WebRequest.DefaultWebProxy;
            var savedContext = SynchronizationContext.Current;
            // Every WebRequest now goes to the listener as a proxy, so the request line carries
            // the absolute URL rather than a bare path.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // With a Windows Forms context installed, the worker's completion is posted to this
            // thread and runs only when Pump and DoEvents process messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                var request = ServeOnce(listener, published);
                using (var f = new Form1())
                {
                    f.Show();
                    var item = Get<ToolStripMenuItem>(f, "downloadNewVersionToolStripMenuItem");
                    // Waits up to 20 s until the listener has answered and the worker is done; the
                    // DoEvents after it runs any completion still queued.
                    Pump(() => request.IsCompleted && !Get<System.ComponentModel.BackgroundWorker>(f, "bgw").IsBusy, 20000);
                    Application.DoEvents();

                    Assert.Equal("GET http://downloads.example/about.html HTTP/1.1", request.Result);
                    // The item is offered only when the published text differs from the running
                    // version, and then shows that text.
                    Assert.Equal(offered, item.Available);
                    if (offered)
                    {
                        Assert.Equal("Download new version 9.9.9.9", item.Text);
                        var opened = LinkOpener();
                        item.PerformClick();
                        Assert.Equal("http://downloads.example/blackboxplayer.zip", opened());
                    }
                }
            }
            finally
            {
                // Restored even on failure, because the proxy and context are process-wide and
                // later tests would otherwise send requests here.
                WebRequest.DefaultWebProxy = savedProxy;
                SynchronizationContext.SetSynchronizationContext(savedContext);
                listener.Stop();
            }
        }
    }
}
