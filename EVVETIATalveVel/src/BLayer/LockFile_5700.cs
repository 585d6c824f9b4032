using System.Windows.Forms;

using EVVETIA.TalveVel.PLayer;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    /// Class containing functions to retrieve lock information 5700
    /// </summary>
    public abstract class LockFile_5700
    {
        /// <summary>
        /// Header of the lock file. It is public and not set here, so it stays null until a
        /// subclass or caller assigns it.
        /// </summary>
        public LockFileHdr_5700 Header;

        protected LockFile_5700()
        {
        }
    }
}
