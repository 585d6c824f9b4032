using System;
using System.Collections.Generic;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
	/// <summary>
	/// Gateway status message holding a list of controller status entries.
	/// </summary>
	[System.SerializableAttribute()]
	public class CGatewayRouterStatusMessage : CBaseClientMessage
	{
		private List<CControllerStatusInfo> m_MessageList;

		#region Constructor
		
		public CGatewayRouterStatusMessage()
			: base()
		{
		}
		
		#endregion

		#region Init

		protected override void Init()
		{
			m_MessageList = new List<CControllerStatusInfo>();
		}

		#endregion

		#region IList<T> Implementation

		/// <summary>
		/// creates a list of controller status messages
		/// </summary>
		/// <returns>returns the list as IList<CControllerStatusInfo></returns>
		public IList<CControllerStatusInfo>  GetMessageList()
		{
			// Callers get a read-only wrapper over the live list, so they cannot change it
			// directly but will see later additions.
			IList<CControllerStatusInfo> list = m_MessageList.AsReadOnly();
			return list;
		}

		/// <summary>
		/// the number of controller status messages
		/// </summary>
		/// <returns>returns the number controller status messages as type int</returns>
		public int GetMessagesCount()
		{
			// Returns 0 when the list was never created, instead of throwing.
			if (m_MessageList != null)
				return m_MessageList.Count;
			else
				return 0;
		}

		/// <summary>
		/// adds an item of type CControllerStatusInfo to the list
		/// </summary>
		/// <param name="info">the item you want to add to the list.</param>
		public void AddToList(CControllerStatusInfo info)
		{
			try
			{	
				// A null entry is dropped silently rather than stored.
				if (info != null)
				{
					m_MessageList.Add(info);
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a plain Exception carrying only the message text, so
				// the original type and stack are lost.
				throw new Exception("CGatewayRouterStatusMessage:Add failed ==> " + ex.Message);
			}
		}
		#endregion
	}
}
