/*
 * Shows the About dialog with text stamped with the running assembly's version, and opens either a
 * donation link or a mail link through Program.OpenLink.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using BlackBoxPlayer.Properties;

namespace BlackBoxPlayer
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            // When Program.Payed is set, the about_payed resource replaces the designer text as
            // the format string. Either way, the assembly version is passed as the format
            // argument.
            this.textBox1.Text = String.Format(Program.Payed ? Resources.about_payed :this.textBox1.Text, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        private void btn_donate_Click(object sender, EventArgs e)
        {
            Donate();
        }

        /// <summary>
        /// Picks the PLN donation link when the resource currency is PLN and the USD one otherwise.
        /// It is static, so it can be called without opening the dialog.
        /// </summary>
        public static void Donate()
        {
            if (Resources.Currency == "PLN")
                Program.OpenLink("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40player%2eexample&lc=PL&item_name=BlackBoxPlayer&currency_code=PLN&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");
            else
                Program.OpenLink("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donations%40player%2eexample&lc=US&item_name=BlackBoxPlayer&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");
        }

        private void textBox2_DoubleClick(object sender, EventArgs e)
        {
            Program.OpenLink("mailto:contact@player.example?subject=BlackBoxPlayer");
        }
    }
}
