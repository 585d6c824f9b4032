// Stand-in for the IrDA library (InTheHand.Net, 32feet), which is not served and whose IrLMP
// sockets Mono refuses. It has only the members TalveVel's LockInterface calls. "Discovering" and
// "connecting" reach the lock stand-in (stubs/LockStandIn) over TCP at the address in the program's
// setting IrDALockAddress ("host:port", default 127.0.0.1:7000); the stream handed back is the TCP
// connection's NetworkStream.
using System;
using System.Configuration;
using System.Net.Sockets;

namespace InTheHand.Net
{
    /// <summary>
    /// An IrDA address; the program only declares and clears a field of this type.
    /// </summary>
    public class IrDAEndPoint
    {
    }
}

namespace InTheHand.Net.Sockets
{
    /// <summary>
    /// The IrDA socket option level (System.Net.Sockets.SocketOptionLevel has no IrLmp member).
    /// </summary>
    public static class IrDASocketOptionLevel
    {
        public const SocketOptionLevel IrLmp = (SocketOptionLevel)255;
    }

    /// <summary>
    /// A device found by DiscoverDevices; the program only counts them.
    /// </summary>
    public class IrDADeviceInfo
    {
    }

    /// <summary>
    /// The client's socket as the program uses it: an IrLMP option that has no meaning over TCP,
    /// the connected state and the shutdown before closing.
    /// </summary>
    public class IrDAClientSocket
    {
        private readonly IrDAClient m_Owner;

        internal IrDAClientSocket(IrDAClient owner)
        {
            m_Owner = owner;
        }

        public void SetSocketOption(SocketOptionLevel optionLevel, SocketOptionName optionName, int optionValue)
        {
        }

        public bool Connected
        {
            get { return m_Owner.Tcp != null && m_Owner.Tcp.Connected; }
        }

        public void Shutdown(SocketShutdown how)
        {
            if (Connected)
                m_Owner.Tcp.Client.Shutdown(how);
        }
    }

    public class IrDAClient : IDisposable
    {
        private const string AddressSetting = "IrDALockAddress";
        private const string DefaultHost = "127.0.0.1";
        private const int DefaultPort = 7000;

        private readonly string m_Host;
        private readonly int m_Port;

        internal TcpClient Tcp;

        public IrDAClient()
        {
            Client = new IrDAClientSocket(this);
            m_Host = DefaultHost;
            m_Port = DefaultPort;
            // "host:port"; a missing or malformed setting keeps the default.
            string address = ConfigurationManager.AppSettings[AddressSetting];
            int colon = address == null ? -1 : address.LastIndexOf(':');
            int port;
            if (colon > 0 && int.TryParse(address.Substring(colon + 1), out port))
            {
                m_Host = address.Substring(0, colon);
                m_Port = port;
            }
        }

        public IrDAClientSocket Client { get; private set; }

        /// <summary>
        /// One device when the lock stand-in accepts a TCP connection, none otherwise.
        /// </summary>
        public IrDADeviceInfo[] DiscoverDevices()
        {
            try
            {
                using (TcpClient probe = new TcpClient(m_Host, m_Port))
                {
                    return new IrDADeviceInfo[] { new IrDADeviceInfo() };
                }
            }
            catch (SocketException)
            {
                return new IrDADeviceInfo[0];
            }
        }

        /// <summary>
        /// The IrDA service name is ignored; the connection goes to the lock stand-in.
        /// </summary>
        public IAsyncResult BeginConnect(string service, AsyncCallback requestCallback, object state)
        {
            Tcp = new TcpClient();
            return Tcp.BeginConnect(m_Host, m_Port, requestCallback, state);
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            Tcp.EndConnect(asyncResult);
        }

        public NetworkStream GetStream()
        {
            return Tcp.GetStream();
        }

        public void Close()
        {
            if (Tcp != null)
            {
                Tcp.Close();
                Tcp = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
