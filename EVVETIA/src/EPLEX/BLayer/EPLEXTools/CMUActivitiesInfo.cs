/*
 * Holds an activities table and a transaction number under a session. Init resets the table to
 * null and the number to 0.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CMUActivitiesInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable ActivitiesTable;

        public UInt32 TransactionNo;

		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			ActivitiesTable = null;
            TransactionNo = 0;
			return true;
		}
	}
}
