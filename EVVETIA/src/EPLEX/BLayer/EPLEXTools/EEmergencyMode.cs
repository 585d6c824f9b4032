/*
 * Emergency-command scope choices numbered from 1, each carrying display text through
 * StringValueAttribute.
 */
using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    // Duplicate of wsdl version, needed for ehx/database interface
    public enum EEmergencyMode
    {
        [StringValueAttribute("Doors as part of specific door groups")]
        DoorGroups = 1,

        [StringValueAttribute("All doors on a site (global setting)")]
        Global = 2,

        /// <summary>
        /// None is 3, so the default value 0 matches no member.
        /// </summary>
        [StringValueAttribute("No emergency commands")]
        None = 3
    }
}
