/*
 * Holds a door's numeric ID, site and door names, and lock family.
 */
using System;
using EVVETIA.EPLEX.BLayer;

namespace EVVETIA.TalveVel {
	public struct DoorIDInfo {
		public UInt32	DoorID;
		public string	SiteName;
		public string	DoorName;
		public EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies LockFamily;
	}
}
