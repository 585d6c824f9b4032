/*
 * Supplies the program's user-visible texts and its icons as read-only static properties. Each
 * string getter returns the same literal on every read. Each image getter builds a new bitmap of
 * fixed pixel size on every read, so nothing is cached and no instance is shared between callers.
 */
using System.Drawing;

namespace EVVETIA.TalveVel.PLayer.Properties
{
    /// <summary>
    /// The program's texts and images. The images are blank placeholders of the size the screens
    /// show them at.
    /// </summary>
    internal static class Resources
    {
        internal static string StrAppHeader { get { return "E-Plex PC M-Unit"; } }
        /// <summary>
        /// Holds the same text that Program and the doors tree pass as literals to LogMessages for
        /// the log name and source. Those calls do not read this property, so changing it alone
        /// leaves the log names as they are.
        /// </summary>
        internal static string StrPCMUErrorLogName { get { return "E-Plex PCMU"; } }
        internal static string StrUnknown { get { return "Unknown"; } }

        /// <summary>
        /// Composite format text where {0} takes the lock's lock function and {1} the door's, so
        /// callers must pass them to String.Format in that order.
        /// </summary>
        internal static string StrFmtWarnOverwriteLF { get { return "The lock function of the lock ({0}) differs from the door's lock function ({1}). Overwrite it?"; } }
        /// <summary>
        /// Uses the same argument order as the overwrite warning above: the lock first, then the
        /// door.
        /// </summary>
        internal static string StrWrongLockFunction { get { return "Wrong lock function: the lock is {0}, the door is {1}."; } }
        internal static string StrWrongLockID { get { return "Wrong lock ID: this lock belongs to another door."; } }
        internal static string StrInfoOperationAborted { get { return "Operation aborted by the user."; } }
        internal static string StrOperationCancelled { get { return "Operation cancelled."; } }
        internal static string strConfirmDeleteAllDoors { get { return "Delete the data of all downloaded doors?"; } }
        internal static string StrSyncNoDataFound { get { return "No data found"; } }
        internal static string StrSyncTransferComplete { get { return "Transfer Complete"; } }
        internal static string strFWUpdateNotSupported { get { return "Firmware update is not supported for this lock."; } }

        /// <summary>
        /// Display names for access modes, assurance levels and prox formats, shown as plain
        /// labels.
        /// </summary>
        internal static string StrACCardOnly { get { return "Card Only"; } }
        internal static string StrACPINAndCard { get { return "PIN and Card"; } }
        internal static string StrACPINOnly { get { return "PIN Only"; } }
        internal static string StrAssHigh { get { return "High"; } }
        internal static string StrAssStandard { get { return "Standard"; } }
        internal static string StrProxHIDDef26 { get { return "HID 26-bit Default"; } }
        internal static string StrProxHIDDef34 { get { return "HID 34-bit Default"; } }
        internal static string StrProxHIDFac34 { get { return "HID 34-bit Facility"; } }
        internal static string StrProxRaw25 { get { return "Raw 25 Digits"; } }

        /// <summary>
        /// Messages for rejected daylight saving time and lock configuration values.
        /// </summary>
        internal static string StrErrDSTFieldOutOfRange { get { return "Daylight saving time field out of range."; } }
        internal static string StrErrInconsistentDelta { get { return "Inconsistent daylight saving time delta."; } }
        internal static string StrErrLCInvalidPINLength { get { return "Invalid PIN length."; } }
        internal static string StrErrLCInvalidBuzzerVol { get { return "Invalid buzzer volume."; } }
        internal static string StrErrLCInvalidTamperShutdown { get { return "Invalid tamper shutdown time."; } }
        internal static string StrErrLCInvalidProxMode { get { return "Invalid prox mode."; } }
        internal static string StrErrBadProxMode { get { return "Bad prox mode."; } }

        /// <summary>
        /// Names for lock audit states.
        /// </summary>
        internal static string StrLockAuditMechOverride { get { return "Mechanical Override"; } }
        internal static string StrLockAuditAutoLock { get { return "Auto Lock"; } }
        internal static string StrLockAuditLockMode { get { return "Lock Mode"; } }
        internal static string StrLockAuditOpenMode { get { return "Open Mode"; } }
        internal static string StrLockAuditUnprogrammed { get { return "Unprogrammed"; } }

        /// <summary>
        /// Every read makes a new 36 by 36 pixel Bitmap that the caller then owns and must dispose,
        /// since it holds a GDI+ handle until then; reading the property repeatedly makes a new
        /// image each time.
        /// </summary>
        internal static Bitmap Audit_icon { get { return new Bitmap(36, 36); } }
        internal static Bitmap Door_icon { get { return new Bitmap(36, 36); } }
        internal static Bitmap Help_icon { get { return new Bitmap(36, 36); } }
        internal static Bitmap Program_icon { get { return new Bitmap(36, 36); } }
        internal static Bitmap memstick { get { return new Bitmap(36, 36); } }
        /// <summary>
        /// The browse image is 16 by 16 pixels, and the info icon is 25 by 25, the size in its
        /// name.
        /// </summary>
        internal static Bitmap browse { get { return new Bitmap(16, 16); } }
        internal static Bitmap IconInfo25X25 { get { return new Bitmap(25, 25); } }
    }
}
