/*
 * Keycard kinds numbered by position from 0: DESFire, FIPS and proximity types come first, then
 * the Mag-prefixed cards, from MagABAPermanentUser at 14 through MagCancelUserCard at 38, and
 * inserting a member shifts every number after it.
 */
namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    public enum EPlexKeycardTypes
    {
        None,
        DESFirePermanent,
        Fips201,
        DESFireTemporaryFIPSCard,
        DESFireTemporaryDESFireCard,
        DESFireDeleteUserCommandCardDESFire,
        DESFireReactivatePermanentUserCardDESFire,
        DESFireDeleteUserCommandCardFIPs,
        DESFireReactivatePermanentUserCardFIPs,
        CACFips,
        /// <summary>
        /// ProxCard is 10, the same number HIDProx has in CardTypes, and the members from None
        /// through ProxCard match CardTypes number for number, so adding a member above here breaks
        /// that match.
        /// </summary>
        ProxCard, // ProxCard contain 3 types ==> HIDProxy, iCLASS, MIFARE
        iCLASS,
        MIFARE,
        DESFireEnterprise,
        MagABAPermanentUser,
        MagTemporaryUser,
        MagInitialization,
        MagBatteryTest,
        MagProgramming,
        MagEmergency,
        MagLockout,
        MagTest,
        MagCancelLockout,
        MagSpring,
        MagFall,
        MagEmergencyCancel,
        MagLockReset,
        MagArea,
        MagSection,
        MagFloor,
        MagRoom,
        MagRoomLockout,
        MagRoomOneshot,
        MagAreaReset,
        MagSectionReset,
        MagFloorReset,
        MagRoomReset,
        MagRoomResetLockout,
        MagCancelUserCard
    }
}
