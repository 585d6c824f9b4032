/*
 * Lock file holding one master user record, null until assigned.
 */
namespace EVVETIA.TalveVel.BLayer
{
    class FileMasterUser_5700:LockFile_5700
    {

        public MasterUserRecord0_5700 Record0;

        public FileMasterUser_5700()
        {
        }
    }
}
