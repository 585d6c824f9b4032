/*
 * Passage mode choices numbered 0 to 3, each carrying display text through StringValueAttribute;
 * None shows as No Selection.
 */
using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexPassageModeTypes
    {
        [StringValueAttribute("No Selection")]
        None,
        [StringValueAttribute("Auto Passage")]
        Automatic,
        [StringValueAttribute("First Authorized Passage")]
        FirstAuthorized,
        [StringValueAttribute("Manual Passage")]
        Manual,
    }
}
