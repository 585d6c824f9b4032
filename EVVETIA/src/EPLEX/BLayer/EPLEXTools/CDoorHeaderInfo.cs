/*
 * Holds one door's lock configuration, schedule and holiday tables under a session. Init leaves
 * all three tables null, so readers must test them before use.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CDoorHeaderInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable LockConfigTable;
		public DataTable DoorSchTable;
		public DataTable HolidaysVacationTable;
		public UInt32 DoorID;
	
		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			LockConfigTable = null;
			HolidaysVacationTable = null;
			DoorSchTable = null;
			DoorID = 0;
			return true;
		}
	}
}
