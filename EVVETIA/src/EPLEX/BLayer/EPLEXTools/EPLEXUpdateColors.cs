/*
 * Four update-state marks, numbered 0 to 3 in listed order.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPLEXUpdateColors
    {
        RedCross,
        GreenCheck,
        RedDatabase,
        GreenDatabase,
    };
}
