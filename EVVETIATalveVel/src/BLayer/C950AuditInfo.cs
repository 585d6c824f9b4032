/*
 * Holds byte codes for the audit events of two lock families, grouped under the 3850 and 3950
 * comments, plus a table of display text for events. Both code sets share values 0 to 6 and the
 * high codes 65, 76, 77, 79 and 255, but they diverge from 7 upward. A raw code therefore has to
 * be read against the right family's set. The codes are constants usable without an instance; only
 * the text table belongs to an object.
 */
using System;

namespace EVVETIA.TalveVel.BLayer
{
    public class C950AuditInfo
    {
        public C950AuditInfo()
        {
        }

        #region Audit Record Constants
        public const byte G3_800_MAX_NUM_AUDIT_TYPE = 33;

        //3850 Events
        public const byte G3_850_USER         = 0;
        public const byte G3_850_REVEIL_IR    = 1;
        public const byte G3_850_INSTALLATION = 2;
        public const byte G3_850_TEST_BATTERY = 3;
        public const byte G3_850_ADVANCE_TIME = 4;
        public const byte G3_850_NORMAL_TIME  = 5;
        public const byte G3_850_BOLT         = 6;
        public const byte G3_850_NOTBOLT      = 7;
        /// <summary>
        /// Codes 8 through 11 are named as unused in the 3850 set, while the 3950 set gives the
        /// same values to TEMP, NOTBOLT, EMERGENCY and AREA.
        /// </summary>
        public const byte G3_850_NOTUSED1     = 8;
        public const byte G3_850_NOTUSED2     = 9;
        public const byte G3_850_NOTUSED3     = 10;
        public const byte G3_850_NOTUSED4     = 11;
        public const byte G3_850_RESET_LKOUT  = 12;
        public const byte G3_850_LOCKOUT      = 13;
        public const byte G3_850_RESET_EMGE   = 14;
        public const byte G3_850_EMERGENCE    = 15;
        public const byte G3_850_CLE_MECHANIC = 77;
        public const byte G3_850_AUTOLOCK     = 65;
        public const byte G3_850_AUTOOPEN     = 66;
        public const byte G3_850_NOTOPEN      = 76;
        public const byte G3_850_OPEN         = 79;
        public const byte G3_850_UNPROGRAMMED = 255;

        //3950 Events
        public const byte G3_950_USER           = 0;
        public const byte G3_950_REVEIL_IR      = 1;
        public const byte G3_950_INSTALLATION   = 2;
        public const byte G3_950_TEST_BATTERY   = 3;
        public const byte G3_950_ADVANCE_TIME   = 4;
        public const byte G3_950_NORMAL_TIME    = 5;
        public const byte G3_950_BOLT           = 6;
        /// <summary>
        /// From here the 3950 numbering departs from 3850: 7 is CANCEL here but NOTBOLT there, and
        /// NOTBOLT moves to 9.
        /// </summary>
        public const byte G3_950_CANCEL         = 7;
        public const byte G3_950_TEMP           = 8;
        public const byte G3_950_NOTBOLT        = 9;
        public const byte G3_950_EMERGENCY      = 10;
        public const byte G3_950_AREA           = 11;
        public const byte G3_950_SECTION        = 12;
        public const byte G3_950_FLOOR          = 13;
        public const byte G3_950_ROOM           = 14;
        public const byte G3_950_RESET_EMG      = 15;
        public const byte G3_950_AREA_RESET     = 16;
        public const byte G3_950_SECTION_RESET  = 17;
        public const byte G3_950_FLOOR_RESET    = 18;
        public const byte G3_950_ROOM_RESET     = 19;
        /// <summary>
        /// Codes 20 to 23 pair room-level and general lockout with their resets; the text table
        /// reads 20 and 21 as enable and 22 and 23 as disable.
        /// </summary>
        public const byte G3_950_RM_LKOUT       = 20;
        public const byte G3_950_LOCKOUT        = 21;
        public const byte G3_950_RMRESET_LKOUT  = 22;
        public const byte G3_950_RESET_LKOUT    = 23;
        public const byte G3_950_ONE_SHOTRM     = 24;
        public const byte G3_950_CLE_MECHANIC   = 77;
        /// <summary>
        /// The 3950 set has no counterpart to the 3850 AUTOOPEN value 66.
        /// </summary>
        public const byte G3_950_AUTOLOCK       = 65;
        public const byte G3_950_NOTOPEN        = 76;
        public const byte G3_950_OPEN           = 79;
        public const byte G3_950_UNPROGRAMMED   = 255;

        public const Byte G3_SYSTEM3_USER_KEY = 0x01;

        /// <summary>
        /// Indexed by 3950 event code: entry n is the text for code n, from User at 0 to Room One
        /// Shot at 24, 25 entries in all. Codes 65 and above have no entry, so indexing with them
        /// throws IndexOutOfRangeException. As a public writable instance field, each object gets
        /// its own array and callers can change or replace it.
        /// </summary>
        public string[] AuditDefinitions = new string[]
                                            { 
                                                "User",
                                                "Programming",
                                                "Initialization",
                                                "Battery Test",
                                                "Advance Time",
                                                "Normal Time",
                                                "Extend Deadbolt",
                                                "Cancel",
                                                "Temporary User",
                                                "Retract deadbolt",
                                                "Emergency",
                                                "Area",
                                                "Section",
                                                "Floor",
                                                "Room",
                                                "Emergency Reset",
                                                "Area Reset",
                                                "Section Reset",
                                                "Floor Reset",
                                                "Room Reset",
                                                "Room Lockout Enable",
                                                "Lockout Enable",
                                                "Room Lockout Disable",
                                                "Lockout Disable",
                                                "Room One Shot"
                                            };

       #endregion 

    }
}
