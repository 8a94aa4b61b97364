/*
 * IOCtrl is driven directly with each port type. COM writes must land in the file named by the
 * Windows device path, Net writes must reach a listener on port 9100, and a failed Net open must
 * leave no device to write to.
 */
using P038_ODM_utility;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Tests
{
    public class IOCtrlTests
    {
        [Theory]
        [InlineData("COM3", "COM3")]
        [InlineData("COM12", @"\\.\COM12")]
        public void ComWritesReachTheDeviceByItsWindowsName(string port, string device)
        {
            // A fresh file means ReadAllBytes sees only this write; no file is no error.
            File.Delete(device);
            Assert.True(IOCtrl.Open(IOCtrl.IOType.COM, port));
            Assert.Equal(2, IOCtrl.Write(new byte[] { 0x1B, 0x40 }));
            IOCtrl.Close();
            Assert.Equal(new byte[] { 0x1B, 0x40 }, File.ReadAllBytes(device));
        }

        [Fact]
        public void NetWritesReachTheListenerOnPort9100()
        {
            // tests/run.sh gives this address, of eight characters, to the namespace that runs the
            // tests: its bytes end where the array ends, so the DLL reads on past them unless
            // Open adds the terminating zero.
            TcpListener listener = new TcpListener(IPAddress.Parse("10.7.0.1"), 9100);
            listener.Start();
            try
            {
                Assert.True(IOCtrl.Open(IOCtrl.IOType.Net, "10.7.0.1"));
                using (TcpClient printer = listener.AcceptTcpClient())
                {
                    Assert.Equal(5, IOCtrl.Write(Encoding.ASCII.GetBytes("Hello")));
                    // ReadToEnd returns only once the connection closes, so Close comes first.
                    IOCtrl.Close();
                    Assert.Equal("Hello", new StreamReader(printer.GetStream()).ReadToEnd());
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void NetWithAHostNameFailsAndLeavesNothingOpenToWrite()
        {
            // A device is opened first, so the check below proves that the failed Net open left
            // nothing open.
            Assert.True(IOCtrl.Open(IOCtrl.IOType.USB));
            Assert.False(IOCtrl.Open(IOCtrl.IOType.Net, "localhost"));
            Assert.False(IOCtrl.isOpen);
            // Write answers -1 when no device is open.
            Assert.Equal(-1, IOCtrl.Write(new byte[] { 0x0A }));
        }
    }
}
