/*
 * Holds one user type as an ID and a name, which Init sets to zero and an empty string through
 * their properties.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region UserType Class
    [Serializable()]
    public class CUserTypeData : CBaseWorkingClass
    {
        private UInt32 m_uiUserTypeID;
        private String m_sUserTypeName;

        public UInt32 uiUserTypeID
        {
            get { return m_uiUserTypeID; }
            set { m_uiUserTypeID = value; }
        }

        public String sUserTypeName
        {
            get { return m_sUserTypeName; }
            set { m_sUserTypeName = value; }
        }

        public CUserTypeData()
        {

        }

        public override bool Init()
        {
            uiUserTypeID = 0;
            sUserTypeName = String.Empty;

            return true;
        }
    }
    #endregion
}
