/*
 * Holds one user group: its ID, the current name and a separate sOldUGName, a default access group
 * ID and a default card-only flag. Init sets the IDs to zero, both names to empty and the flag to
 * false.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region User Group Class
    [Serializable()]
    public class CUserGroupData : CBaseWorkingClass
    {
        private UInt32 m_uiUserGroupID;
        private String m_sUGName;
        /// <summary>
        /// Kept apart from sUGName; nothing in this class copies one into the other.
        /// </summary>
        private String m_sOldUGName;
        private UInt32 m_uiDefaultAccessGroupID;
        private bool m_bDefaultCardOnly;

        public UInt32 uiUserGroupID
        {
            get { return m_uiUserGroupID; }
            set { m_uiUserGroupID = value; }
        }
        public String sUGName
        {
            get { return m_sUGName; }
            set { m_sUGName = value; }
        }
        public String sOldUGName
        {
            get { return m_sOldUGName; }
            set { m_sOldUGName = value; }
        }
        public UInt32 uiDefaultAccessGroupID
        {
            get { return m_uiDefaultAccessGroupID; }
            set { m_uiDefaultAccessGroupID = value; }
        }

        public bool bDefaultCardOnly
        {
            get { return m_bDefaultCardOnly; }
            set { m_bDefaultCardOnly = value; }
        }

        public CUserGroupData()
        {

        }

        public override bool Init()
        {
            m_uiUserGroupID = 0;
            m_sUGName = String.Empty;
            m_sOldUGName = String.Empty;
            m_uiDefaultAccessGroupID = 0;
            m_bDefaultCardOnly = false;

            return true;
        }
    }
    #endregion
}
