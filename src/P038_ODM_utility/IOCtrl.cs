/*
 * Gives the program one static connection to a printer over USB, a serial port or the network,
 * routing Open, Write and Close to the matching native functions of JsPrinterDll.dll. The static
 * constructor starts the DLL's network service once, before the class is first used. Open closes
 * any earlier device first, then stores the device type and native handle in shared static fields
 * that Write and Close read, so one device is open at a time. A serial port can instead be driven
 * through the public SerialPort field when useDLLCom is false.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace P038_ODM_utility
{
    /// <summary>
    /// ODM IO模块类.
    /// </summary>
    static class IOCtrl
    {
        // 外部DLL函数接口.
        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int OpenComA(byte[] portName, int BaudRate);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int WriteCom(int hCom, byte[] sendBuffer, int bufferSize);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int CloseCom(int hCom);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int OpenUsb();

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int CloseUsb(int hUsb);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int WriteUsb(int hUsb, byte[] sendBuffer, int bufferSize);
        
        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int InitNetSev();

        /// <summary>
        /// Callers may omit port and timeout, which then default to 9100 and 5000; like the other
        /// open calls, a returned handle below 1 is taken by Open as failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int ConnectNetPortByIp(byte[] ip, int port=9100,int Timeout=5000);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int WriteToNetPort(int fs, byte[] SendBuf, int SendBufSize);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int CloseNetPor(int fs);

        [System.Runtime.InteropServices.DllImport("JsPrinterDll.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static int CloseNetServ();

        // IO设备类型枚举.
        public enum IOType
        {
            /// <summary>
            /// USB设备.
            /// </summary>
            USB,

            /// <summary>
            /// 串口设备.
            /// </summary>
            COM,

            /// <summary>
            /// 网络设备.
            /// </summary>
            Net
        }

        /// <summary>
        /// Public and writable, but Open and Close set it together with handle; isOpen reads it.
        /// </summary>
        public static bool _isOpen = false;
        /// <summary>
        /// Native handle of the open device, 0 when closed.
        /// </summary>
        private static int handle=0;
        /// <summary>
        /// Chooses which close and write functions Close and Write use; Open sets it even when the
        /// open then fails.
        /// </summary>
        private static IOType iOType = IOType.USB;

        /// <summary>
        /// 串口类.
        /// </summary>
        public static SerialPort serialPort = null;

        /// <summary>
        /// When true, serial traffic goes through OpenComA, WriteCom and CloseCom, and serialPort
        /// is not touched.
        /// </summary>
        private static bool useDLLCom = true;   // 默认使用DLL函数实现串口通信.

        // 构造函数。
        static IOCtrl()
        {
            // Runs once, before any static member of IOCtrl is first used.
            InitNetSev();
        }


        /// <summary>
        /// IO设备打开状态.
        /// </summary>
        public static bool isOpen { get { return _isOpen; } }

        /// <summary>
        /// 关闭打开的IO设备.
        /// </summary>
        /// <returns>关闭成功，则返回值为true; 否则，返回值为false.</returns>
        public static bool Close()
        {
            // When nothing is open the switch is skipped, but the state below is still reset.
            if (isOpen)
            { // 已打开，则执行关闭动作

                switch (iOType)
                {
                    case IOType.COM:// 串口
                        {
                            // In DLL mode the COM handle is closed without a check, while the
                            // network and USB handles are closed only when positive.
                            if (useDLLCom)
                                CloseCom(handle);
                            else if (serialPort.IsOpen)
                                serialPort.Close();
                            break;
                        }
                    case IOType.Net: // 网络
                        {
                            if (handle > 0)
                                CloseNetPor(handle);
                            break;
                        }
                    case IOType.USB: // USB
                        {
                            if (handle > 0)
                                CloseUsb(handle);
                            break;
                        }
                }
            }

            // State is reset unconditionally and the method returns true whatever the native close
            // calls return.
            handle = 0;
            _isOpen = false;

            return true;
        }

        /// <summary>
        /// 打开连接IO设备.
        /// </summary>
        /// <param name="iot">IO设备类型.</param>
        /// <param name="ioPar">IO设备参数，串口设备为"COM#",网络设备为IP地址，USB设备不需要.</param>
        /// <param name="baud">串口设备有效，串口波特率.</param>
        /// <param name="handshake">串口设备有效，硬件握手标志.</param>
        /// <returns> 成功打开，则返回值为true, 否则为false.</returns>
        public static bool Open(IOType iot,string ioPar = "USB",int baud = 19200, Handshake handshake=Handshake.None)
        {
            // Closing first means a failed Open leaves no device open and isOpen false.
            Close();
            iOType = iot;
            switch(iot)
            {
                case IOType.COM :// 串口
                    {
                        if(useDLLCom)
                        {
                            // The text after COM is parsed, so ioPar must look like COM3 or
                            // int.Parse throws; from COM10 up the name gets the \\.\ device
                            // prefix, e.g. COM12 becomes \\.\COM12, while COM3 is passed as is.
                            if(int.Parse(ioPar.Replace("COM",""))>=10)
                                ioPar = "\\\\.\\" + ioPar;

                            // The ASCII name is copied into a list only to append a zero byte,
                            // giving the native call a terminated string.
                            var buffer = System.Text.Encoding.ASCII.GetBytes(ioPar);
                            List<byte> comByte = new List<byte>();
                            foreach (var b in buffer) comByte.Add(b);
                            comByte.Add(0);

                            handle = OpenComA(comByte.ToArray(), baud);
                            if (handle < 1)
                                return false;
                        }
                        else
                        {
                            // This path needs serialPort to have been assigned from outside, as
                            // the field starts null; 8 data bits and no parity are fixed here.
                            serialPort.PortName = ioPar;
                            serialPort.BaudRate = baud;
                            serialPort.Parity = Parity.None;
                            serialPort.DataBits = 8;
                            serialPort.Handshake = handshake;
                            try
                            {
                                serialPort.Open();
                                // On success the break leads to the final return, which sets
                                // _isOpen to true again.
                                _isOpen = serialPort.IsOpen;
                            }
                            catch (Exception ex)
                            {
                                // The exception is shown to the user, the port is closed if it
                                // opened, and false is returned.
                                MessageBox.Show(ex.ToString());
                                if (serialPort.IsOpen) serialPort.Close();
                                _isOpen = false;
                                return _isOpen;
                            }
                        }

                        break;
                    }
                case IOType.Net: // 网络
                    {
                        // ioPar must parse as an IP address; otherwise false is returned before
                        // any native call.
                        if (!IPAddress.TryParse(ioPar,out IPAddress iPAddress))
                            return false;

                        // Only the address is passed, so the port and timeout defaults of
                        // ConnectNetPortByIp apply. The trailing zero byte ends the string for the
                        // native call.
                        handle = ConnectNetPortByIp(System.Text.Encoding.ASCII.GetBytes(ioPar + "\0"));
                        if (handle < 1)
                            return false;

                        break;
                    }
                case IOType.USB: // USB
                    {
                        // USB needs no parameters, so ioPar, baud and handshake are ignored.
                        handle = OpenUsb();
                        if (handle < 1)
                            return false;

                        break;
                    }
            } // end switch.

            // Reached only on success, for all three device types.
            return _isOpen = true;
        }

        /// <summary>
        /// 通过IO设备写入数据.
        /// </summary>
        /// <param name="data">待写入的数据缓冲.</param>
        /// <returns>成功写入的字节数.</returns>
        public static int Write(byte[] data)
        {
            int iResult = 0;
            // Returns -1 without writing when no device is open; data must not be null, since
            // every branch reads its Length.
            if (!isOpen)
                return -1;

            // For the DLL paths the native return value is passed back unchanged.
            switch(iOType)
            {
                case IOType.COM: // 串口
                    {
                        if(useDLLCom)
                        {
                            iResult = WriteCom(handle, data, data.Length);
                        }
                        else
                        {
                            try
                            {
                                serialPort.Write(data, 0, data.Length);
                                // SerialPort.Write either writes the whole buffer or throws, so
                                // success reports the full length and any exception reports -1.
                                iResult = data.Length;
                            }
                            catch (Exception)
                            {
                                iResult = -1;
                            }
                        }
                        break;
                    }
                case IOType.Net:// 网络
                    {
                        iResult = WriteToNetPort(handle, data, data.Length);
                        break;
                    }
                case IOType.USB:// USB
                    {
                        iResult = WriteUsb(handle, data, data.Length);
                        break;
                    }

            }// end switch

            return iResult;
        }
    }
}
