/*
 * Gathers site-wide data for a session: audit types, keys, certificates, card settings, time
 * zones, the server's daylight-saving rules, and firmware and boot loader text.
 */
using System;
using System.Data;
using System.Globalization;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	[Serializable()]
	public class CGlobalInfo : CBaseWorkingClass
	{
		public CSessionAuthenticationInfo SessionInfo;

        public DataTable LockAuditTypeTable;
        public DataTable KeysResultTable;
        public DaylightTime ServerDST;
        public DataTable CACertificatsTable;
        public DataTable MagCardSettingsTable;
        public DataTable SolitaireTimeZonesTable;
        public String FirmwareUpdateInfo;
        public String BootLoaderInfo;




		/// <summary>
		/// Init sets every table and string to null except SolitaireTimeZonesTable, which it leaves
		/// as it was, and returns true.
		/// </summary>
		public override bool Init()
		{
			SessionInfo = new CSessionAuthenticationInfo();
            KeysResultTable = null;
            LockAuditTypeTable = null;
            ServerDST = null;
            CACertificatsTable = null;
            MagCardSettingsTable = null;
            FirmwareUpdateInfo = null;
            BootLoaderInfo = null;

			return true;
		}
	}
}
