/*
 * Carries a door's user list, the users to add and to delete, the programming mode, and two
 * configuration times, all under a session.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CDoorUserListInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable ResultTable;
		public DataTable dtUsersToDelete;
		public DataTable dtUsersToAdd;
		public EplexUsersProgrammingType UserProgrammingType;
		public DateTime CfgTimeStamp;
		public DateTime ExpectedCfgTime;
		public String DoorName;
		public UInt32 DoorID;

		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			ResultTable = null;
			dtUsersToDelete = null;
			dtUsersToAdd = null;
			// Init defaults to full programming and leaves the add and delete tables null. It sets
			// both configuration times to DateTime.MinValue, so a time never filled in shows that
			// value.
			UserProgrammingType = EplexUsersProgrammingType.FullProgramming;
			//version 3.1
			this.CfgTimeStamp = this.ExpectedCfgTime = DateTime.MinValue;
			this.DoorName = string.Empty;
			this.DoorID = 0;
			return true;
		}
	}
}
