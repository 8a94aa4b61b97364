/* Stand-in for the printer maker's native JsPrinterDll.dll, built as libJsPrinterDll.so so that
   IOCtrl's DllImport calls run under Mono. It is not the maker's DLL: only the functions that
   IOCtrl calls. USB and serial ports are played by files in the working directory named after
   the port ("USB", or the name OpenComA receives, such as "COM3" or "\\.\COM12"); writes append
   to them. The network port is a real TCP connection. Each open returns a handle above 0, or -1
   when it fails. */
#include <arpa/inet.h>
#include <fcntl.h>
#include <poll.h>
#include <sys/socket.h>
#include <unistd.h>

static int OpenDevice(const char *name)
{
    return open(name, O_WRONLY | O_CREAT | O_APPEND, 0644);
}

int InitNetSev(void) { return 1; }

int OpenUsb(void) { return OpenDevice("USB"); }
int WriteUsb(int hUsb, const void *sendBuffer, int bufferSize) { return write(hUsb, sendBuffer, bufferSize); }
int CloseUsb(int hUsb) { return close(hUsb) == 0; }

int OpenComA(const char *portName, int BaudRate) { return OpenDevice(portName); }
int WriteCom(int hCom, const void *sendBuffer, int bufferSize) { return write(hCom, sendBuffer, bufferSize); }
int CloseCom(int hCom) { return close(hCom) == 0; }

int ConnectNetPortByIp(const char *ip, int port, int Timeout)
{
    struct sockaddr_in address = { .sin_family = AF_INET, .sin_port = htons(port) };
    if (inet_pton(AF_INET, ip, &address.sin_addr) != 1)
        return -1;

    int fs = socket(AF_INET, SOCK_STREAM, 0);
    fcntl(fs, F_SETFL, O_NONBLOCK);
    connect(fs, (struct sockaddr *)&address, sizeof address);
    struct pollfd connecting = { .fd = fs, .events = POLLOUT };
    int error = 1;
    socklen_t size = sizeof error;
    if (poll(&connecting, 1, Timeout) == 1)
        getsockopt(fs, SOL_SOCKET, SO_ERROR, &error, &size);
    if (error)
    {
        close(fs);
        return -1;
    }
    fcntl(fs, F_SETFL, 0);
    return fs;
}

int WriteToNetPort(int fs, const void *SendBuf, int SendBufSize) { return send(fs, SendBuf, SendBufSize, MSG_NOSIGNAL); }
int CloseNetPor(int fs) { return close(fs) == 0; }
