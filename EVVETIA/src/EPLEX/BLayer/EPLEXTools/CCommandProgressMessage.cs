/*
 * Holds the progress of one command run against a transaction device, as serializable data: the
 * event, the door and the user, an overall and a sub-level percentage, and a status and sub-status
 * each kept as an ID plus display text. Every property reads and writes its own private field
 * directly, with no checks or side effects. The only logic is Init, which puts every field back to
 * a neutral default.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CCommandProgressMessage : CBaseClientMessage
    {
        /// <summary>
        /// Unsigned, unlike the other IDs here, which are signed int; a value above Int32.MaxValue
        /// (2147483647) would not fit if copied into one of them.
        /// </summary>
        private UInt32 m_iTransactionDeviceID;
        private string m_sEventName;
        private int m_iEventID;
        private int m_iProgressPercentage;
        private string m_sStatus;
        private int m_iStatusID;
        private bool m_bUpdateOnly;
        private string m_sDoorName;
        private int m_iDoorID;
        private int m_iSubStatusID;
        private string m_sSubStatus;
        private int m_iSubProgressPercentage;
        private string m_sUserName;

        public UInt32 TransactionDeviceID
        {
            get { return m_iTransactionDeviceID; }
            set { m_iTransactionDeviceID = value; }
        }

        public string EventName
        {
            get { return m_sEventName; }
            set { m_sEventName = value; }
        }

        public int EventID
        {
            get { return m_iEventID; }
            set { m_iEventID = value;}
        }

        /// <summary>
        /// Stored without clamping, like SubProgressPercentage; a caller passing 150 or -1 gets
        /// that value back unchanged.
        /// </summary>
        public int ProgressPercentage
        {
            get { return m_iProgressPercentage; }
            set { m_iProgressPercentage = value; }
        }

        public string Status
        {
            get { return m_sStatus; }
            set { m_sStatus = value; }
        }

        public int StatusID
        {
            get { return m_iStatusID; }
            set { m_iStatusID = value; }
        }

        public bool UpdateOnly
        {
            get { return m_bUpdateOnly; }
            set { m_bUpdateOnly = value; }
        }
        public string  DoorName
        {
            get { return m_sDoorName; }
            set { m_sDoorName = value; }
        }
        public int DoorID
        {
            get { return m_iDoorID; }
            set { m_iDoorID = value; }
        }
        public string SubStatus
        {
            get { return m_sSubStatus; }
            set { m_sSubStatus = value; }
        }
        public int SubStatusID
        {
            get { return m_iSubStatusID; }
            set { m_iSubStatusID = value; }
        }
        public int SubProgressPercentage
        {
            get { return m_iSubProgressPercentage; }
            set { m_iSubProgressPercentage = value; }
        }
        public string UserName
        {
            get { return m_sUserName; }
            set { m_sUserName = value; }
        }
        /// <summary>
        /// The constructor sets nothing itself; until Init runs, the string fields hold null rather
        /// than empty and the numbers hold zero.
        /// </summary>
        public CCommandProgressMessage()
        {

        }

        /// <summary>
        /// Resets all thirteen fields: numbers to 0, strings to String.Empty and UpdateOnly to
        /// false, so readers can use the strings without null checks.
        /// </summary>
        protected override void Init()
        {
            m_iTransactionDeviceID = 0;
            m_sEventName = String.Empty;
            m_iEventID = 0;
            m_iProgressPercentage = 0;
            m_sStatus = String.Empty;
            m_iStatusID = 0;
            m_bUpdateOnly = false;
            m_sDoorName = String.Empty;
            m_iDoorID = 0;
            m_iSubStatusID = 0;
            m_sSubStatus = String.Empty;
            m_iSubProgressPercentage = 0;
            m_sUserName = String.Empty; 
        }      
    }
}
