/*
 * Carries the settings for a gateway or router wizard step: the hub being worked on, the wizard
 * operation and the device type. Properties wrap their fields. Init fills a fresh CHub and chooses
 * registering a gateway as the default case.
 */
using System;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    #region CGatewayRouterWizardInfo
    [Serializable]
    public class CGatewayRouterWizardInfo : CBaseWorkingClass
    {
        private CHub m_HubInfo;
        private eGatewayWizardOperation m_Operation;
        private eDeviceTypes m_DeviceType;

        #region Properties
        public CHub HubInfo
        {
            get { return m_HubInfo; }
            set { m_HubInfo = value; }
        }
        public eGatewayWizardOperation Operation
        {
            get { return m_Operation; }
            set { m_Operation = value; }
        }
        public eDeviceTypes DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        #endregion

        #region Constructor

        public CGatewayRouterWizardInfo()
        {

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Replaces HubInfo with a new CHub, so any hub object assigned earlier is dropped. Then
        /// sets Register and the gateway device type, and always returns true.
        /// </summary>
        public override bool Init()
        {
            m_HubInfo = new CHub();
            m_Operation = eGatewayWizardOperation.Register;
            m_DeviceType = eDeviceTypes.eDeviceType_Gateway;
            return true;
        }
        #endregion
    }
    #endregion
}
