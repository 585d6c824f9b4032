namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Credential required for access; Unknown is last.
    /// </summary>
    public enum AccessCredentialType
    {
        CardOnly,   // Card Only
        PINAndCard,     // PIN AND Card
        PINOnly,        // PIN ONLY
        Unknown
    }
}
