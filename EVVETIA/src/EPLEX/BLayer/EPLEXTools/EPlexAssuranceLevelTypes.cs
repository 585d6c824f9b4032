/*
 * Assurance levels with display text, declared as Low 0, High 1, Medium 2, None 3, so comparing
 * the numbers does not follow the level order.
 */
using EVVETIA.GEN.Tools;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexAssuranceLevelTypes
    {
        [StringValueAttribute("Low")]
        Low,
        [StringValueAttribute("High")]
        High,
        [StringValueAttribute("Medium")]
        Medium,
        [StringValueAttribute("None")]
        None
    }
}
