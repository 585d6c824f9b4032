/*
 * Carries a list of per-door device states to a client. The nested CDoorListInfo holds one door's
 * device, network and battery status as ID plus name pairs, and the outer message collects those
 * entries. Init must create the list before AddToList or GetMessageList are used; only
 * GetMessagesCount copes with the list still being null. Callers add entries through AddToList and
 * read them back through a read-only view.
 */
using System;
using System.Collections.Generic;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CDoorListMessage : CBaseClientMessage
    {
        /// <summary>
        /// Stays null until Init builds the list.
        /// </summary>
        private List<CDoorListInfo>     m_MessageList = null;


        public CDoorListMessage()
        { }

        protected override void Init()
        {
            m_MessageList = new List<CDoorListInfo>();
        }


        /// <summary>
        /// Returns a read-only wrapper over the live list, so entries added later through AddToList
        /// show up in it, but callers cannot add or remove through it. It needs Init to have run,
        /// because AsReadOnly on a null list throws NullReferenceException.
        /// </summary>
        public IList<CDoorListInfo> GetMessageList()
        {
            return m_MessageList.AsReadOnly();
        }

        /// <summary>
        /// Returns 0 both for an empty list and for a list Init has not yet created.
        /// </summary>
        public int GetMessagesCount()
        {
            if (m_MessageList != null)
                return m_MessageList.Count;
            return 0;
        }

        /// <summary>
        /// A null info is dropped silently, and nothing is added. Any exception from Add is
        /// rethrown as a plain Exception whose message is prefixed with "CDoorListInfo:Add failed
        /// ==&gt; ". Only the message text of the first error is kept.
        /// </summary>
        public void AddToList(CDoorListInfo info)
        {
            try
            {
                if (info != null)
                {
                    m_MessageList.Add(info);     
                }
            }
            catch (Exception x)
            {
                throw new Exception("CDoorListInfo:Add failed ==> " + x.Message);
            }
            finally
            { }
        }

        #region CDoorListInfo
        /// <summary>
        /// Is itself a client message, so one entry can also be used on its own.
        /// </summary>
        [Serializable]
        public class CDoorListInfo : CBaseClientMessage
        {
            private UInt32 m_uiDoorID;
            private UInt32 m_uiDeviceID;
            private int m_iDeviceStatusID;
            private string m_sDeviceStatusName;
            private int m_iNetworkStatusID;
            private string m_sNetworkStatus;
            private int m_iBatteryStatusID;
            private string m_sBatteryStatusName;

            public UInt32 DoorID
            {
                get { return m_uiDoorID; }
                set { m_uiDoorID = value; }
            }

            public UInt32 DeviceID
            {
                get { return m_uiDeviceID; }
                set { m_uiDeviceID = value; }
            }

            public int DeviceStatusID
            {
                get { return m_iDeviceStatusID; }
                set { m_iDeviceStatusID = value; }
            }

            public string DeviceStatusName
            {
                get { return m_sDeviceStatusName; }
                set { m_sDeviceStatusName = value; }
            }

            public int NetworkStatusID
            {
                get { return m_iNetworkStatusID; }
                set { m_iNetworkStatusID = value; }
            }

            public string NetworkStatus
            {
                get { return m_sNetworkStatus; }
                set { m_sNetworkStatus = value; }
            }

            public int BatteryStatusID
            {
                get { return m_iBatteryStatusID; }
                set { m_iBatteryStatusID = value; }
            }

            public string BatteryStatusName
            {
                get { return m_sBatteryStatusName; }
                set { m_sBatteryStatusName = value; }
            }

            public CDoorListInfo()
            {

            }

            /// <summary>
            /// Defaults describe a door with no device reported: device and door IDs 0, device
            /// status "Standalone" and network status "N/A". The battery is reported as healthy
            /// rather than unknown.
            /// </summary>
            protected override void Init()
            {
                m_uiDoorID = 0;
                m_uiDeviceID = 0;
                m_iDeviceStatusID = 0;
                m_sDeviceStatusName = "Standalone";
                m_iNetworkStatusID = 0;
                m_sNetworkStatus = "N/A";
                m_iBatteryStatusID = 1; // normal
                m_sBatteryStatusName = "Normal";
            }           
        }

        #endregion
    }
}
