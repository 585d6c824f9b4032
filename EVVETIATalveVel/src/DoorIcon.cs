namespace EVVETIA.TalveVel
{
    /// <summary>
    /// The door icons of the download screen, as indexes into UCIcons' legend and the door tree's
    /// image list (UCDoorsTree.TreeImages).
    /// </summary>
    public static class DoorIcon
    {
        public enum IconOrder
        {
            IO_SELECTABLE = 0,      // DoorNeedsProgramming
            IO_DOWNLOADED = 1,      // DoorOK
            IO_DEFAULT = 2,         // DoorNoInfoAvailable
            IO_NOT_SELECTABLE = 3   // DoorGroup
        }
    }
}
