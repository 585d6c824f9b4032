/*
 * Holds the system-wide emergency state together with when it changed and which operator changed
 * it. The state, time and operator can only be read from outside; the only way to set them is
 * ChangeEmergencyState, which writes all four together. IsStateTimedOut is a separate flag that
 * can be read and written freely. Clone gives a memberwise copy, so a snapshot can be kept while
 * the original changes.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CSystemEmergencyStateMessage : CBaseClientMessage, System.ICloneable
    {
        public CSystemEmergencyStateMessage()
        {

        }
        private eSystemEmergencyState m_EmergencyState;
        private DateTime m_DateTimeChanged;
        private int m_OperatorID;
        private string m_OperatorName;
        private bool m_bIsStateTimedOut;

        public bool IsStateTimedOut
        {
            get { return m_bIsStateTimedOut; }
            set { m_bIsStateTimedOut = value; }
        }

        /// <summary>
        /// Read-only from outside, so the state cannot change without its time and operator also
        /// being supplied through ChangeEmergencyState.
        /// </summary>
        public eSystemEmergencyState EmergencyState
        {
            get
            {
                return m_EmergencyState;
            }
        }

        public DateTime EmergencyDateTimeChanged
        {
            get
            {
                return m_DateTimeChanged;
            }
        }

        public int OperatorID
        {
            get
            {
                return m_OperatorID;
            }
        }

        public string OperatorName
        {
            get
            {
                return m_OperatorName;
            }
        }

        /// <summary>
        /// Defaults to the normal state, stamped with the current local time, operator 0 with an
        /// empty name, and IsStateTimedOut set to true.
        /// </summary>
        protected override void Init()
        {
            m_EmergencyState = eSystemEmergencyState.EmergencyNormal;
            m_DateTimeChanged = DateTime.Now;
            m_OperatorID = 0;
            m_OperatorName = "";
            m_bIsStateTimedOut = true;
        }

        /// <summary>
        /// Stores the four values in order and returns true once they are stored. The caller
        /// supplies TimeStamp, so the time recorded is whatever the caller passes, not the moment
        /// of the call.
        /// </summary>
        public bool ChangeEmergencyState(eSystemEmergencyState EState, DateTime TimeStamp, int OpID, string OpName)
        {
            bool bRetVal = true;
            try
            {
                m_EmergencyState = EState;
                m_DateTimeChanged = TimeStamp;
                m_OperatorID = OpID;
                m_OperatorName = OpName;
            }
            catch (Exception)
            {
                bRetVal  = false;    
            }
            return bRetVal;           
        }

        #region ICloneable Members
        /// <summary>
        /// A shallow MemberwiseClone: the copy holds its own field slots, so a later
        /// ChangeEmergencyState on the original leaves the clone's values as they were.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
