using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Asks the Host PC over the session conduit and keeps its answers in the local store.
    /// Requests and replies (MobileIPHeader framing; data is UTF-8 text):
    ///   MULogin            LoginName "\n" LoginPW       MULoginResponse            "OK" or "REFUSED"
    ///   MUGetDoorList      ""                           MUGetDoorListResponse      table
    ///   MUGetDoorInfo      "CFG"|"SCH"|"HVAC" door id   MUGetDoorInfoResponse      table
    ///   MUGetDoorUsers     door id                      MUGetDoorUsersResponse     table
    ///   MUGetGlobalInfo    "GK"|"GCA"|"LAD"             MUGetGlobalInfoResponse    table
    ///   MUSaveDoorsAudits  name "\n" table              MUSaveDoorsAuditsResponse  "OK"
    ///   MUSaveSystemAudits name "\n" table              MUSaveSystemAuditsResponse "OK"
    ///   MUPing             ""                           MUPingResponse             ""
    /// Anything else is answered MUUnknownCMDResponse. A table is DataTable XML without schema, as
    /// DataTable.WriteXml writes it: any root element, one Table element per row, one element per
    /// column. The data of a get names the store its answer is kept in:
    /// DataPath\&lt;reply command&gt;&lt;request data&gt;.Enc, e.g. MUGetDoorInfoResponseCFG12.Enc.
    /// </summary>
    public class MobileTalkToServer
    {
        public delegate void MessageEventHandler(MobileTalkToServerEvents eEvent, string MsgData, string SiteName, string DoorName);

        private MessageEventHandler m_MessageHandler;
        private EplexMobileConduit m_Conduit;
        private AutoResetEvent m_Replied = new AutoResetEvent(false);
        private string m_ReplyCMD;
        private byte[] m_ReplyDATA;
        /// <summary>
        /// The Host PC's answer to the last login, or "No Connection Found to the Server." when
        /// none came.
        /// </summary>
        private static string m_LoginAnswer;

        public MobileTalkToServer(MessageEventHandler MessageHandler, EplexMobileConduit Conduit)
        {
            m_MessageHandler = MessageHandler;
            m_Conduit = Conduit;
        }

        /// <summary>
        /// Logs in to the Host PC that Prefs.xml's connection index picks from its IP list; index 0
        /// ("Log in without connecting to Host PC") works offline, as does a login that fails once
        /// the user is told why.
        /// </summary>
        public static void LoginAtStart()
        {
            int index = PrefsXML.ConnectionIndex;
            List<string[]> ipList = PrefsXML.IPList;
            if (index > 0 && index < ipList.Count)
            {
                if (!Login(ipList[index][0], PrefsXML.LoginName, PrefsXML.LoginPW))
                    System.Windows.Forms.MessageBox.Show(m_LoginAnswer, "Connection Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
                SetSession(null);
        }

        /// <summary>
        /// Opens the session conduit to ServerIp and logs in; without an accepted login the program
        /// works offline with no session.
        /// </summary>
        public static bool Login(string ServerIp, string LoginName, string LoginPW)
        {
            EplexMobileConduit conduit = new EplexMobileConduit(ConduitInterface.UserIPConduitServer, null, null);
            conduit.m_MobileManager.ServerIp = ServerIp;
            byte[] reply = new MobileTalkToServer(null, conduit).Ask(MURemotingFunctions.MULogin, ConduitRemoting.MULoginResponse, LoginName + "\n" + LoginPW);
            m_LoginAnswer = reply == null ? "No Connection Found to the Server." : Encoding.UTF8.GetString(reply);
            if (m_LoginAnswer != "OK")
            {
                conduit.Dispose();
                conduit = null;
            }
            SetSession(conduit);
            return conduit != null;
        }

        private static void SetSession(EplexMobileConduit Conduit)
        {
            GlobalValues.SessionConduit = Conduit;
            GlobalValues.isConnected = GlobalValues.IsAuthenticated = Conduit != null;
            GlobalValues.SkippedLogin = GlobalValues.WorkingOffline = Conduit == null;
        }

        /// <summary>
        /// Fetches the site's door list, holding SemSaveDoorListOnFile until it is stored, then the
        /// site's global keys, certificates and audit texts.
        /// </summary>
        public bool DownloadDoorsList()
        {
            bool bOK;
            GlobalValues.SemSaveDoorListOnFile.WaitOne();
            try
            {
                bOK = Fetch(MURemotingFunctions.MUGetDoorList, ConduitRemoting.MUGetDoorListResponse, "", new DoorListSet(), false);
            }
            finally
            {
                GlobalValues.SemSaveDoorListOnFile.Release();
            }
            return bOK
                && Fetch(MURemotingFunctions.MUGetGlobalInfo, ConduitRemoting.MUGetGlobalInfoResponse, MUTablePrefixes.GK.ToString(), new SharedGlobalKeySet(), false)
                && Fetch(MURemotingFunctions.MUGetGlobalInfo, ConduitRemoting.MUGetGlobalInfoResponse, MUTablePrefixes.GCA.ToString(), new CACertsSet(), false)
                && Fetch(MURemotingFunctions.MUGetGlobalInfo, ConduitRemoting.MUGetGlobalInfoResponse, MUTablePrefixes.LAD.ToString(), new LockAuditTypesInfoSet(), false);
        }

        /// <summary>
        /// Fetches one door's configuration, schedules, holidays and users
        /// (UCDownloadDoorsFromClient.DispatchGetDoorInfoEventHandler). Returns 0 when one fails.
        /// </summary>
        public int DownloadDoorInfo(UInt32 DoorID)
        {
            string sID = DoorID.ToString();
            // The configuration keeps the columns the Host PC sent (a plain DataSet), so the door
            // views and the lock type's programming each read the columns they know.
            bool bOK = Fetch(MURemotingFunctions.MUGetDoorInfo, ConduitRemoting.MUGetDoorInfoResponse, MUTablePrefixes.CFG + sID, new DataSet(), false)
                && Fetch(MURemotingFunctions.MUGetDoorInfo, ConduitRemoting.MUGetDoorInfoResponse, MUTablePrefixes.SCH + sID, new DoorSchedulesSet(), false)
                && Fetch(MURemotingFunctions.MUGetDoorInfo, ConduitRemoting.MUGetDoorInfoResponse, MUTablePrefixes.HVAC + sID, new DoorHolVacSet(), false)
                && Fetch(MURemotingFunctions.MUGetDoorUsers, ConduitRemoting.MUGetDoorUsersResponse, sID, new DoorUserListSet(), true);
            return bOK ? 1 : 0;
        }

        /// <summary>
        /// Asks for the table Name, reads the answer into Set's table and stores it under Response +
        /// Name (every DBStore kind writes the same file).
        /// </summary>
        private bool Fetch(MURemotingFunctions Request, ConduitRemoting Response, string Name, DataSet Set, bool Compressed)
        {
            byte[] reply = Ask(Request, Response, Name);
            if (reply == null)
                return false;
            try
            {
                Set.ReadXml(new StringReader(Encoding.UTF8.GetString(reply)), Set.Tables.Count == 0 ? XmlReadMode.InferSchema : XmlReadMode.IgnoreSchema);
                DBStore_Standard store = new DBStore_Standard(Response);
                store.DBName = Name;
                store.DBTable = Set.Tables[0];
                store.UseCompression = Compressed;
                if (store.Save())
                {
                    Notify(MobileTalkToServerEvents.DownloadSavedOnFileCompleted, Response + Name);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Notify(MobileTalkToServerEvents.ErrorUnableToSaveToDatabase, Response + Name + ": " + ex.Message);
                return false;
            }
            Notify(MobileTalkToServerEvents.ErrorUnableToSaveToDatabase, Response + Name);
            return false;
        }

        /// <summary>
        /// Sends the request and returns the reply's data, or null when the Host PC cannot be
        /// reached or does not answer with Response within ServerQueryTimeout seconds.
        /// </summary>
        private byte[] Ask(MURemotingFunctions Request, ConduitRemoting Response, string Data)
        {
            if (m_Conduit == null)
            {
                Notify(MobileTalkToServerEvents.ErrorConnectingWithServer, "No session with the Host PC");
                return null;
            }
            string sError = string.Empty;
            m_ReplyCMD = null;
            m_Replied.Reset();
            m_Conduit.DispatchMessageEvent += ReplyHandler;
            try
            {
                if (!m_Conduit.m_MobileManager.WriteRemotingRequest(Request.ToString(), Encoding.UTF8.GetBytes(Data), ref sError))
                {
                    Notify(MobileTalkToServerEvents.ErrorConnectingWithServer, sError);
                    return null;
                }
                if (!m_Replied.WaitOne(PrefsXML.ServerQueryTimeout * 1000, false) || m_ReplyCMD != Response.ToString())
                {
                    Notify(MobileTalkToServerEvents.ErrorNoResponse, Request + " " + Data + ": " + m_ReplyCMD);
                    return null;
                }
                return m_ReplyDATA;
            }
            finally
            {
                m_Conduit.DispatchMessageEvent -= ReplyHandler;
            }
        }

        /// <summary>
        /// The conduit hands its subscribers every message: replies, but also status notices and
        /// requests from handhelds. Only replies are taken.
        /// </summary>
        private void ReplyHandler(string MsgCMD, byte[] MsgDATA)
        {
            if (MsgCMD.EndsWith("Response"))
            {
                m_ReplyCMD = MsgCMD;
                m_ReplyDATA = MsgDATA;
                m_Replied.Set();
            }
        }

        private void Notify(MobileTalkToServerEvents eEvent, string MsgData)
        {
            if (m_MessageHandler != null)
                m_MessageHandler(eEvent, MsgData, string.Empty, string.Empty);
        }
    }
}
