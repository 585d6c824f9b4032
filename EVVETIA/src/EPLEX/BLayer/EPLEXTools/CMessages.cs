/*
 * Defines several serializable messages that move status snapshots to clients: dashboard counts of
 * doors and batteries, the hub manager's online flag, a bulk transaction description, and
 * per-gateway link-quality counts. Each message's Init is empty, so every default comes from its
 * field initializers.
 */
using System;
using System.Collections;
using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region CDashboardMessage

    [Serializable]
    public class CDashboardMessage : CBaseClientMessage
    {
        /// <summary>
        /// Stays null until a caller assigns a list; its elements are untyped ArrayList entries.
        /// </summary>
        public ArrayList GatewayNetworkSignals;
        /// <summary>
        /// All counters start at 0, so a dashboard message sent unfilled reports zero doors in
        /// every state.
        /// </summary>
        public int
            DoorsOnline = 0,
            DoorsOffline = 0,
            DoorsUnassigned = 0,
            BatteryDead = 0,
            BatteryNormal = 0,
            BatteryLow = 0,
            TotalUpdatesInPorgress = 0,
            DoorsIndividualPassage = 0,
            DoorsIndividualLockdown = 0;

        protected override void Init()
        {
     
        }
    }

    #endregion

    #region CServerMessage

    [Serializable]
    public class CServerMessage : CBaseClientMessage
    {
        public bool
            bHubManagerOnline = false;


        protected override void Init()
        {             
        }
    }

    #endregion

    #region CTransactionsBulkMessage
    [Serializable]
    public class CTransactionsBulkMessage : CBaseClientMessage
    {
        public UInt32 nStartTransactionDeviceID       = 0;
        public int    EventID                         = 0;
        public String UserName                        = String.Empty;
        public DateTime GatewayMessageTime            = DateTime.MinValue;
        /// <summary>
        /// Both collections are created per instance when the object is constructed, so callers can
        /// add to them straight away without a null check.
        /// </summary>
        public ArrayList DoorDeviceGatwayList         = new ArrayList();
        public Hashtable GatewaysInfo                 = new Hashtable();

        public CTransactionsBulkMessage()
        { }
        protected override void Init()
        { }
    }
    #endregion

    #region GatewayNetworkStrength
    /// <summary>
    /// Counts one gateway's links per signal-quality band. SignalStrength and HubStatusID are
    /// stored separately and are not computed from those counts.
    /// </summary>
    [Serializable]
    public class GatewayNetworkStrength
    {
        public int GatewayID       =0;
        public String  GatewayName ="";
        public int LinksExcellent  =0;
        public int LinksVeryGood   =0;
        public int LinksGood       =0;
        public int LinksWeak       =0;
        public int NoSignal       =0;
        public int SignalStrength  =0;
        public int HubStatusID     =0;
    }
    #endregion
}
