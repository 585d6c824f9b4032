/*
 * Holds one user record: names, group, access group and type IDs, a PIN and a PIN-only flag, FIPS
 * and DESFire card IDs, validity dates, a revoked value, a picture, card counts, an expiry offset
 * in hours, a memo and contact details. Init resets most fields: strings become empty, numbers
 * zero, and dates 1 January 2000. The picture alone becomes null rather than empty.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    #region User Class
    [Serializable()]
    public class CUserData : CBaseWorkingClass
    {
        private UInt32 m_uiUserID;
        private UInt32 m_uiUserGroupID;
        private string m_sNewLastName;
        private string m_sNewFirstName;
        private UInt32 m_uiAccessGroupID;
        private UInt32 m_uiUserTypeID;
        private string m_sUserPIN;
        private UInt32 m_uiUserFIPSCardID;
        private UInt32 m_uiUserDESFireCardID;
        private DateTime m_dtValidFrom;
        private DateTime m_dtValidTo;
        private UInt32 m_uiRevoked;
        /// <summary>
        /// Init leaves this null, unlike the string fields, which become empty, so readers must
        /// check for null before using its length.
        /// </summary>
        private byte[] m_bytearrayPicture;
        private UInt32 m_uiMainCardTypeID;
        private Int32 m_iUserCardCount;
        private int m_ServiceUserExpirationOffsetHours;
        private bool m_PINOnly;
        private string m_sMemo;
        private string m_sEmailAddress;
        private string m_sCellularPhone;
        /// <summary>
        /// Init does not reset Sol950UserID or SolCardCount. A reused object keeps their previous
        /// values, while a new object holds zero.
        /// </summary>
        private int m_Sol950UserID;
        private int m_SolCardCount;

        public int SolCardCount
        {
            get { return m_SolCardCount; }
            set { m_SolCardCount = value; }
        }

        public int Sol950UserID
        {
            get { return m_Sol950UserID; }
            set { m_Sol950UserID = value; }
        }

        public bool PINOnly
        {
            get { return m_PINOnly; }
            set { m_PINOnly = value; }
        }
        public UInt32 uiUserID
        {
            get { return m_uiUserID; }
            set { m_uiUserID = value; }
        }
        public string sNewLastName
        {
            get { return m_sNewLastName; }
            set { m_sNewLastName = value; }
        }

        public string sNewFirstName
        {
            get { return m_sNewFirstName; }
            set { m_sNewFirstName = value; }
        }
        public UInt32 uiUserGroupID
        {
            get { return m_uiUserGroupID; }
            set { m_uiUserGroupID = value; }
        }
        public UInt32 uiAccessGroupID
        {
            get { return m_uiAccessGroupID; }
            set { m_uiAccessGroupID = value; }
        }
        public UInt32 uiUserTypeID
        {
            get { return m_uiUserTypeID; }
            set { m_uiUserTypeID = value; }
        }
        public string sUserPIN
        {
            get { return m_sUserPIN; }
            set { m_sUserPIN = value; }
        }
        public UInt32 uiUserFIPSCardID
        {
            get { return m_uiUserFIPSCardID; }
            set { m_uiUserFIPSCardID = value; }
        }
        public UInt32 uiUserDESFireCardID
        {
            get { return m_uiUserDESFireCardID; }
            set { m_uiUserDESFireCardID = value; }
        }
        public DateTime dtValidFrom
        {
            get { return m_dtValidFrom; }
            set { m_dtValidFrom = value; }
        }
        public DateTime dtValidTo
        {
            get { return m_dtValidTo; }
            set { m_dtValidTo = value; }
        }
        public UInt32 uiRevoked
        {
            get { return m_uiRevoked; }
            set { m_uiRevoked = value; }
        }
        public byte[] bytearrayPicture
        {
            get { return m_bytearrayPicture; }
            set { m_bytearrayPicture = value; }
        }
        public UInt32 uiMainCardTypeID
        {
            get { return m_uiMainCardTypeID; }
            set { m_uiMainCardTypeID = value; }
        }
        public Int32 iUserCardCount
        {
            get { return m_iUserCardCount; }
            set { m_iUserCardCount = value; }
        }
        public int ServiceUserExpirationOffsetHours
        {
            get { return m_ServiceUserExpirationOffsetHours; }
            set { m_ServiceUserExpirationOffsetHours = value; }
        }
        public string sMemo
        {
            get { return m_sMemo; }
            set { m_sMemo = value; }
        }

        public string sEmailAddress
        {
            get { return m_sEmailAddress; }
            set { m_sEmailAddress = value; }
        }
        public string sCellularPhone
        {
            get { return m_sCellularPhone; }
            set { m_sCellularPhone = value; }
        }


        public CUserData()
        {

        }

        /// <summary>
        /// Returns true in every case; nothing in it can fail.
        /// </summary>
        public override bool Init()
        {
            m_PINOnly = false;
            m_uiUserID = 0;
            m_uiUserGroupID = 0;
            m_sNewLastName = String.Empty;
            m_sNewFirstName = String.Empty;
            m_uiUserGroupID = 0;
            m_uiAccessGroupID = 0;
            m_uiUserTypeID = 0;
            m_sUserPIN = string.Empty;
            m_uiUserFIPSCardID = 0;
            m_uiUserDESFireCardID = 0;
            // ValidFrom and ValidTo start equal, both at 1 January 2000.
            m_dtValidFrom = new DateTime(2000, 1, 1);
            m_dtValidTo = new DateTime(2000, 1, 1);
            m_uiRevoked = 0;
            m_bytearrayPicture = null;
            m_uiMainCardTypeID = 0;
            // Set through the property rather than the field; the property stores straight into
            // m_iUserCardCount, so the result is the same.
            iUserCardCount = 0;
            m_ServiceUserExpirationOffsetHours = 0;
            m_sMemo = string.Empty;
            m_sEmailAddress = string.Empty;
            m_sCellularPhone = string.Empty;

            return true;
        }
    }

    #endregion
}
