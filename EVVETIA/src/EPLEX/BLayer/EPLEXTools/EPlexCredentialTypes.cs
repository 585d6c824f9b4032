namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// None is -1, so a default of 0 means CardOnly, not None.
    /// </summary>
    public enum EPlexCredentialTypes
    {
        // Don't delete members from this list unless you absolutely have to.
        // Deleting members will result in storing the wrong value in the
        // database, the commands file, etc.  If you must delete try to
        // delete the oldest entries.

        None = -1,
        CardOnly = 0,				// Card Only
        PinAndCard  = 1,			// Pin AND Card
        Pin = 2,					// Pin ONLY
    }// CredentialTypes
}
