/*
 * Keeps a message header as a one-row DataSet table with three integer columns, read and written
 * through properties by column position. The constructor builds the table, seeds the row and
 * records the XML length of that seeded set.
 */
using System;
using System.Xml.Serialization;
using System.Data;

namespace EVVETIA.TalveVel.BLayer
{
    /// <summary>
    ///it uses private and public variables to encapsulate the header generally found in a typical mobile message.
    /// </summary>
    [XmlRoot(Namespace = "EVVETIA.TalveVel", IsNullable = false)]

    public class MobileRequestDataSet : DataSet
    {
        private DataTable dt;
        public int xmlMessageLength;

        public MobileRequestDataSet()
        {
            this.DataSetName = "EPLEX-SYS Namespace =EVVETIA.TalveVel";

            dt = this.Tables.Add("HEADER");
            dt.Namespace = null;
            dt.Columns.Add("CmdMessageLength", typeof(System.Int32));
            dt.Columns.Add("DataMessageLength", typeof(System.Int32));
            dt.Columns.Add("TransNo", typeof(System.Int32));
            // Every property indexes row 0, so without this placeholder row they would throw.
            dt.Rows.Add(new object[] { 9999, 9999, 9999 });
            // Measured while all three values are 9999, so it tracks four-digit values only.
            xmlMessageLength = this.GetXml().Length;
        }
      
        public int CmdMessageLength
        {
            get
            {
                // The indexes 0, 1 and 2 follow the order the constructor adds the columns.
                return ((int)(this.dt.Rows[0][0]));
            }
            set
            {
                this.dt.Rows[0][0] = value;
            }
        }

        public int DataMessageLength
        {
            get
            {
                return ((int)(this.dt.Rows[0][1]));
            }
            set
            {
                this.dt.Rows[0][1] = value;
            }
        }

        public int TransNo
        {
            get
            {
                return ((int)(this.dt.Rows[0][2]));
            }
            set
            {
                this.dt.Rows[0][2] = value;
            }
        }

    }
}
