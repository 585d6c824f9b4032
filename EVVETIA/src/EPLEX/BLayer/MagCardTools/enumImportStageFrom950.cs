/*
 * Lists the stages of a 950 import, each tagged with a StringValue text. The values run from 0 to
 * 9 with no gaps, so numeric order gives stage order.
 */
using EVVETIA.GEN.Tools;   // Needed for StringValue extension method
namespace EVVETIA.EPLEX.BLayer.MagCardTools
{
    /// <summary>
    /// Eplex 950 import stages and preferred order (IMPORTANT)
    /// </summary>
    public enum enumImportStageFrom950
    {
        [StringValue("BackupEplexDatabase")]
        BACKUP_EPLEX_DATABASE = 0,
        /// <summary>
        /// The text "ImportConfigFile" does not match the member name, so a lookup by string must
        /// use the attribute text.
        /// </summary>
        [StringValue("ImportConfigFile")]
        IMPORT_FROM_RF_FILE = 1,
        [StringValue("Restore950Database")]
        RESTORE_950_DATABASE = 2,
        [StringValue("ImportHolidayVacations")]
        IMPORT_HOLIDAY_VACATIONS = 3,
        [StringValue("ImportTimezones")]
        IMPORT_TIMEZONES = 4,
        [StringValue("ImportKeycardDefinitions")]
        IMPORT_KEYCARD_DEFINITIONS = 5,
        /// <summary>
        /// From here on, the labels drop the "Import" prefix that the earlier stages use.
        /// </summary>
        [StringValue("Users")]
        IMPORT_USERS = 6,
        [StringValue("UserDoorGroups")]
        IMPORT_USER_AND_DOOR_GROUPS = 7,
        [StringValue("Doors")]
        IMPORT_DOORS = 8,
        [StringValue("UserAccess")]
        IMPORT_USER_ACCESS = 9
    }
}
