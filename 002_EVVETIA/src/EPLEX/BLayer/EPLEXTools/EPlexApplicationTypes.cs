namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Explicit values; 9 means the application type is unknown.
    /// </summary>
    public enum EPlexApplicationTypes
    {
        EPlex5800 = 0,
        EPlexEnterprise = 1,
        EPlex5800Lite = 2,
        Unknown = 9
    }
}
