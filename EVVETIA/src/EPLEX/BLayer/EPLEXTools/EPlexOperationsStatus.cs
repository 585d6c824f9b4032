/*
 * Three-state result of an operation: None is 0, Success is 1 and Failed is 2.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexOperationsStatus
    {
        None,
        Success,
        Failed
    }
}
