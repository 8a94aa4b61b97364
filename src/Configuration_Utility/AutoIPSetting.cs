/*
 * Finds printers on the local IPv4 networks by UDP broadcast on port 9000 and lets the user change
 * a chosen printer's IP address, subnet mask, gateway and DHCP flag. The search handler takes one
 * IPv4 address per active adapter, broadcasts a fixed request from each, and turns every 34-byte
 * reply into a PrinterIPConfig shown in the list box. Selecting an entry copies its values into
 * the editors. The save handler packs the edited values with the entry's MAC into a 33-byte packet
 * and broadcasts it from the adapter address that found the printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Configuration_Utility
{
    public partial class AutoIPSetting : Form
    {
        /// <summary>
        /// One discovered printer: its MAC, its reported address settings and DHCP flag, plus the
        /// local adapter address the reply came in on, which the save path binds to.
        /// </summary>
        private class PrinterIPConfig
        {
            public byte[] mac;

            public IPAddress ip, sub, gat;

            public bool dhcp;

            public IPAddress card;

            public PrinterIPConfig()
            {
                // The MAC array is always six bytes, because ToString, the duplicate check and the
                // save packet index 0 to 5.
                mac = new byte[6];
            }

            /// <summary>
            /// Supplies the list box text as upper-case hex pairs, e.g. MAC bytes 0, 26, 43, 60,
            /// 77, 94 show as 00-1A-2B-3C-4D-5E.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}-{1}-{2}-{3}-{4}-{5}", mac[0].ToString("X02"), mac[1].ToString("X02"), mac[2].ToString("X02"), mac[3].ToString("X02"), mac[4].ToString("X02"), mac[5].ToString("X02"));
            }
        }

        public AutoIPSetting()
        {
            InitializeComponent();
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            List<IPAddress> Interfaces = new List<IPAddress>();

            //Get interfaces
            var nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            // Only adapters that are up are searched, and loopback is skipped only by comparing
            // the text 127.0.0.1.
            foreach (var adapter in nics)
            {
                if (adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    foreach (var unicast in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (unicast.Address.ToString() != "127.0.0.1" && unicast.Address.AddressFamily== System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            Interfaces.Add(unicast.Address);
                            // Stopping at the first IPv4 match keeps one address per adapter, so
                            // an adapter with several IPv4 addresses is searched once.
                            break;
                        }
                    }
                }
            }

            // Clearing before the search means entries from an earlier search never remain.
            lbPrinterMac.Items.Clear();

            //Search on each interface
            foreach (IPAddress Interface in Interfaces)
            {

                byte[] Request = new byte[10] { 0x58, 0x50, 48, 48, 48, 49, 0x46, 0x49, 0x4E, 0x44 };
                System.Net.Sockets.Socket Socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                // Port 9000 is used both for the local bind and the broadcast target, so replies
                // are read on the same socket.
                IPEndPoint LocalIp = new IPEndPoint(Interface, 9000);
                IPEndPoint BroadcastIp = new IPEndPoint(IPAddress.Broadcast, 9000);
                Socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 1);
                // A receive waits at most 200 ms; the timeout exception is what ends the reply
                // loop below.
                Socket.ReceiveTimeout = 200;
                try
                {
                    Socket.Bind(LocalIp);
                }
                catch (Exception)
                { }

                EndPoint Receive = BroadcastIp;
                // The button stays disabled and the wait cursor shown until every adapter has been
                // searched.
                btSearch.Enabled = false;
                Cursor = Cursors.WaitCursor;
                try
                {
                    Socket.SendTo(Request, BroadcastIp);
                }
                catch (Exception)
                {
                    // Nothing can be sent on this adapter: the search goes on with the next one.
                    Socket.Close();
                    continue;
                }

                // Duplicates are tracked per adapter only, since this list is created anew for
                // each adapter address.
                List<PrinterIPConfig> printIP = new List<PrinterIPConfig>();

                // Reads replies until ReceiveFrom throws, normally on the 200 ms timeout after the
                // printers stop answering; any other exception ends the loop the same way.
                while (true)
                {
                    try
                    {
                        byte[] Response = new byte[1024];
                        // Only datagrams of exactly 34 bytes are parsed and any other length is
                        // dropped; the MAC is read from offsets 11 to 16, IP 19 to 22, mask 23 to
                        // 26, gateway 27 to 30 and the DHCP flag from 33.
                        if (Socket.ReceiveFrom(Response, ref Receive) == 34)
                        {
                            PrinterIPConfig pic = new PrinterIPConfig();
                            pic.mac[0] = Response[11];
                            pic.mac[1] = Response[12];
                            pic.mac[2] = Response[13];
                            pic.mac[3] = Response[14];
                            pic.mac[4] = Response[15];
                            pic.mac[5] = Response[16];

                            pic.ip = new IPAddress(new byte[4] { Response[19], Response[20], Response[21], Response[22] });
                            pic.sub = new IPAddress(new byte[4] { Response[23], Response[24], Response[25], Response[26] });
                            pic.gat = new IPAddress(new byte[4] { Response[27], Response[28], Response[29], Response[30] });

                            // Only a byte value of 1 counts as DHCP on; any other value reads as
                            // off.
                            pic.dhcp = Response[33] == 0x01;
                            pic.card = Interface;

                            // A reply is added only if no earlier one on this adapter has the same
                            // MAC, IP text and adapter address, so a printer that answers twice is
                            // listed once.
                            if (((from o in printIP
                                  where o.mac[0] == pic.mac[0] &&
                                  o.mac[1] == pic.mac[1] &&
                                  o.mac[2] == pic.mac[2] &&
                                  o.mac[3] == pic.mac[3] &&
                                  o.mac[4] == pic.mac[4] &&
                                  o.mac[5] == pic.mac[5] &&
                                  o.ip.ToString() == pic.ip.ToString() &&
                                  o.card.ToString() == pic.card.ToString()
                                  select o).FirstOrDefault()) == null)
                            {
                                lbPrinterMac.Items.Add(pic);
                                printIP.Add(pic);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }

                Socket.Close();
            }

            // Restored after all adapters are done; if no adapter had an address, the loop never
            // changed them.
            btSearch.Enabled = true;
            Cursor = Cursors.Default;

            // Selecting the first entry fills the editors through
            // lbPrinterMac_SelectedIndexChanged.
            if (lbPrinterMac.Items.Count > 0)
            {
                lbPrinterMac.SelectedIndex = 0;
            }

            return;
        }

        /// <summary>
        /// Does nothing when the list is empty. The packet takes the MAC and adapter from the
        /// selected entry, but the IP, mask, gateway and DHCP values from the editors, so whatever
        /// the editors hold is sent.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            if (lbPrinterMac.Items.Count > 0)
            {
                //Create packet
                byte[] Packet = new byte[33];
                //Header
                Packet[0] = 0x58;
                Packet[1] = 0x50;
                Packet[2] = 0x30;
                Packet[3] = 0x30;
                Packet[4] = 0x30;
                Packet[5] = 0x31;
                Packet[6] = 0x53;
                Packet[7] = 0x41;
                Packet[8] = 0x56;
                Packet[9] = 0x45;
                // SelectedItem is cast directly; in this packet the MAC sits at offsets 10 to 15,
                // one lower than in the search reply.
                PrinterIPConfig pic = (PrinterIPConfig)lbPrinterMac.SelectedItem;

                //MAC
                Packet[10] = pic.mac[0];
                Packet[11] = pic.mac[1];
                Packet[12] = pic.mac[2];
                Packet[13] = pic.mac[3];
                Packet[14] = pic.mac[4];
                Packet[15] = pic.mac[5];

                Packet[16] = 0x00;
                Packet[17] = 0x00;
                //IP
                Packet[18] = iacIP.IPAddress.GetAddressBytes()[0];
                Packet[19] = iacIP.IPAddress.GetAddressBytes()[1];
                Packet[20] = iacIP.IPAddress.GetAddressBytes()[2];
                Packet[21] = iacIP.IPAddress.GetAddressBytes()[3];
                //SubnetMask
                Packet[22] = iacSubMask.IPAddress.GetAddressBytes()[0];
                Packet[23] = iacSubMask.IPAddress.GetAddressBytes()[1];
                Packet[24] = iacSubMask.IPAddress.GetAddressBytes()[2];
                Packet[25] = iacSubMask.IPAddress.GetAddressBytes()[3];
                //Gateway
                Packet[26] = iacGateway.IPAddress.GetAddressBytes()[0];
                Packet[27] = iacGateway.IPAddress.GetAddressBytes()[1];
                Packet[28] = iacGateway.IPAddress.GetAddressBytes()[2];
                Packet[29] = iacGateway.IPAddress.GetAddressBytes()[3];
                //IP Port
                Packet[30] = 0x8C;
                Packet[31] = 0x23;
                //DHCP
                Packet[32] = (byte)(cbDHCP.Checked ? 1 : 0);

                //Send Packet
                System.Net.Sockets.Socket Socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                try
                {
                    // Binding to the recorded adapter address sends the save from the same local
                    // address the printer's reply arrived on.
                    IPEndPoint LocalIp = new IPEndPoint(pic.card, 9000);
                    IPEndPoint BroadcastIp = new IPEndPoint(IPAddress.Broadcast, 9000);
                    Socket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 1);
                    Socket.ReceiveTimeout = 1000;
                    Socket.Bind(LocalIp);

                    // No reply is read here; the save is a single broadcast datagram.
                    Socket.SendTo(Packet, BroadcastIp);
                }
                catch (Exception ex)
                {
                    // Bind or send failures are only reported in a message box, and the finally
                    // block closes the socket in every case.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    Socket.Close();
                }
            }

            return;
        }

        /// <summary>
        /// Copies the selected printer's reported settings into the editors so they can be changed
        /// before saving.
        /// </summary>
        private void lbPrinterMac_SelectedIndexChanged(object sender, EventArgs e)
        {
            PrinterIPConfig pic = (PrinterIPConfig)lbPrinterMac.SelectedItem;
            // SelectedItem is null when no entry is selected, and the editors then keep their
            // current values.
            if (pic == null)
                return;
            this.iacIP.IPAddress = pic.ip;
            this.iacSubMask.IPAddress = pic.sub;
            this.iacGateway.IPAddress = pic.gat;
            this.cbDHCP.Checked = pic.dhcp;
        }
    }
}
