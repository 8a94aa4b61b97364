/*
 * Each test drives AutoIPSetting through its named controls. It clicks Search, reads the found
 * printer from the list and the address fields, and compares them with PRINTER_ARGS. A test that
 * saves new settings restores the originals afterwards, so that later searches still match
 * PRINTER_ARGS.
 */
using Configuration_Utility;
using IPAddressControlLib;
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using static Tests.MainFormTests;

namespace Tests
{
    public class AutoIPSettingTests
    {
        /// <summary>
        /// The printer stand-in's MAC, IP, mask, gateway and DHCP, as tests/run.sh starts it in the
        /// network namespace beside the one that it runs these tests in.
        /// </summary>
        static string[] Printer()
        {
            string printer = Environment.GetEnvironmentVariable("PRINTER_ARGS");
            // This fails with a readable message rather than a NullReferenceException from Split.
            Assert.True(printer != null, "These tests broadcast: run them by tests/run.sh only.");
            return printer.Split(' ');
        }

        static AutoIPSetting Search()
        {
            AutoIPSetting form = new AutoIPSetting();
            form.Show();
            // Callers read the controls right after PerformClick, so they rely on the search
            // having filled the form by then.
            Find<Button>(form, "btSearch").PerformClick();
            return form;
        }

        static string[] Shown(AutoIPSetting form)
        {
            ListBox printers = Find<ListBox>(form, "lbPrinterMac");
            // Exactly one answer is expected, so a second device replying to the broadcast fails
            // this.
            Assert.Single(printers.Items);
            // Same order as PRINTER_ARGS: MAC, IP, mask, gateway, DHCP as "1" or "0".
            return new[] { printers.SelectedItem.ToString(), Find<IPAddressControl>(form, "iacIP").Text, Find<IPAddressControl>(form, "iacSubMask").Text,
                Find<IPAddressControl>(form, "iacGateway").Text, Find<CheckBox>(form, "cbDHCP").Checked ? "1" : "0" };
        }

        static void Save(string[] settings)
        {
            using (AutoIPSetting form = Search())
            {
                Find<IPAddressControl>(form, "iacIP").Text = settings[1];
                Find<IPAddressControl>(form, "iacSubMask").Text = settings[2];
                Find<IPAddressControl>(form, "iacGateway").Text = settings[3];
                Find<CheckBox>(form, "cbDHCP").Checked = settings[4] == "1";
                Find<Button>(form, "btSave").PerformClick();
            }
        }

        [Fact]
        public void SearchListsThePrinterByMacAndShowsItsSettings()
        {
            string[] printer = Printer();
            using (AutoIPSetting form = Search())
                Assert.Equal(printer, Shown(form));
        }

        [Fact]
        public void SearchThatCannotSendEndsReadyToSearchAgain()
        {
            // Called only so the test fails outside tests/run.sh.
            Printer();
            // With port 9000 held by another program, the bind fails, and the broadcast, sent from
            // no address, finds no route.
            using (Socket taken = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true })
            {
                taken.Bind(new IPEndPoint(IPAddress.Any, 9000));
                using (AutoIPSetting form = Search())
                {
                    // The button must be enabled again and the wait cursor cleared after the
                    // failure.
                    Assert.True(Find<Button>(form, "btSearch").Enabled);
                    Assert.Equal(Cursors.Default, form.Cursor);
                }
            }
        }

        [Fact]
        public void SaveChangesWhatTheNextSearchShows()
        {
            string[] printer = Printer();
            // DHCP is flipped, "0" to "1" or back, so the change is always visible.
            string[] changed = { printer[0], "10.77.0.60", "255.255.0.0", "10.77.0.1", printer[4] == "1" ? "0" : "1" };
            try
            {
                Save(changed);
                using (AutoIPSetting form = Search())
                    Assert.Equal(changed, Shown(form));
            }
            finally
            {
                // Runs even when an assertion fails, so the device goes back to PRINTER_ARGS.
                Save(printer);
            }
        }
    }
}
