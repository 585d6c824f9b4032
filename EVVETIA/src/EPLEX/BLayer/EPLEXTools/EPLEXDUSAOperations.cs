namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// How a user came to be assigned to a door.
    /// </summary>
    public enum EPLEXDUSAOperations
    {
        StandardAssignment,
        AddedFromUnassigned,      // ie. added for the first time
        AssignedFromDAS         // added after being in the DAS.
    }
}
