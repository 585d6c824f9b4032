namespace EVVETIA.Wireless.BLayer.WirelessTools
{
    public enum eDeviceTypes
    {
        None,
        Lock,
        eDeviceType_Gateway
    }

    public enum eTransactionStatus
    {
        None,
        InProgress
    }

    public enum eWirelessCommandType
    {
        received
    }

    public enum eCommunicationProtocol
    {
        NONE
    }

    public enum eDeviceStatus
    {
    }

    public enum eLockStatus
    {
    }

    public enum eMessageClass
    {
        MessageNone
    }

    public enum eGatewayWizardOperation
    {
        Register
    }

    #region ePriorityLevel
    /// <summary>
    /// Medium and High sit at 127 and 255, so a priority fits one byte; compare by range rather
    /// than expecting consecutive values.
    /// </summary>
    public enum ePriorityLevel
    {
        None = 0,
        Low = 1,
        Medium = 127,
        High = 255
    }
    #endregion

    #region eControllerType
    public enum eControllerType
    { 
        Gateway = 0,
        Router = 1,
        None = 2
    }
    #endregion
}
