/*
 * Relays messages between this program and a MobileManager in one of four modes chosen at
 * construction: file-based client, file-based server, IP client or IP server. The constructor
 * hooks the caller's handlers onto two events, configures the manager for the mode, and opens the
 * connection with private callbacks from this class. In file server mode, each command is echoed
 * back wrapped in RESPONSE tags. In file client mode, the data callback keeps the last data string
 * in DataMsg and the command callback shows it. In IP server mode, requests and connection status
 * go to the subscriber events, and replies return through SetResponseToMobile.
 */
using System;
using System.Xml.Serialization;

namespace EVVETIA.TalveVel.BLayer
{
    public class EplexMobileConduit : IDisposable
    {
        //Subscriber methods
        public delegate void DispatchMessageEventHandler(string MsgCmd, byte[] MsgData);

        /// <summary>
        /// Raised only from ProcessMobileConnectedStatus, which the IP server mode alone hands to
        /// the manager.
        /// </summary>
        public event DispatchMessageEventHandler DispatchActiveSyncMessageEvent;
        /// <summary>
        /// Raised only from ProcessClientRequest, the IP server mode's request callback.
        /// </summary>
        public event DispatchMessageEventHandler DispatchMessageEvent;

        /// <summary>
        /// The request and response names are swapped between file client and file server, so each
        /// side's request file is the other side's response file. Both ends must use the same four
        /// names.
        /// </summary>
        private string MobileReqFileName = "MobileReqInterface.xml";
        private string MobileReqDataFileName = "MobileReqInterfaceData.xml";

        private string MobileResponseFileName = "MobileResponseInterface.xml";
        private string MobileResponseDataFileName = "MobileResponseDataInterface.xml";

        /// <summary>
        /// Sync folder for file client mode; file server mode replaces it with its own folder
        /// before use.
        /// </summary>
        private string MobileInterfaceFolder = @"\My Documents";
        /// <summary>
        /// Last data string received by a data callback. ProcessCMDMessageOnMobile shows it, so it
        /// holds whatever data arrived before that command.
        /// </summary>
        private string DataMsg = String.Empty;
        public MobileManager m_MobileManager = null;
        /// <summary>
        /// Default only; the constructor always overwrites it with the mode it is given.
        /// </summary>
        ConduitInterface MyConduit = ConduitInterface.UserIPConduitClient;

        /// <summary>
        /// A null handler is skipped, so that event simply has no subscriber until one is added.
        /// </summary>
        public EplexMobileConduit(ConduitInterface AConduit, DispatchMessageEventHandler MessageHandler,
                                DispatchMessageEventHandler ActiveSyncMsgHandler)
        {
            MyConduit = AConduit;

            if (ActiveSyncMsgHandler != null)
                this.DispatchActiveSyncMessageEvent += new DispatchMessageEventHandler(ActiveSyncMsgHandler);

            if (MessageHandler != null)
                this.DispatchMessageEvent += new DispatchMessageEventHandler(MessageHandler);

            // The manager gets the mode and must be configured by the switch before
            // OpenMobileConnection is called.
            m_MobileManager = new MobileManager(MyConduit);

            // A mode outside these four cases leaves the manager created but never opened.
            switch (MyConduit)
            {

                case ConduitInterface.UseFileConduitClient:

                    m_MobileManager.SetMobileSynchDirectory(MobileInterfaceFolder);

                    // The client writes its requests into the server's response-named files and
                    // reads its responses from the request-named ones.
                    m_MobileManager.SetMobileRequestCMDFileName(MobileResponseFileName);
                    m_MobileManager.SetMobileRequestDATAFileName(MobileResponseDataFileName);

                    m_MobileManager.SetMobileResponseCMDFileName(MobileReqFileName);
                    m_MobileManager.SetMobileResponseDATAFileName(MobileReqDataFileName);

                    // Arguments are the command callback, the data callback, and no status
                    // callback.
                    m_MobileManager.OpenMobileConnection(new ProcessMessageEventHandler(this.ProcessCMDMessageOnMobile),
                                                        new ProcessMessageEventHandler(this.ProcessCMDMessageDataOnMobile),
                                                        null);
                    break;


                case ConduitInterface.UseFileConduitServer:

                    MobileInterfaceFolder = @"C:\Documents and Settings\jdoe\My Documents\WM_jdoe1 My Documents";

                    m_MobileManager.SetMobileSynchDirectory(MobileInterfaceFolder);

                    m_MobileManager.SetMobileRequestCMDFileName(MobileReqFileName);
                    m_MobileManager.SetMobileRequestDATAFileName(MobileReqDataFileName);

                    m_MobileManager.SetMobileResponseCMDFileName(MobileResponseFileName);
                    m_MobileManager.SetMobileResponseDATAFileName(MobileResponseDataFileName);

                    m_MobileManager.OpenMobileConnection(new ProcessMessageEventHandler(this.ProcessCMDMessage),
                                                            new ProcessMessageEventHandler(this.ProcessCMDMessageData),
                                                            null);
                    break;

                case ConduitInterface.UserIPConduitClient:

                    // Both IP modes use port 695, so client and server agree without further
                    // setup.
                    m_MobileManager.ServerPort = 695;

                    m_MobileManager.OpenMobileConnection(new ProcessMessageEventHandler(this.ProcessServerResponse),
                                                                null,
                                                                null);

                    break;

                case ConduitInterface.UserIPConduitServer:

                    m_MobileManager.ServerPort = 695;

                    // Only the server mode passes a third callback, which receives connection
                    // status.
                    m_MobileManager.OpenMobileConnection(new ProcessMessageEventHandler(this.ProcessClientRequest),
                                                         null,
                                                         new ProcessMessageEventHandler(this.ProcessMobileConnectedStatus));

                    break;
            }

        }

        public void Dispose()
        {
            m_MobileManager.Dispose();
        }

        /// <summary>
        /// File server command handler. The response command and response data are both built from
        /// the incoming command; for example "MULogin" becomes
        /// "&lt;RESPONSE&gt;MULogin&lt;/RESPONSE&gt;" for each, and both are written back through
        /// WriteFileRemotingRequest. The byte argument is ignored.
        /// </summary>
        private void ProcessCMDMessage(string Msg, byte[] DummyData)
        {
            string ResponseCmd, ResponseData;
            string MSgResSend;

            string sthSerializeMsg = Msg;
            string sthSerializeResMsg = Msg;
            const string MSG_LOGIN = "MULogin";
            const string MSG_GETDOORLIST = "MUGetDoorList";
            const string MSG_UPDATEAUDITDOORLIST = "MUUpdateAuditDoorList";
            const string MSG_LOGOUT = "MULogout";

            switch (Msg)
            {
                case MSG_LOGIN:

                    break;

                case MSG_GETDOORLIST:

                    break;

                case MSG_UPDATEAUDITDOORLIST:

                    break;

                case MSG_LOGOUT:

                    break;

                default:

                    break;

            }

            ResponseCmd = string.Empty;
            ResponseData = string.Empty;

            ResponseCmd = "<RESPONSE>" + Msg + "</RESPONSE>";
            ResponseData = "<RESPONSE>" + sthSerializeResMsg + "</RESPONSE>";
            MSgResSend = string.Empty;


            m_MobileManager.WriteFileRemotingRequest(ResponseCmd, ResponseData, ref MSgResSend);

        }

        /// <summary>
        /// File server data handler; it stores the incoming string in DataMsg.
        /// </summary>
        private void ProcessCMDMessageData(string MsgData, byte[] Dummybytes)
        {
            string sthSerializeMsgData = MsgData;

            const string MSG_LOGIN = "MULoginData";
            const string MSG_GETDOORLIST = "MUGetDoorListData";
            const string MSG_UPDATEAUDITDOORLIST = "MUUpdateAuditDoorListData";
            const string MSG_LOGOUT = "MULogoutData";

            switch (MsgData)
            {

                case MSG_LOGIN:

                    break;

                case MSG_GETDOORLIST:
                    break;

                case MSG_UPDATEAUDITDOORLIST:
                    break;

                case MSG_LOGOUT:
                    break;

                default:

                    break;

            }

            DataMsg = MsgData;

        }

        private void ProcessServerResponse(string MsgResponseCMD, byte[] MsgResponseDATA)
        {


        }

        /// <summary>
        /// Entry point for a subscriber to answer a message received through DispatchMessageEvent;
        /// the reply goes straight to the manager.
        /// </summary>
        public void SetResponseToMobile(string MsgCMD, byte[] MsgDATA)
        {

            m_MobileManager.SetServerResponse(MsgCMD, MsgDATA);

        }

        private void ProcessMobileConnectedStatus(string MsgCMD, byte[] MsgDATA)
        {
            string strResponseMessage = string.Empty;
            // The constructor may have left the event with no subscriber, so it is raised only
            // when a handler exists.
            if (DispatchActiveSyncMessageEvent != null)
            {
                DispatchActiveSyncMessageEvent(MsgCMD, MsgDATA);
            }

        }

        private void ProcessClientRequest(string MsgCMD, byte[] MsgDATA)
        {
            string strResponseMessage = string.Empty;

            if (DispatchMessageEvent != null)
            {
                DispatchMessageEvent(MsgCMD, MsgDATA);
            }
        }

        /// <summary>
        /// File client command handler. It shows the command next to the data stored last in
        /// DataMsg. Math.Min keeps Substring within short strings: a 7-character "MULogin" is shown
        /// whole, while longer text is cut to 50 characters.
        /// </summary>
        private void ProcessCMDMessageOnMobile(string Msg, byte[] MsgDATA)
        {

            string ResponseCmd, ResponseData;
            string MsgDataRes = DataMsg;

            string sthSerializeMsg = Msg;
            const string MSG_LOGIN = "MULogin";
            const string MSG_GETDOORLIST = "MUGetDoorList";
            const string MSG_UPDATEAUDITDOORLIST = "MUUpdateAuditDoorList";
            const string MSG_LOGOUT = "MULogout";

            switch (Msg)
            {
                case MSG_LOGIN:

                    break;

                case MSG_GETDOORLIST:

                    break;

                case MSG_UPDATEAUDITDOORLIST:

                    break;

                case MSG_LOGOUT:

                    break;

                default:

                    break;

            }

            ResponseCmd = string.Empty;
            ResponseData = string.Empty;

            ResponseCmd = Msg;
            ResponseData = MsgDataRes;

            System.Windows.Forms.MessageBox.Show("Response" + ResponseCmd.Substring(0, Math.Min(50, ResponseCmd.Length)) + "DATA="
                + ResponseData.Substring(0, Math.Min(50, ResponseData.Length)));

        }

        /// <summary>
        /// File client data handler; it stores the string in DataMsg for the next
        /// ProcessCMDMessageOnMobile call.
        /// </summary>
        private void ProcessCMDMessageDataOnMobile(string MsgData, byte[] DummyBytes)
        {
            string sthSerializeMsgData = MsgData;

            const string MSG_LOGIN = "MULoginData";
            const string MSG_GETDOORLIST = "MUGetDoorListData";
            const string MSG_UPDATEAUDITDOORLIST = "MUUpdateAuditDoorListData";
            const string MSG_LOGOUT = "MULogoutData";

            switch (MsgData)
            {

                case MSG_LOGIN:

                    break;

                case MSG_GETDOORLIST:
                    break;

                case MSG_UPDATEAUDITDOORLIST:
                    break;

                case MSG_LOGOUT:
                    break;

                default:

                    break;

            }

            DataMsg = MsgData;

        }
    }
}
