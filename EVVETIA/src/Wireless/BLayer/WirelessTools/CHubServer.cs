/*
 * Holds a hub server's ID, name and service URL, and turns them into an XML registration string.
 * Init resets the ID to 0 and both strings to empty, and always returns true.
 */
using System;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    [Serializable]
    public class CHubServer : CBaseWorkingClass
    {
        #region private members
        private UInt64 m_HubServerID;
        private string m_HubServerName;
        private string m_WeServiceURL;
        #endregion

        #region Properties

        public UInt64 HubServerID
        {
            get { return m_HubServerID; }
            set { m_HubServerID = value; }
        }

        public string HubServerName
        {
            get { return m_HubServerName; }
            set { m_HubServerName = value; }
        }

        public string WeServiceURL
        {
            get { return m_WeServiceURL; }
            set { m_WeServiceURL = value; }
        }

        #endregion

        public override bool Init()
        {
            m_HubServerID = 0;
            m_HubServerName = string.Empty;
            m_WeServiceURL = string.Empty;
            return true;
        }

        /// <summary>
        /// Builds the text by plain string concatenation: the ID goes in an attribute, then the
        /// name, the URL and Message go in child elements under Registration and HUBServer. The
        /// values are inserted exactly as given. For example, ID 5, name "H1", URL "u" and Message
        /// "OK" give "&lt;Registration&gt; &lt;HUBServer
        /// ID='5'&gt;&lt;HUBServerName&gt;H1&lt;/HUBServerName&gt;
        /// &lt;WeServiceURL&gt;u&lt;/WeServiceURL&gt; &lt;Status&gt;OK&lt;/Status&gt;
        /// &lt;/HUBServer&gt;&lt;/Registration&gt;". A null string becomes empty text.
        /// </summary>
        public string GetXML(string Message)
        {
            return "<Registration> <HUBServer ID='" + m_HubServerID.ToString() +
                "'><HUBServerName>" + m_HubServerName +
                "</HUBServerName> <WeServiceURL>" + m_WeServiceURL +
                "</WeServiceURL> <Status>" + Message + "</Status> </HUBServer></Registration>";
        }
    }
}
