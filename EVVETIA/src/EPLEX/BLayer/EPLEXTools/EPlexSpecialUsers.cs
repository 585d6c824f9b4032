/*
 * Special user kinds with display text; the four service members share the numbers 0 to 3 with the
 * matching EPlexPassageModeTypes members, and MUnit is 4.
 */
using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexSpecialUsers
    {
        [StringValueAttribute("Service - Card - No Passage")]
        ServiceNone,
        [StringValueAttribute("Service - Card - Auto Passage")]
        ServiceAuto,
        [StringValueAttribute("Service - Card - First Authorized Passage")]
        ServiceFirstAuth,
        [StringValueAttribute("Service - Card - Manual Passage")]
        ServiceManual,
        [StringValueAttribute("M-Unit - Card - No Passage")]
        MUnit
    } // SpecialUserTypes
}
