/*
 * Returns lock diagnostics as a table under a session and a transaction number. Init leaves the
 * table null and sets the number to 0.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable()]
    public class CLocksDiagnosticsInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable DiagnosticsTable;

        public UInt32 TransactionNo;

        public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			DiagnosticsTable = null;
            TransactionNo = 0;
			return true;
		}
	}
}
