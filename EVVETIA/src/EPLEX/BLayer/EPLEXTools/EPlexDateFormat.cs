/*
 * Date format choice: None is 0 and Standard is 1.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexDateFormat
    {
        None = 0,
        Standard = 1,
    }
}
