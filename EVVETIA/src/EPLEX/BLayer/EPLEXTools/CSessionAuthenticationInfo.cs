/*
 * Describes who is calling and from where: operator ID, name and type, client type, session
 * number, site, workstation, language, and a Solitaire switch. Most message classes in this
 * namespace embed one of these and create a fresh instance in their own Init, so each such message
 * starts with reset session values. Every member is a plain get/set property over a private field
 * with no checks, and Init is the only place defaults are set.
 */
using System;
using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CSessionAuthenticationInfo : CBaseWorkingClass
    {
        private UInt32 m_OperatorID;
        /// <summary>
        /// UInt32
        /// </summary>
        public UInt32 OperatorID
        {
            get
            {
                return m_OperatorID;
            }
            set
            {
                m_OperatorID = value;
            }
        }

        private String m_OperatorName;
        /// <summary>
        /// String
        /// </summary>
        public String OperatorName
        {
            get
            {
                return m_OperatorName;
            }
            set
            {
                m_OperatorName = value;
            }
        }

        /// <summary>
        /// OperatorType and ClientType are unsigned 64-bit values that this class only stores; it
        /// assigns them no meaning.
        /// </summary>
        private UInt64 m_OperatorType;
        /// <summary>
        /// UInt64
        /// </summary>
        public UInt64 OperatorType
        {
            get
            {
                return m_OperatorType;
            }
            set
            {
                m_OperatorType = value;
            }
        }

        private UInt64 m_ClientType;
        /// <summary>
        /// UInt64
        /// </summary>
        public UInt64 ClientType
        {
            get
            {
                return m_ClientType;
            }
            set
            {
                m_ClientType = value;
            }
        }

        /// <summary>
        /// SessionTicket is 0 after Init. The class never generates or checks it; it only stores
        /// what a caller sets.
        /// </summary>
        private UInt64 m_SessionTicket;
        /// <summary>
        /// UInt64
        /// </summary>
        public UInt64 SessionTicket
        {
            get
            {
                return m_SessionTicket;
            }
            set
            {
                m_SessionTicket = value;
            }
        }

        private UInt32 m_SiteID;
        /// <summary>
        /// UInt32
        /// </summary>
        public UInt32 SiteID
        {
            get
            {
                return m_SiteID;
            }
            set
            {
                m_SiteID = value;
            }
        }

        private String m_Workstation;
        /// <summary>
        /// String
        /// </summary>
        public String Workstation
        {
            get
            {
                return m_Workstation;
            }
            set
            {
                m_Workstation = value;
            }
        }

        /// <summary>
        /// Language and LanguageCode are set independently. Neither the setters nor Init derives
        /// one from the other.
        /// </summary>
        private eSymelorLanguages m_Language;
        /// <summary>
        /// eSymelorLanguages
        /// </summary>
        public eSymelorLanguages Language
        {
            get
            {
                return m_Language;
            }
            set
            {
                m_Language = value;
            }
        }

        private String m_LanguageCode;
        /// <summary>
        /// string
        /// </summary>
        public String LanguageCode
        {
            get
            {
                return m_LanguageCode;
            }
            set
            {
                m_LanguageCode = value;
            }
        }

        private bool m_SolitaireEnabled;
        /// <summary>
        /// bool
        /// </summary>
        public bool SolitaireEnabled
        {
            get
            {
                return m_SolitaireEnabled;
            }
            set
            {
                m_SolitaireEnabled = value;
            }

        }

        #region CBaseWorkingClass Implementation
        /// <summary>
        /// Init always returns true.
        /// </summary>
        public override bool Init()
        {
            m_OperatorID = 0;
            m_OperatorName = String.Empty;
            m_OperatorType = 0;
            m_ClientType = 0;
            m_SessionTicket = 0;
            m_SiteID = 0;
            m_Workstation = String.Empty;
            // Language resets to English while LanguageCode resets to an empty string, so code
            // reading the language must know which of the two it relies on.
            m_Language = eSymelorLanguages.English;
            m_LanguageCode = String.Empty;
            // SolitaireEnabled starts off.
            m_SolitaireEnabled = false;
            return true;
        }
        #endregion

    }

	

}
