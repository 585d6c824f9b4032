namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Explicit values identify the lock family when stored; keep them stable.
    /// </summary>
    public enum EPLEXLockFamilies
    {
        Unknown = 0,
        EPlexFamily = 1,
        Sol950Family = 2,
        Sol850Family = 3
    }
}
