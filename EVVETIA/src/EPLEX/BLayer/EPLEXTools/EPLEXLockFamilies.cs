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
        Sol850Family = 3,

        // Other names the screens use for the same families; each equals the family it means.
        FamilyUnknown = Unknown,
        EP1 = EPlexFamily,
        EPLX = EPlexFamily,
        EPLEX5700 = EPlexFamily,
        Family200_4x20 = EPlexFamily,
        Multiple = EPlexFamily,
        Solitaire = Sol950Family,
        Lock950 = Sol950Family,
        FamilyFIPS = Sol950Family,
        EPLEX950 = Sol950Family
    }
}
