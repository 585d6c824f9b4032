/*
 * Connects the application to a mobile device through MonitorMobileInterface, over watched XML
 * files or TCP/IP, depending on the ConduitInterface given to the constructor.
 * OpenMobileConnection must run before any send, because it creates the interfaces and wires their
 * events to this class's handlers. In file mode, a command file and its data file arrive
 * separately, and four semaphores shared by ProcessRequestCMD and ProcessRequestData make the
 * data's handler run before the command's. Replies go out through WriteRemotingRequest, which
 * either rewrites two response files or sends over IP one call at a time.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace EVVETIA.TalveVel.BLayer
{
    public class MobileManager: IDisposable
    {
        #region private members

        /// <summary>
        /// Handles command traffic in file mode and all traffic in IP mode.
        /// </summary>
        private MonitorMobileInterface MobileReqInterface; 
		/// <summary>
		/// Created only in the file modes, so in IP modes it stays null.
		/// </summary>
		private MonitorMobileInterface MobileReqDataInterface; 
        private ConduitInterface CurrentConduitInterface = ConduitInterface.UseFileConduitClient;
        private string MobileInterfaceFolder = "C:\\MobileInterface";

        private string MobileReqFileName = "MobileReqInterface.xml";
		private string MobileReqDataFileName = "MobileReqInterfaceData.xml";
		private string MobileResponseFileName = "MobileResponseInterface.xml";
		private string MobileResponseDataFileName = "MobileResponseDataInterface.xml";
		private string MobileReqFileExtension = "xml";

		/// <summary>
		/// The two gates start open at 1 so that one command and one data message can enter at a
		/// time.
		/// </summary>
		private System.Threading.Semaphore RequestCMDReceived = new System.Threading.Semaphore(1,1);
		private System.Threading.Semaphore RequestDATAReceived = new System.Threading.Semaphore(1,1);
		/// <summary>
		/// Starts at 0, so a command blocks until ProcessRequestData releases it once the data has
		/// been handled.
		/// </summary>
		private System.Threading.Semaphore RequestDATAReady = new System.Threading.Semaphore(0,1);
		/// <summary>
		/// Starts at 0, so the data handler cannot reopen its gate until the command has been
		/// handled.
		/// </summary>
		private System.Threading.Semaphore RequestCMDSendCompleted = new System.Threading.Semaphore(0,1);
        /// <summary>
        /// Lets only one IP send run at a time across threads.
        /// </summary>
        private System.Threading.Semaphore RequestSendCMD = new System.Threading.Semaphore(1, 1);

        private bool bUseSendThreading = true;
        private string m_serverIp = "127.0.0.1";
        private int m_Port = 695;

        #endregion

		public MobileManager(ConduitInterface eConduitInterface)
		{
			CurrentConduitInterface = eConduitInterface;
		}

        #region public methods

		public void Dispose()
		{
			if(MobileReqInterface != null)
				MobileReqInterface.Dispose();
			if(MobileReqDataInterface != null)
				MobileReqDataInterface.Dispose();
		}
		public void WriteDebugOutput(string s)
		{
		}

        /// <summary>
        /// These setters only affect interfaces created by a later OpenMobileConnection, while the
        /// response file names are read again on every WriteFileRemotingRequest.
        /// </summary>
        public void SetMobileSynchDirectory(string SynchDirectory)
        {
            MobileInterfaceFolder = SynchDirectory;
        }
        public void SetMobileRequestCMDFileName(string sName)
        {
            MobileReqFileName = sName;
        }
        public void SetMobileRequestDATAFileName(string sName)
        {
            MobileReqDataFileName = sName;
        }
        public void SetMobileResponseCMDFileName(string sName)
        {
            MobileResponseFileName = sName;
        }
        public void SetMobileResponseDATAFileName(string sName)
        {
            MobileResponseDataFileName = sName;
        }

		/// <summary>
		/// ProcMsgData is used only in the file modes and ProcMobileConnectedStatus only in the IP
		/// server mode, so the other modes ignore them.
		/// </summary>
		public void OpenMobileConnection(ProcessMessageEventHandler ProcMsg, ProcessMessageEventHandler ProcMsgData, ProcessMessageEventHandler ProcMobileConnectedStatus)
		{

			switch(CurrentConduitInterface)
			{
				case ConduitInterface.UseFileConduitServer:					
				case ConduitInterface.UseFileConduitClient:
					MobileReqInterface = new MonitorMobileInterface(MobileInterfaceFolder ,MobileReqFileName, MobileReqFileExtension);
                    MobileReqDataInterface = new MonitorMobileInterface(MobileInterfaceFolder, MobileReqDataFileName, MobileReqFileExtension);
					// The data file goes to ProcessRequestData and the command file to
					// ProcessRequestCMD, where the semaphores keep each command behind its data.
					MobileReqDataInterface.RequestFromMobileEvent +=new RequestMobileMessageEventHandler(this.ProcessRequestData);
                    MobileReqDataInterface.ProcessMessageEvent += new ProcessMessageEventHandler(ProcMsgData.Invoke);
                    MobileReqInterface.ProcessMessageEvent += new ProcessMessageEventHandler(ProcMsg.Invoke);
                    MobileReqInterface.RequestFromMobileEvent += new RequestMobileMessageEventHandler(this.ProcessRequestCMD);
					break;

                case ConduitInterface.UserIPConduitClient:
                    MobileReqInterface = new MonitorMobileInterface();
                    MobileReqInterface.RequestFromMobileEvent += new RequestMobileMessageEventHandler(this.ProcessServerResponse);
                    MobileReqInterface.ProcessMessageEvent += new ProcessMessageEventHandler(ProcMsg.Invoke);
                    // As a client it sends to m_serverIp:m_Port, so ServerPort must be set before
                    // this call.
                    MobileReqInterface.ClientSendPort = m_Port;
                    MobileReqInterface.ServerIP = m_serverIp;
                    break;

				case ConduitInterface.UserIPConduitServer:
                    MobileReqInterface = new MonitorMobileInterface(m_Port);
                    MobileReqInterface.RequestFromMobileEvent += new RequestMobileMessageEventHandler(this.ProcessClientRequest);
                    MobileReqInterface.ProcessMessageEvent += new ProcessMessageEventHandler(ProcMsg.Invoke);
					// As a server it listens on m_Port for client requests, which
					// ProcessClientRequest passes straight on.
					MobileReqInterface.InitializeListeners(m_Port);									

                    string sPath = EVVETIA.GEN.Tools.MobileAppInfo.AppPath;
                    // The two status files report connect (true) and disconnect (false) through
                    // the same handler.
                    MobileReqInterface.MonitorActiveSyncFile(sPath,"ACTIVESYNCSTATUSCONNECTED.DAT","DAT",true,ProcMobileConnectedStatus);
                    MobileReqInterface.MonitorActiveSyncFile(sPath, "ACTIVESYNCSTATUSDISCONNECTED.DAT", "DAT", false,ProcMobileConnectedStatus);
					break;
					
			}
		}

        /// <summary>
        /// Passes the message on to the handler the interface supplies, if there is one, and
        /// ProcessClientRequest below does the same for the server side.
        /// </summary>
        void ProcessServerResponse(string lRequestMessageCMD, byte[] lRequestMessageDATA, ProcessMessageEventHandler ProcMsg)
        {
            if (ProcMsg != null)
            {
                ProcMsg(lRequestMessageCMD, lRequestMessageDATA);

            }
        }
        void ProcessClientRequest(string lRequestMessageCMD, byte[] lRequestMessageDATA, ProcessMessageEventHandler ProcMsg)
        {
            if (ProcMsg != null)
            {
                ProcMsg(lRequestMessageCMD, lRequestMessageDATA);

            }
        }
		/// <summary>
		/// The wait on RequestDATAReady means that a command arriving before its data blocks here
		/// until ProcessRequestData has parsed that data. The handler then gets the command with
		/// null data.
		/// </summary>
		void ProcessRequestCMD(string RequestCmd, byte[] RequestData, ProcessMessageEventHandler ProcMsg)
		{
            bool bReturn = false;
			//if command file is available, release and then signal the SendCompletedEvent 
			//to signal any listeners that may be waiting for synchronization.
			//this will ensure that all responses have been completed 
			//before processing the next command
			WriteDebugOutput("COMMAND: BEFORE RequestCommandReceived WAIT");
			bReturn = RequestCMDReceived.WaitOne();
			if (bReturn)
			{
				WriteDebugOutput("COMMAND: AFTER RequestCommandReceived WAIT");

				WriteDebugOutput("COMMAND: BEFORE RequestDATAReady WAIT");
				bReturn = RequestDATAReady.WaitOne();
				if (bReturn)
				{
					WriteDebugOutput("COMMAND: AFTER RequestDATAReady WAIT");

                    if (ProcMsg != null)
                    {
                        ProcMsg(RequestCmd, null);
                    }
					
					WriteDebugOutput("COMMAND: BEFORE RequestCMDSendCompleted RELEASE");
					// Lets the waiting data handler reopen RequestDATAReceived for the next data
					// file.
					RequestCMDSendCompleted.Release();
					WriteDebugOutput("COMMAND: AFTER RequestCMDSendCompleted RELEASE");

					WriteDebugOutput("COMMAND: BEFORE RequestCommandReceived RELEASE");
					RequestCMDReceived.Release();
					WriteDebugOutput("COMMAND: AFTER RequestCommandReceived RELEASE");
				}
			}
		}

        /// <summary>
        /// The data text arrives in the first parameter and reaches the handler with null bytes.
        /// The handler then blocks until the matching command completes, so a second data file
        /// cannot overwrite parsed data that has not been used yet.
        /// </summary>
        void ProcessRequestData(string RequestData, byte[] Dummystring, ProcessMessageEventHandler ProcMsg)
        {
            bool bReturn = false;

			WriteDebugOutput("DATA: BEFORE RequestDATAReceived WAIT");
			bReturn = RequestDATAReceived.WaitOne();
			if (bReturn)
			{
				WriteDebugOutput("DATA: AFTER RequestDATAReceived WAIT");

                WriteDebugOutput("DATA: PROCESSING - PARSING REQUESTED DATA ");

                if (ProcMsg != null)
                {
                    ProcMsg(RequestData, null);
                }
				WriteDebugOutput("DATA: BEFORE RequestDATAReady RELEASE");
				// Lets the pending or next command in ProcessRequestCMD go ahead.
				RequestDATAReady.Release();
				WriteDebugOutput("DATA: AFTER RequestDATAReady RELEASE");

				WriteDebugOutput("DATA: BEFORE RequestCMDSendCompleted WAIT");
				bReturn = RequestCMDSendCompleted.WaitOne();
				if (bReturn)
				{
					WriteDebugOutput("DATA: AFTER RequestCMDSendCompleted WAIT");

					WriteDebugOutput("DATA: BEFORE RequestDATAReceived RELEASE");
					RequestDATAReceived.Release();
					WriteDebugOutput("DATA: AFTER RequestDATAReceived RELEASE");
				}
			}	
		}
        /// <summary>
        /// Setting this forwards the value only to an interface that already exists;
        /// OpenMobileConnection does not copy it to the interface it creates.
        /// </summary>
        public bool UseAsyncSend
        {
            set
            {
                bUseSendThreading = value;
                if (MobileReqInterface != null)
                    MobileReqInterface.UseSendThread = bUseSendThreading;
            }
            get { return bUseSendThreading; }
        }
        /// <summary>
        /// Unlike ServerPort, a change here is also pushed to a live interface.
        /// </summary>
        public string ServerIp { set { m_serverIp = value; if (MobileReqInterface !=null)MobileReqInterface.ServerIP = m_serverIp; } get { return m_serverIp; } }
        public int ServerPort { set { m_Port = value; }  get { return m_Port; } }
        /// <summary>
        /// Stores the reply the IP interface returns to a client. MobileReqInterface must already
        /// exist, because it is not checked for null here.
        /// </summary>
        public void SetServerResponse(string sMsgCMD, byte[] sMsgDATA)
        {
            MobileReqInterface.ClientResponseMessageCMD = sMsgCMD;
            MobileReqInterface.ClientResponseMessageDATA = sMsgDATA;
        }
        /// <summary>
        /// Overwrites both response files, each built as trimmed folder + "\" + trimmed name, e.g.
        /// "C:\MobileInterface\MobileResponseInterface.xml". The command text is written before the
        /// data text.
        /// </summary>
        public bool WriteFileRemotingRequest(string sMsg, string sMsgData, ref string sErrorMsg)
        {
            System.IO.StreamWriter fileResponse = null;
            System.IO.StreamWriter fileResponseData = null;
            try
            {

                fileResponse = new System.IO.StreamWriter(MobileInterfaceFolder.Trim() + @"\" + MobileResponseFileName.Trim(), false);
                fileResponse.AutoFlush = true;
                fileResponse.WriteLine(sMsg);
                fileResponse.Close();

                fileResponseData = new System.IO.StreamWriter(MobileInterfaceFolder.Trim() + @"\" + MobileResponseDataFileName.Trim(), false);
                fileResponseData.AutoFlush = true;
                fileResponseData.WriteLine(sMsgData);
                fileResponseData.Close();

            }
            catch (System.IO.IOException e)
            {
                string tempString = e.Message;
                return false;
            }
            finally
            {
                if (fileResponse != null)
                    fileResponse.Close();
                fileResponse = null;

            }
            return true;

        }
        public bool WriteRemotingRequest(string sCmdMsg, byte[] sMsgData, ref string sErrorMsg)
        {
            switch (CurrentConduitInterface)
            {
                case ConduitInterface.UseFileConduitServer:
                case ConduitInterface.UseFileConduitClient:
                    // The bytes are decoded as ASCII, so a byte above 127 becomes '?', and
                    // sMsgData must not be null.
                    return WriteFileRemotingRequest(sCmdMsg, Encoding.ASCII.GetString(sMsgData, 0, sMsgData.Length), ref sErrorMsg);

                case ConduitInterface.UserIPConduitServer:
                case ConduitInterface.UserIPConduitClient:
                    bool bReturn = false;
                    {
                        // Holding RequestSendCMD keeps concurrent callers from interleaving
                        // commands on the same connection.
                        RequestSendCMD.WaitOne();
                        bReturn = MobileReqInterface.WriteIPRemotingRequest(sCmdMsg, sMsgData);
                        if (!bReturn)
                        {
                            sErrorMsg = "IP Communication Error: Command " + sCmdMsg + " failed";
                        }
                        RequestSendCMD.Release();
                        return bReturn;
                    }
                // An unrecognised conduit value sends nothing and reports failure.
                default:
                    return false;
            }
        }
       
		#endregion
    }
}
