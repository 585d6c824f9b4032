// Stand-in for the Host PC server: answers the PC M-Unit's requests over TCP from site data files
// in a folder, and keeps the audits it is sent in that folder. One request per connection: a
// 30-byte header "%010d%010d%010d" (command length, data length, TransNo), the command, the data;
// the reply has the same framing and the connection is closed. Commands and data are those
// listed at the top of MobileTalkToServer.cs (EVVETIATalveVel/src/BLayer).
//
// Site folder: one DataTable XML file per table (any root element, one <Table> element per row,
// one element per column); a missing file is an empty table.
//   operators.xml   LOGINNAME, PASSWORD: who may log in (MULogin)
//   doors.xml       the door list: DOORID, DOORGROUPID, DOORGROUPNAME, DOORNAME, DIRTY, LOCKTYPEID
//   config.xml, schedules.xml, holidays.xml, users.xml
//                   rows of every door, each with its DOORID (MUGetDoorInfo CFG/SCH/HVAC<id>,
//                   MUGetDoorUsers <id> answer the door's rows)
//   globalkeys.xml, cacerts.xml, audittypes.xml   MUGetGlobalInfo GK, GCA, LAD
// Each audit received is kept as audits/<command>_<name>_<time received>.xml.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace HostPC
{
    public class HostPCServer
    {
        private readonly string m_Folder;
        private readonly TcpListener m_Listener;
        private Thread m_Thread;

        public HostPCServer(string DataFolder, IPAddress Address, int Port)
        {
            m_Folder = DataFolder;
            m_Listener = new TcpListener(Address, Port);
        }

        public void Start()
        {
            // The stand-in closes each connection first; its closed connections must not keep
            // the address from a restart.
            m_Listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_Listener.Start();
            m_Thread = new Thread(Serve);
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            m_Thread.Join();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("Request dropped: " + ex.Message);
                    }
                }
            }
        }

        private void Answer(NetworkStream stream)
        {
            stream.ReadTimeout = 5000;
            string header = Encoding.ASCII.GetString(Read(stream, 30));
            string command = Encoding.ASCII.GetString(Read(stream, int.Parse(header.Substring(0, 10))));
            string data = Encoding.UTF8.GetString(Read(stream, int.Parse(header.Substring(10, 10))));
            Console.WriteLine(command + " " + data.Split('\n')[0]);

            string replyCommand = command + "Response";
            byte[] reply = Encoding.UTF8.GetBytes(Reply(command, data, ref replyCommand));
            byte[] head = Encoding.ASCII.GetBytes(string.Format("{0:D10}{1:D10}{2:D10}", replyCommand.Length, reply.Length, 0) + replyCommand);
            stream.Write(head, 0, head.Length);
            stream.Write(reply, 0, reply.Length);
        }

        private static byte[] Read(NetworkStream stream, int length)
        {
            byte[] buffer = new byte[length];
            for (int got = 0, n; got < length; got += n)
            {
                n = stream.Read(buffer, got, length - got);
                if (n == 0)
                    throw new IOException("connection closed");
            }
            return buffer;
        }

        private string Reply(string command, string data, ref string replyCommand)
        {
            Match door = Regex.Match(data, @"^(CFG|SCH|HVAC)?(\d+)$");
            switch (command)
            {
                case "MULogin":
                    string[] login = data.Split('\n');
                    foreach (DataRow row in Rows("operators.xml", null).Rows)
                        if (login.Length == 2 && Convert.ToString(row["LOGINNAME"]) == login[0] && Convert.ToString(row["PASSWORD"]) == login[1])
                            return "OK";
                    return "REFUSED";
                case "MUGetDoorList":
                    if (data == "")
                        return Table("doors.xml", null);
                    break;
                case "MUGetDoorInfo":
                    if (door.Groups[1].Success)
                        return Table(door.Groups[1].Value == "CFG" ? "config.xml" : door.Groups[1].Value == "SCH" ? "schedules.xml" : "holidays.xml", door.Groups[2].Value);
                    break;
                case "MUGetDoorUsers":
                    if (door.Success && !door.Groups[1].Success)
                        return Table("users.xml", data);
                    break;
                case "MUGetGlobalInfo":
                    if (data == "GK" || data == "GCA" || data == "LAD")
                        return Table(data == "GK" ? "globalkeys.xml" : data == "GCA" ? "cacerts.xml" : "audittypes.xml", null);
                    break;
                case "MUSaveDoorsAudits":
                case "MUSaveSystemAudits":
                    int newline = data.IndexOf('\n');
                    if (newline < 0)
                        break;
                    string folder = Path.Combine(m_Folder, "audits");
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, command + "_" + Regex.Replace(data.Substring(0, newline), @"[^A-Za-z0-9_-]", "_") + DateTime.Now.ToString("_yyyyMMddHHmmssfff") + ".xml"), data.Substring(newline + 1));
                    return "OK";
                case "MUPing":
                    return "";
            }
            replyCommand = "MUUnknownCMDResponse";
            return command + " " + data;
        }

        /// <summary>
        /// The file's rows, only those of DoorID when it is given, as DataTable XML.
        /// </summary>
        private string Table(string file, string DoorID)
        {
            DataSet reply = new DataSet("HostPC");
            reply.Tables.Add(Rows(file, DoorID));
            return reply.GetXml();
        }

        private DataTable Rows(string file, string DoorID)
        {
            string path = Path.Combine(m_Folder, file);
            DataSet site = new DataSet();
            if (File.Exists(path))
                site.ReadXml(path);
            if (site.Tables.Count == 0)
                return new DataTable("Table");
            DataTable all = site.Tables[0], rows = all.Clone();
            rows.TableName = "Table";
            foreach (DataRow row in all.Rows)
                if (DoorID == null || (all.Columns.Contains("DOORID") && Convert.ToString(row["DOORID"]).Trim() == DoorID))
                    rows.ImportRow(row);
            return rows;
        }
    }
}
