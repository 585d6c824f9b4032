using System;
using System.Xml.Schema;
using System.Xml.XPath;
using EVVETIA.TalveVel.BLayer;

namespace EVVETIA.TalveVel.BLayer
{
	#region "Identity File Class import"

	internal class FileIdentity_5700 : LockFile_5700
	{
		#region Instance Vars
		public IdentityRecord0_5700 Record0;
		public IdentityRecord1_5700 Record1;
		public IdentityRecord2_5700 Record2;
		#endregion

	}


	#endregion
	#region "Identity Exception Class import"

	/// <summary>
	/// Carries its own message text, also as the base exception's message.
	/// </summary>
	internal class EPlexException : System.Exception
	{
		#region Instance Vars
		private string m_Message;
		#endregion

		/// <summary>
		/// Instantiates an EPlexException instance with a specific message.
		/// </summary>
		/// <param name="msg">The description of the exception</param>
		public EPlexException( string msg ) : base( msg )
		{
			this.m_Message = msg;
		}

		/// <summary>
		/// Gets the description of the exception.
		/// </summary>
		public new string Message
		{
			get
			{
				return this.m_Message;
			}
		}
	}
	#endregion
}
