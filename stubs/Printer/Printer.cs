// Stand-in for a network printer, the device that AutoIPSetting and IOCtrl's network port talk to;
// not the device's firmware. It answers the UDP search (FIND) on port 9000 with its settings, takes
// a SAVE sent to its own MAC and prints the new settings, and prints the raw print jobs that reach
// TCP port 9100.
// Usage: Printer MAC IP MASK GATEWAY DHCP, e.g. Printer 00-11-22-AA-BB-0C 10.77.0.50 255.255.255.0 10.77.0.254 0
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Printer
{
    static void Main(string[] args)
    {
        byte[] mac = args[0].Split('-').Select(b => Convert.ToByte(b, 16)).ToArray();
        // IP, mask and gateway, 4 bytes each, in the order that FIND and SAVE carry them.
        byte[] settings = args.Skip(1).Take(3).SelectMany(a => IPAddress.Parse(a).GetAddressBytes()).ToArray();
        byte dhcp = byte.Parse(args[4]);
        new Thread(PrintJobs) { IsBackground = true }.Start();

        UdpClient udp = new UdpClient(9000);
        while (true)
        {
            IPEndPoint sender = null;
            byte[] request = udp.Receive(ref sender);
            string header = Encoding.ASCII.GetString(request, 0, Math.Min(request.Length, 10));
            if (header == "XP0001FIND" && request.Length == 10)
            {
                byte[] reply = new byte[34];
                mac.CopyTo(reply, 11);
                settings.CopyTo(reply, 19);
                reply[33] = dhcp;
                udp.Send(reply, reply.Length, sender);
            }
            else if (header == "XP0001SAVE" && request.Length == 33 && request.Skip(10).Take(6).SequenceEqual(mac))
            {
                settings = request.Skip(18).Take(12).ToArray();
                dhcp = request[32];
                Console.WriteLine("SAVE: IP {0}, mask {1}, gateway {2}, DHCP {3}", new IPAddress(settings.Take(4).ToArray()),
                    new IPAddress(settings.Skip(4).Take(4).ToArray()), new IPAddress(settings.Skip(8).ToArray()), dhcp);
            }
        }
    }

    static void PrintJobs()
    {
        TcpListener listener = new TcpListener(IPAddress.Any, 9100);
        listener.Start();
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                MemoryStream job = new MemoryStream();
                client.GetStream().CopyTo(job);
                Console.WriteLine("Print job: " + Encoding.Default.GetString(job.ToArray()));
            }
        }
    }
}
