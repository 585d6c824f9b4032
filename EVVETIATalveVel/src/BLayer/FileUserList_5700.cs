/*
 * Data holder pairing one UserRecord0_5700 with an array of UserRecordN_5700 entries.
 */
namespace EVVETIA.TalveVel.BLayer
{
	internal class FileUserList_5700 : LockFile_5700
	{
		public UserRecord0_5700 Record0;
		public UserRecordN_5700[] UserRecords;

		public FileUserList_5700()
		{
		}
	}
}
