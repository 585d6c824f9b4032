/*
 * Collects fixed limits and time values used by the magnetic card tools: the vacation and holiday
 * limits, the card buffer length and track count, and seconds per minute and per hour.
 */
using System;
using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.EPLEX.BLayer.MagCardTools
{
    #region Constant
    public class Constants
    {
        public const int       MaxNumberOfSolitaireVacations   = 4;
        public const int       MaxNumberOfSolitaireHolidays    = 18;
        public const int       MagCardBufferLength             = 42; 
        public const short     nMagTotalOfTracks               = 3;
        public const ushort    ONE_MINUTE                      = 60; 

        /// <summary>
        /// Declared as short, which holds up to 32767, so 3600 fits; a product such as 10 hours ×
        /// 3600 = 36000 does not, and needs a wider type before multiplying.
        /// </summary>
        public const short     SECONDS_PER_HOUR                = 3600; 
        public const short     SECONDS_PER_MINUTES             = 60; 
        /// <summary>
        /// This is a static field rather than a const because C# does not allow DateTime constants;
        /// it is the base point from which times are counted.
        /// </summary>
        public static DateTime SinceEpoch800                   = new DateTime(1990, 1, 1, 0, 0, 0);
    }
    #endregion
}
