/*
 * Plain data holders for a lock's configuration and audit log, with no behaviour of their own.
 * Each LockConfigInfo950 creates its own holiday, vacation, time zone and user tables when it is
 * built, and LockAuditInfo950 gathers log entries in an untyped list. All arrays are allocated at
 * a fixed size up front, so callers fill them by index and must stay within those lengths.
 */
using System;
using System.Collections;

namespace EVVETIA.TalveVel.BLayer
{
	public class LockConfigInfo950
	{
		public bool	b950LockIdentified = false;
		public byte[] data_format = new byte[6];
		
		public byte[] lockid = new byte[10];
		public string sLockID = string.Empty;
		public DateTime		dtDownloadTime;
		public DateTime		dtCurrentLockTime;
		public string		sLockVersion;
		public uint			fcode;

		public ushort[] masterlevel = new ushort[5];
		public ushort psg_begin;
		public ushort psg_end;
		public byte	passage_v;
		public byte	passage;
		public byte	locktype;
		public byte	time_usid;
		public ushort UserCount;
		long user_disk_ix;

		public Holiday950 Holiday = new Holiday950();
		public Vacation950 Vacation = new Vacation950();
		public TimeZone950 Timezone = new TimeZone950();
		public UserDataInfo950 UserData = new UserDataInfo950();
		public LockConfigInfo950()
		{
		}
	}
	public class Holiday950
	{
		public ushort[] hol_date = new ushort[18];
		public Holiday950()
		{
		}
	}

	public class Vacation950
	{
		public ushort[] vac_begin = new ushort[4];
		public ushort[] vac_end = new ushort[4];
	
		public Vacation950()
		{
		}
	}
	public class TimeZone950
	{
		/// <summary>
		/// start, end, vacation and week_holi all have 64 entries, so one index reaches the same
		/// position in each array.
		/// </summary>
		public ushort[] start = new ushort[64];
		public ushort[] end = new ushort[64];
		public byte[] vacation = new byte[64];
		public byte[] week_holi = new byte[64];
		public TimeZone950()
		{
		}
	}
	public class LockAuditInfo950
	{

		public byte LockType;
		public ushort log_size;
		/// <summary>
		/// 600 is only the starting capacity, so the list can grow past it. Entries come back as
		/// object and must be cast when read.
		/// </summary>
		public ArrayList Log = new ArrayList(600);
		public LockAuditInfo950()
		{
		}
	}

	public class LogAuditRecord950
	{
		public byte access_type;
		public uint ins_no;
		public ushort seq_no;
		public System.DateTime curdate;
		public byte access;
		public byte auth_id;
		public System.DateTime cardcreat;
		public byte cardcount;
		public LogAuditRecord950()
		{
		}
	}
	public class UserDataInfo950
	{
		/// <summary>
		/// All three arrays have 1000 entries, so an index that is valid for user_id is also valid
		/// for seq_no and usr_info.
		/// </summary>
		public uint[] user_id = new uint[1000];
		public ushort[] seq_no = new ushort[1000];
		public byte[] usr_info = new byte[1000];
		public UserDataInfo950()
		{
		}
	}

}
