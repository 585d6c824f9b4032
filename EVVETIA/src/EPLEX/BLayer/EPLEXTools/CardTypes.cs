namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    /// <summary>
    /// Values are stored by position, so adding or reordering members changes stored meanings.
    /// </summary>
    internal enum CardTypes
    {
        // Don't delete members from this list unless you absolutely have to.
        // Deleting members will result in storing the wrong value in the
        // database, the commands file, etc.

        None,                               // No command card type
        DESFirePermanent,                   // DESFirePermanent
        FIPS2_01,                           // Government cards
        DESFireTempFIPS,                    // DESFireTempFips
        DESFireTempDESFire,                 // DESFireTempDesfire
        DESFireDeleteUser,                  // DESFireDeleteUser
        DESFireReactivateUser,              // DESFireReactivateUser
        DESFireDeleteUserFIPs,              // FIPS only
        DESFireReactivatePermanentUserFIPs, // FIPS Only
        FIPS_CAC,                           // CAC cards
        HIDProx,                            // HID cards
        Unknown
    }
}
