/*
 * Requests the door list under a session. The filter string starts empty, and ResultTable stays
 * null until something fills it.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CGetDoorListInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable ResultTable;
		public String sFilter;
  
		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
			ResultTable = null;
			sFilter = String.Empty;

			return true;
		}
	}
}
