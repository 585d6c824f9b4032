/*
 * An internal exception whose Message property hides the base one, so it returns the constructor's
 * text only when the object is typed as EPlexException.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	class EPlexException : System.Exception
	{
		#region private fields
		private string m_Message;
		#endregion

		#region Constructor
		public EPlexException(string msg)
		{
			m_Message = msg;
		}
		#endregion

		#region public properties
		public new string Message
		{
			get
			{
				return m_Message;
			}
		}
		#endregion
	}
}
