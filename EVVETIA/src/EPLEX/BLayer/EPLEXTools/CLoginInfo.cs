/*
 * Holds an operator name and password, an operator list, a returned message and an access flag.
 * Init starts with access refused, all strings empty and the list null.
 */
using System;
using System.Data;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CLoginInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

		public DataTable OperatorList;
		public String OperatorName;
		public String LoginPassword;
		public String MsgReturned;
		public bool bAccessGranted;

		public override bool Init()
		{
			LoginPassword = String.Empty;
            SessionInfo = new CSessionAuthenticationInfo();
			OperatorList = null;
			OperatorName = String.Empty;
			bAccessGranted = false;
			MsgReturned = String.Empty;
			return true;
		}
	}
}
