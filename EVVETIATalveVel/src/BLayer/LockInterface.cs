/*
 * Provides the shared base for talking to a lock over an IrDA link. Derived classes implement the
 * lock operations themselves (firmware update, programming, config read, audit, diagnostics); this
 * class supplies the connection, the stream, the I/O buffers, progress reporting and cancellation
 * checks. IrDASocketConnect first discovers exactly one device. It then connects asynchronously,
 * waiting on a static event that ConnectRequestCallback signals, and finally opens m_IrStream.
 * WriteIrDA drains stale bytes and sends m_IOWriteBuffer. Errors are collected in a ref ErrorInfo,
 * and most steps do nothing once ErrorDetected is set, so callers can chain calls and check the
 * result once at the end.
 */
namespace EVVETIA.TalveVel.BLayer
{
    using System;
    using System.Net.Sockets;
    using System.Threading;
    using EVVETIA.EPLEX.BLayer.EPLEXTools;
    using EVVETIA.GEN.Tools;
    using InTheHand.Net;
    using InTheHand.Net.Sockets;

    public abstract class LockInterface : ILockInterface, IDisposable
    {
        public string eblEmberFWPath = string.Empty;
        public string s19BLFilePath = string.Empty;
        public string s19FWFilePath = string.Empty;
        public string a90RFFilePath = string.Empty;
        public delegate bool OverallFeedbackDelegate(int percent, string msg);
        /// <summary>
        /// The handler returns a bool; the overload of ShowOverallProgressIfEnabled that takes an
        /// ErrorInfo records a false return as a cancellation by the operator.
        /// </summary>
        public LockInterface.OverallFeedbackDelegate ShowOverallProgress;
        public delegate void TaskFeedbackDelegate(int percent);
        public LockInterface.TaskFeedbackDelegate ShowTaskProgress;
        public SetLableDelegate SetLabel;
        public GeneralNotificationWithErrorInfo ThreadComplete;
        protected IrDAClient m_IrDAClient;
        protected IrDAEndPoint m_IrDAEndPoint;
        protected NetworkStream m_IrStream;
        protected byte[] m_IOWriteBuffer;	// must be set to correct size in derived class
        protected byte[] m_IOReadBuffer;
        protected LockFunctions m_LF;
        protected bool m_OverwriteDoorID;
        protected bool m_OverwriteLockType;
        protected bool m_OverwriteLockFunction;
        /// <summary>
        /// Bound to a static method, so the callback cannot reach instance state; it gets the
        /// client from the async state and signals the static event.
        /// </summary>
        protected AsyncCallback del_AsyncCallback = new AsyncCallback(ConnectRequestCallback);
        /// <summary>
        /// Static so the static callback can reach it, which means all instances share one event;
        /// each IrDASocketConnect call replaces it with a new one.
        /// </summary>
        protected static ManualResetEvent m_IRConnectEvent;
        /// <summary>
        /// Last message and percentage sent to ShowOverallProgress, kept so the single-argument
        /// overloads can resend the value they were not given.
        /// </summary>
        private string m_msg = string.Empty;
        /// <summary>
        /// Must be set before CheckForCancel runs; the operation counts as cancelled when no count
        /// can be taken from it within 100 ms.
        /// </summary>
        public Semaphore semCheckCancel;
        private int m_val = 0;
        // Abstract Methods
        public abstract void PerformUpdateFW(int FileIndex, ref ErrorInfo EI, string strFilePath);
        public abstract void PerformProgramLock(bool OverwriteDoorID, bool OverwriteLockType, bool OverwriteLockFunction, ref ErrorInfo EI);
        /// <summary>
        /// Does nothing here; only derived classes that override it act on SendAllUsers.
        /// </summary>
        public virtual void PerformProgramLock(bool OverwriteDoorID, bool OverwriteLockType, bool OverwriteLockFunction, bool SendAllUsers, ref ErrorInfo EI) { }
        public abstract void PerformReadConfig(out LockConfigInfo LCI, ref ErrorInfo EI);
        public abstract void PerformLockAudit(int EventsRequested, int Offset, ref ErrorInfo EI, EPLEXLockFamilies eLockType);
        public abstract void PerformDiagnosticAction(ref LockDiagnosticBase LD, DiagnosticActions DA, ref ErrorInfo EI, ref bool bDiagnosticSupported);
        protected abstract void Disconnect(ConnectionModes CM, ref ErrorInfo EI);
        public abstract string AuditTimeStamp { get; }
        public abstract string ConnectedDoorName { get; }
        public abstract string ConnectedDoorGroupName { get; }

        // Methods
        protected void CheckForCancel(ref ErrorInfo EI)
        {
            if (!EI.ErrorDetected)
            {
                // The count is released again at once, so this check only tests whether a count is
                // available and does not use it up.
                bool bTest = semCheckCancel.WaitOne(100, false);

                if (bTest == true)
                {
                    semCheckCancel.Release();
                }
                else
                {
                    EI.SetIfClear("Operation Cancelled", ErrorInfo.ErrorTypes.CancelledByOperator);
                }
            }
        }

        /// <summary>
        /// Unlike CloseIR, this neither shuts down a connected socket nor catches exceptions from
        /// Close.
        /// </summary>
        public void Dispose()
        {
            m_IrDAEndPoint = null;
            if (m_IrDAClient != null)
            {
                m_IrDAClient.Close();
                m_IrDAClient.Dispose();
                m_IrDAClient = null;
            }

            if (m_IrStream != null)
            {
                m_IrStream.Close();
                m_IrStream.Dispose();
                m_IrStream = null;
            }
        }

        /// <summary>
        /// Resends the last stored percentage with the new message; the message is stored only when
        /// a handler exists, and the handler's result is ignored.
        /// </summary>
        protected void ShowOverallProgressIfEnabled(string msg)
        {
            if (ShowOverallProgress != null)
            {
                ShowOverallProgress(m_val, msg);
                m_msg = msg;
            }
        }
        protected void ShowOverallProgressIfEnabled(int val)
        {
            if (ShowOverallProgress != null)
            {
                ShowOverallProgress(val, m_msg);
                m_val = val;
            }
        }
        /// <summary>
        /// Returns the handler's answer, or true when no handler is attached.
        /// </summary>
        protected bool ShowOverallProgressIfEnabled(int val, string msg)
        {
            bool res = true;
            if (ShowOverallProgress != null)
            {
                res = ShowOverallProgress(val, msg);
                m_val = val;
                m_msg = msg;
            }
            return res;
        }
        /// <summary>
        /// Same as the overload above, but a false answer from the handler is also recorded in EI
        /// as a cancellation.
        /// </summary>
        protected bool ShowOverallProgressIfEnabled(int val, string msg, ref ErrorInfo EI)
        {
            bool res = true;
            if (ShowOverallProgress != null)
            {
                res = ShowOverallProgress(val, msg);
                if (!res)
                {
                    EI.SetIfClear("Operation Cancelled", ErrorInfo.ErrorTypes.CancelledByOperator);
                }
                m_val = val;
                m_msg = msg;
            }
            return res;
        }
        protected void ShowTaskProgressIfEnabled(int val)
        {
            // Clamps the value to 0..100 before reporting it, so 150 is reported as 100 and -5 as
            // 0.
            if (val > 100)
            {
                val = 100;
            }
            else if (val < 0)
            {
                val = 0;
            }

            if (ShowTaskProgress != null)
            {
                ShowTaskProgress(val);
            }
        }
        public void CloseIR()
        {
            // toss out the last endpoint used so 2 wands can be used alternately
            m_IrDAEndPoint = null;

            // Exceptions are logged and not rethrown, so callers and the finalizer carry on. If
            // one is thrown partway through, the fields after it keep their references.
            try
            {
                if (m_IrDAClient != null)
                {
                    // Shutdown is only attempted on a connected socket, because shutting down a
                    // socket that is not connected raises a SocketException.
                    if (m_IrDAClient.Client.Connected)
                    {
                        m_IrDAClient.Client.Shutdown(SocketShutdown.Both);
                    }

                    m_IrDAClient.Close();
                    m_IrDAClient.Dispose();
                    m_IrDAClient = null;
                }

                if (m_IrStream != null)
                {
                    m_IrStream.Close();
                    m_IrStream.Dispose();
                    m_IrStream = null;
                }
            }
            catch (System.Net.Sockets.SocketException e)
            {
                LogMessages m = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                m.LogError("SocketException in CloseIR: " + e.Message);
            }
            catch (System.ObjectDisposedException ex)
            {
                LogMessages m = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                m.LogError("ObjectDisposedException in CloseIR: " + ex.Message);
            }
            catch (System.Exception exc)
            {
                LogMessages m = new LogMessages("E-Plex PCMU", "E-Plex PCMU");
                m.LogError("Unknown Exception in CloseIR: " + exc.Message);
            }
        }
        /// <summary>
        /// Every exception is swallowed, which leaves the event unsignalled, so IrDASocketConnect
        /// ends by hitting its 10-second wait and reports an Ir Connect Timeout.
        /// </summary>
        protected static void ConnectRequestCallback(IAsyncResult ar)
        {
            try
            {
                IrDAClient client = (IrDAClient)ar.AsyncState;
                // Complete the async connection.
                client.EndConnect(ar);

                // Signal that we're done so the main thread can continue.
                m_IRConnectEvent.Set();
            }
            catch (SocketException)
            {
            }
            catch (NullReferenceException)
            {
            }
            catch
            {
            }
        }
        protected void IrDASocketConnect(ref ErrorInfo EI)
        {
            // A fresh event for each connection attempt, so a signal left over from an earlier
            // attempt cannot satisfy this one.
            m_IRConnectEvent = new ManualResetEvent(false);

            // The service name passed to BeginConnect.
            string cmdClaimWand = "IrDA:IrCOMM";

            // This limit covers only the discovery loop; the connect wait below adds its own 10000
            // ms, so a full attempt can take about 20 seconds.
            TimeSpan IrCOMMConnectTimeout = new TimeSpan(0, 0, 10);  // 10 seconds
            IrDADeviceInfo[] IrClients = null;
            bool FoundIR = false;


            try
            {
                ShowTaskProgressIfEnabled((0));
                m_IrStream = null;
                m_IrDAClient = new InTheHand.Net.Sockets.IrDAClient();
                m_IrDAClient.Client.SetSocketOption(IrDASocketOptionLevel.IrLmp, (SocketOptionName)22, 1);

                // discover available IR clients for a period of time
                DateTime StartTime = System.DateTime.Now;
                // Each pass sleeps 1 second before discovering, so the first check happens after 1
                // s and roughly ten attempts fit within the timeout.
                while (!FoundIR && ((System.DateTime.Now - StartTime) < IrCOMMConnectTimeout))
                {
                    System.Threading.Thread.Sleep(1000);
                    IrClients = m_IrDAClient.DiscoverDevices();

                    if ((IrClients != null) && (IrClients.Length > 0))
                    {
                        FoundIR = true;
                    }
                }

                if (!FoundIR)
                {
                    EI.SetIfClear("No IrDA connection was detected", ErrorInfo.ErrorTypes.NoIrDADetected);
                }

                if (!EI.ErrorDetected)
                {
                    // IrClients is non-null here because FoundIR was set. Exactly one device is
                    // required; two or more are reported as an error.
                    if (IrClients.Length > 1)
                    {
                        EI.SetIfClear("Unable to proceed - Multiple IrDA connections were detected", ErrorInfo.ErrorTypes.Unspecified);
                    }
                }

                if (!EI.ErrorDetected)
                {
                    // The task progress steps 0, 33, 66 and 100 mark discovery, connect, stream
                    // and done.
                    ShowTaskProgressIfEnabled((33));
                    // The client is passed as the async state so the static callback can call
                    // EndConnect on it.
                    m_IRConnectEvent.Reset();
                    m_IrDAClient.BeginConnect(cmdClaimWand, del_AsyncCallback, m_IrDAClient);
                    bool Connected = m_IRConnectEvent.WaitOne(10000, false);
                    if (!Connected)
                    {
                        EI.SetIfClear("Ir Connect Timeout", ErrorInfo.ErrorTypes.IRConnectTimeout);
                        m_IRConnectEvent.Set();
                    }
                }

                if (!EI.ErrorDetected)
                {
                    ShowTaskProgressIfEnabled((66));
                    m_IrStream = m_IrDAClient.GetStream();
                    if (m_IrStream == null)
                    {
                        EI.SetIfClear("Unable to get IRStream from IrDA connection");
                    }
                    else
                    {
                        ShowTaskProgressIfEnabled((100));
                        Thread.Sleep(500);
                    }
                }
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // NetworkDown is reported as no device detected; any other socket error keeps its
                // own message.
                if (e.SocketErrorCode == SocketError.NetworkDown)
                {
                    EI.SetIfClear("No IrDA Device was detected", ErrorInfo.ErrorTypes.SocketException);
                }
                else
                {
                    EI.SetIfClear(e.Message, ErrorInfo.ErrorTypes.SocketException);
                }
            }
            catch (System.Exception ex)
            {
                EI.SetIfClear("Unknown Exception: " + ex.Message, ErrorInfo.ErrorTypes.Unspecified);
            }
        }
        /// <summary>
        /// Expects buf[0] to hold a count n and the buffer to be exactly n+1 bytes long. It XORs
        /// bytes 0..n-1, so the count byte is included and the last byte is left out. Example: {3,
        /// 0x10, 0x20, x} gives 0x03^0x10^0x20 = 0x33. Returns 0 on error.
        /// </summary>
        protected byte CalcLRC(byte[] buf, ref ErrorInfo EI)
        {
            byte ret = (byte)'\0';
            byte ii = (byte)'\0';

            try
            {
                // An empty buffer throws IndexOutOfRangeException at buf[0]; that exception is
                // caught below and recorded in EI.
                if (buf.Length != Convert.ToInt32(buf[0]) + 1)
                {
                    EI.SetIfClear("Invalid buffer passed to CalcLRC", ErrorInfo.ErrorTypes.Unspecified);
                }

                if (!EI.ErrorDetected)
                {
                    for (; ii < buf[0]; ii++)
                    {
                        ret ^= buf[(int)ii];
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                EI.SetIfClear("IndexOutOfRangeException in CalcLRC", ErrorInfo.ErrorTypes.IndexOutOfRangeException);
            }

            return ret;
        }
        /// <summary>
        /// Sends the whole m_IOWriteBuffer over m_IrStream, which IrDASocketConnect must already
        /// have opened; a null stream ends up in the NullReferenceException branch.
        /// </summary>
        public void WriteIrDA(ref ErrorInfo EI)
        {
            try
            {
                if (!EI.ErrorDetected)
                {
                    // sometimes after IrStream is connected garbage is left in the stream
                    // to make sure we don't get out of synch, read the stream first 
                    byte[] GarbageBuf = new byte[1];
                    // Reads one byte at a time until no data is left, discarding it all.
                    while (m_IrStream.DataAvailable)
                    {
                        m_IrStream.Read(GarbageBuf, 0, 1);
                    }

                    m_IrStream.Write(m_IOWriteBuffer, 0, m_IOWriteBuffer.Length);
                }
            }
            catch (ObjectDisposedException)
            {
                EI.SetIfClear("ObjectDisposedException occurred during IR Write", ErrorInfo.ErrorTypes.TimeoutException);
            }
            catch (TimeoutException)
            {
                EI.SetIfClear("Timeout Exception occurred during IR Write", ErrorInfo.ErrorTypes.TimeoutException);
                // The stream is closed but the field keeps its reference, so later writes throw
                // ObjectDisposedException and land in the first catch.
                m_IrStream.Close();
            }
            catch (System.IO.IOException)
            {
                EI.SetIfClear("IO Exception occurred during IR Write", ErrorInfo.ErrorTypes.IOException);
                m_IrStream.Close();
            }
            catch (System.NullReferenceException)
            {
                EI.SetIfClear("Null Reference Exception occurred during IR Write", ErrorInfo.ErrorTypes.NullReferenceException);
            }
        }

        // Destructors
        ~LockInterface()
        {
            // CloseIR catches its own exceptions, so the finalizer does not throw.
            CloseIR();
        }
    }
}
