// Stand-in for the door lock device: the link. The IrDA stand-in (stubs/InTheHand) reaches the
// lock over TCP on loopback; each connection is served by the lock's protocol on its own thread.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LockStandIn
{
    /// <summary>
    /// A protocol the lock speaks; Serve answers one connection until it ends.
    /// </summary>
    public interface ILockProtocol
    {
        void Serve(Stream stream);
    }

    public class LockServer
    {
        /// <summary>
        /// Reads count bytes, or returns null when the connection ends first.
        /// </summary>
        internal static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(data, read, count - read)) <= 0)
                    return null;
            return data;
        }

        private readonly ILockProtocol m_Protocol;
        private TcpListener m_Listener;

        public LockServer(ILockProtocol protocol)
        {
            m_Protocol = protocol;
        }

        /// <summary>
        /// The port listened on; Start(0) takes a free one.
        /// </summary>
        public int Port { get; private set; }

        public void Start(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            TcpListener listener = m_Listener;
            new Thread(() => AcceptLoop(listener)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (m_Listener != null)
            {
                m_Listener.Stop();
                m_Listener = null;
            }
        }

        private void AcceptLoop(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    m_Protocol.Serve(client.GetStream());
                }
                catch (IOException)
                {
                    // The PC dropped the link.
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }
}
