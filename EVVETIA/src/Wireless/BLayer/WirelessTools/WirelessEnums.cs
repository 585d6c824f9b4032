/*
 * Declares the enumerations of the wireless layer. Most have one member or none, so each type's
 * default value, zero, is its first member, or no named member at all.
 */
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
}
