/*
 * Two connection modes: Bootstrapper is 0 and Firmware is 1.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum ConnectionModes
    {
        Bootstrapper,
        Firmware
    }
}
