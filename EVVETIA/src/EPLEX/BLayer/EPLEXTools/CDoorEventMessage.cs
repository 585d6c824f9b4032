/*
 * Describes one door event as serializable data: who caused it (user and department, each as an ID
 * plus a name), which door, which event with its description, a viewer item category, and when it
 * happened. The properties are direct field accessors. Init gives neutral defaults and stamps the
 * current local time.
 */
using System;

namespace EVVETIA.EPLEX.BLayer.EPLEXTools
{
    [Serializable]
    public class CDoorEventMessage : CBaseClientMessage
    {

        /// <summary>
        /// All IDs in this message are unsigned, so none can carry a negative "unknown" marker;
        /// Init uses 0 instead.
        /// </summary>
        private UInt32    m_UserID;
        private String    m_UserName;

        private UInt32    m_DepartmentID;
        private String    m_Department;

        private eEventViewerItems m_ViewerItem;

        private UInt32 m_EventID; 
        private String m_EventDesc; 

        private UInt32 m_DoorID;
        private String m_DoorName;
        
        private DateTime m_TimeStamp;


        public  UInt32 UserID
        {
            get { return m_UserID;  }
            set { m_UserID = value; }
        }

        public String  UserName
        {
            get { return m_UserName;  }
            set { m_UserName = value; }
        }

        public UInt32 DepartmentID
        {
            get { return m_DepartmentID;  }
            set { m_DepartmentID = value; }
        }

        public String Department
        {
            get { return m_Department;  }
            set { m_Department = value; }
        }
        public eEventViewerItems  ViewerItem
        {
            get { return m_ViewerItem; }
            set { m_ViewerItem = value; }
        }

        public UInt32 EventID
        { 
            get  { return m_EventID;  }
            set  { m_EventID = value; }
        }

        public String EventDesc
        {
            get  { return m_EventDesc;  } 
            set { m_EventDesc = value; }
        }

        public UInt32 DoorID
        {
            get { return m_DoorID; }
            set { m_DoorID = value; }
        }

        public String DoorName 
        {
            get { return m_DoorName; }
            set { m_DoorName = value; }
        }

        public DateTime TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }

        public CDoorEventMessage()
        { }

        /// <summary>
        /// TimeStamp is taken from the local clock (DateTime.Now) when Init runs, not when the
        /// event occurred, and keeps that value until a caller assigns TimeStamp.
        /// </summary>
        protected override void Init()
        {
            m_UserID = 0;
            m_UserName = String.Empty;
            m_DepartmentID = 0;
            m_Department = String.Empty;
            // None is the category's default until a caller sets ViewerItem.
            m_ViewerItem = eEventViewerItems.None;

            m_EventID = 0;
            m_EventDesc = String.Empty;
            m_DoorID = 0;
            m_DoorName = String.Empty;

            m_TimeStamp = System.DateTime.Now;
        } 
    }
}
