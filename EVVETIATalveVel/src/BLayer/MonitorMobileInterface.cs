/*
 * Couples a file-change watcher with a small TCP message exchange. Changes to a watched file are
 * debounced by last-write time, read with retries while the file is locked, and passed on through
 * RequestFromMobileEvent. Two other handlers watch a status file and, on a change, restart the TCP
 * listeners and report "1" or "0" through ProcessActiveSyncEvent. InitializeListeners starts one
 * background thread per local host address; each accepts a connection, reads a fixed-size header
 * (command length, data length, transaction number) and then the command and data, raises
 * RequestFromMobileEvent, and writes back the response the handler left in
 * ClientResponseMessageCMD and ClientResponseMessageDATA. WriteIPRemotingRequest does the reverse
 * as a client, using the same framing, and a one-permit semaphore lets only one incoming request
 * be handled at a time across all listener threads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Diagnostics;
using EVVETIA.EPLEX.BLayer;

namespace EVVETIA.TalveVel.BLayer
{
	#region Public Class MonitorMobileInterface
	//			
	// Class to monitor a file in a directory with a FileSystemWatcher and to exchange messages with the mobile over TCP.
	// Monitoring occurs continuously through the FileSystemWatcher event mechanism.
	//

	public class MonitorMobileInterface : IDisposable
	{

		#region member variables
		private string sFileExtension = "*.xml";		
		/// <summary>
		/// Last-write time of the most recently processed file change, shared by all three watcher
		/// handlers. It starts at construction time, so a change is processed only if the file's
		/// write time is more than one second after that.
		/// </summary>
		private DateTime LastAccessTime = DateTime.Now;		
		/// <summary>
		/// ProcessMessageCMD and ProcessMessageDATA stage the message that OnRequestFromMobile
		/// hands to RequestFromMobileEvent; InitiateProcessMessage fills them first.
		/// </summary>
		private string ProcessMessageCMD = string.Empty;
		private string RequestMessageCMD = string.Empty;
		/// <summary>
		/// Set by a RequestFromMobileEvent handler while WaitMessageThread serves a request; its
		/// Length goes into the reply header.
		/// </summary>
		private string ResponseMessageCMD = string.Empty;
		private bool bUseThread = true;		
		/// <summary>
		/// Remote port for outgoing requests made by WriteIPMessageRequest; listeners use
		/// m_ListenPort instead.
		/// </summary>
		private int m_Port = 695;
		/// <summary>
		/// Target of outgoing requests. The literal "USB" makes WriteIPMessageRequest resolve the
		/// host name ppp_peer and overwrite this field with the address it finds.
		/// </summary>
		private string m_serverIp = string.Empty;
		private const int MaxAttempts = 100;	// 100 1sec, so essentially, 100 seconds
		private const int MaxIPListenAttempts = 1000;
		/// <summary>
		/// Socket.Poll takes microseconds, so each poll waits 10 ms. ReInitializeListeners passes
		/// the same value to WaitOne, which takes milliseconds, so that wait lasts up to 10 s.
		/// </summary>
		private const int IPPollWaitMicroSeconds = 10000; //10msec
		private const int WaitBetweenEachAttempts = 1000;	// 1000 msecs
		/// <summary>
		/// Compared with the low 16 bits of a failed open's HResult in ReadWatchedFile.
		/// </summary>
		private const int ERROR_SHARING_VIOLATION = 32;	// file in use.
		/// <summary>
		/// A single permit held by a listener thread from accept through reply, and by
		/// ReInitializeListeners around Dispose, so requests arriving on different addresses are
		/// served one at a time.
		/// </summary>
		private Semaphore SemRequestToBeProcessed = new Semaphore(1, 1);
		public MobileIPHeader SendMobileIPHeader;
		public MobileIPHeader RecvMobileIPHeader;
		/// <summary>
		/// ListenThread, tcpServer and MustExit are parallel arrays with one slot per address in
		/// thisHost.AddressList; slot i belongs to the thread started with index i.
		/// </summary>
		private Thread[] ListenThread;
		private TcpListener[] tcpServer;
		private Thread SendThread;
		private IPHostEntry thisHost;
		private int useHostIPAdressIndex;
		private bool[] MustExit;
		private FileSystemWatcher fsw;
		private string MonitorFolder;
		private string MonitorFileName;
		private byte[] ProcessMessageDATA;
		private byte[] RequestMessageDATA;
		private byte[] ResponseMessageDATA;
		/// <summary>
		/// Kept so ReInitializeListeners can restart on the same port.
		/// </summary>
		private int m_ListenPort;
		#endregion
		/// <summary>
		/// Carries a command string, data bytes and the current ProcessMessageEvent delegate. It is
		/// raised for incoming requests, watched-file contents, client replies, and error or status
		/// text.
		/// </summary>
		public event RequestMobileMessageEventHandler RequestFromMobileEvent;

		public event ProcessMessageEventHandler ProcessMessageEvent;

		/// <summary>
		/// Raised with "1" or "0" and null data after a status-file change has restarted the
		/// listeners.
		/// </summary>
		public event ProcessMessageEventHandler ProcessActiveSyncEvent;

		#region public accessors
		public bool UseSendThread
		{
			get{return bUseThread;}
			set{bUseThread=value;}
		}

		public string ClientResponseMessageCMD
		{
			get{return ResponseMessageCMD;}
			set{ResponseMessageCMD=value;}
		}

		public byte[] ClientResponseMessageDATA
		{
			get{return ResponseMessageDATA;}
			set{ResponseMessageDATA=value;}
		}

		public string ServerIP
		{
			get{return m_serverIp;}
			set{m_serverIp=value;}
		}

		public int ClientSendPort
		{
			get{return m_Port;}
			set{m_Port=value;}
		}
		#endregion

		#region event handling section

		/// <summary>
		/// Passes the staged fields. Handlers run synchronously on the calling thread, which may be
		/// a listener thread holding the semaphore.
		/// </summary>
		protected void OnRequestFromMobile()
		{
			if(RequestFromMobileEvent!=null)
			{
				RequestFromMobileEvent(ProcessMessageCMD, ProcessMessageDATA, ProcessMessageEvent);
			}
		}

		public void nop()
		{
		}

		#endregion

		/// <summary>
		/// Does nothing when no watcher exists, for example when the constructor found no file.
		/// Otherwise it replaces the single-file filter with a pattern, such as "*.txt" for the
		/// argument "txt".
		/// </summary>
		public void SetFileExtensionWatch(string aFileExtention)
		{
			if(fsw!=null)
			{
				sFileExtension="*."+aFileExtention;
				fsw.Filter=sFileExtension;
			}
		}

		#region file watcher 1
		// constructor, sets file extension type to watch and directory, event handlers
		public MonitorMobileInterface(string MobileInterfaceFolder, string MobileFileName, string aFileExtension)
		{
			// Watches only the one named file in the folder. If that file does not exist yet, the
			// instance gets no watcher and raises no file events.
			MonitorFileName=MobileFileName;
			MonitorFolder=MobileInterfaceFolder;

			if(!File.Exists(MonitorFolder.Trim()+@"\"+MonitorFileName.Trim()))
				return;
			string fileName=MonitorFolder;
			try
			{
				fsw=new FileSystemWatcher(fileName);					
			}
			catch
			{}

			fsw.Filter=MonitorFileName;
			// With this many notify flags, one save can raise several Changed events; the
			// one-second last-write check in fsw_Changed absorbs the repeats.
			fsw.NotifyFilter=
				(NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime);
			fsw.Changed+=new FileSystemEventHandler(fsw_Changed);
			fsw.EnableRaisingEvents=true;

		}

		private void ActiveSyncStatusChangedDisconnected(object sender, FileSystemEventArgs e)
		{
			string strContents=string.Empty;

			try
			{
				// ToFileTime counts 100 ns ticks, so 10,000,000 ticks is one second. If the last
				// processed write was at 10:00:00.0, a write at 10:00:00.5 is skipped, while one
				// at 10:00:01.2 is processed and becomes the new mark.
				System.IO.FileInfo fi=new FileInfo(e.FullPath);
				if((fi.LastWriteTime.ToFileTime()-this.LastAccessTime.ToFileTime())>10000000)
					this.LastAccessTime=fi.LastWriteTime;
				else
					return;
				bool bOk=false;
				int ErrorCode=0;
				int numLoop=0;
				// Only a sharing violation is retried, once per second, up to 100 times. Any other
				// read error ends handling without restarting the listeners.
				while(!bOk && (numLoop<MonitorMobileInterface.MaxAttempts))
				{
					bOk=ReadWatchedFile(e, out strContents, out ErrorCode);
					if(!bOk)
					{
						if(ErrorCode==MonitorMobileInterface.ERROR_SHARING_VIOLATION)
						{
							numLoop++;
							Thread.Sleep(WaitBetweenEachAttempts);
						}
						else
							return;
					}
				}
				if(!bOk)
					return;
			}
			catch
			{
				return;
			}

			// The file contents are not used; a successful read only shows the writer has finished
			// before the listeners are torn down and restarted.
			this.ReInitializeListeners();
			if(ProcessActiveSyncEvent!=null)
			{
				// This handler always reports "0".
				ProcessActiveSyncEvent("0",null);
			}
		}

		private void ActiveSyncStatusChangedConnected(object sender, FileSystemEventArgs e)
		{
			string strContents=string.Empty;

			try
			{
				System.IO.FileInfo fi=new FileInfo(e.FullPath);
				// Same one-second debounce and sharing-violation retry as the disconnected
				// handler.
				if((fi.LastWriteTime.ToFileTime()-this.LastAccessTime.ToFileTime())>10000000)
					this.LastAccessTime=fi.LastWriteTime;
				else
					return;
				bool bOk=false;
				int ErrorCode=0;
				int numLoop=0;
				while(!bOk && (numLoop<MonitorMobileInterface.MaxAttempts))
				{
					bOk=ReadWatchedFile(e, out strContents, out ErrorCode);
					if(!bOk)
					{
						if(ErrorCode==MonitorMobileInterface.ERROR_SHARING_VIOLATION)
						{
							numLoop++;
							Thread.Sleep(WaitBetweenEachAttempts);
						}
						else
							return;
					}
				}
				if(!bOk)
					return;
			}
			catch
			{
				return;
			}
			this.ReInitializeListeners();

			if(ProcessActiveSyncEvent!=null)
			{
				// This handler always reports "1".
				ProcessActiveSyncEvent("1",null);
			}
		}

		
		public bool IsMobileConnected(string MobileActiveSyncFolder, string ActiveSyncFileNameConnected, string ActiveSyncFileNameDisconnected)
		{
			bool bConnectedExists=false;
			bool bDisconnectedExists=false;

			if(File.Exists(MobileActiveSyncFolder.Trim()+@"\"+ActiveSyncFileNameConnected.Trim()))
				bConnectedExists=true;

			if(File.Exists(MobileActiveSyncFolder.Trim()+@"\"+ActiveSyncFileNameDisconnected.Trim()))
				bDisconnectedExists=true;
			
			// If the connected file is missing, the result is false; if it is present without the
			// disconnected file, true. If both exist, their last-write times are compared, and a
			// tie gives false.
			if(!bConnectedExists)
				return false;
			else if(bConnectedExists && !bDisconnectedExists)
				return true;

			DateTime ConnectedFileTime=System.IO.File.GetLastWriteTime(MobileActiveSyncFolder.Trim()+@"\"+ActiveSyncFileNameConnected.Trim());
			DateTime DisconnectedFileTime=System.IO.File.GetLastWriteTime(MobileActiveSyncFolder.Trim()+@"\"+ActiveSyncFileNameDisconnected.Trim());

			if(ConnectedFileTime>DisconnectedFileTime)
				return true;
			else
				return false;
		}

		public void MonitorActiveSyncFile(string MobileActiveSyncFolder, string ActiveSyncFileName, string aFileExtension, 
			bool bIsConnected, ProcessMessageEventHandler procMobileStatusConnected)
		{
			// Reuses fsw and the monitor fields, so calling this after the file constructor
			// replaces the watcher held in fsw.
			MonitorFileName=ActiveSyncFileName;
			MonitorFolder=MobileActiveSyncFolder;

			if(!File.Exists(MonitorFolder.Trim()+@"\"+MonitorFileName.Trim()))
				return;
			string fileName=MonitorFolder;
			try
			{
				fsw=new FileSystemWatcher(fileName);
				
			}
			catch
			{}

			fsw.Filter=MonitorFileName;
			// Only LastWrite is watched here, a narrower set than the constructor uses.
			fsw.NotifyFilter=(NotifyFilters.LastWrite);
			
			// Assigning the event inside its own class replaces every existing subscriber.
			ProcessActiveSyncEvent=procMobileStatusConnected;

			// The handler is fixed when subscribed: the connected one always reports "1" and the
			// other always "0", whatever the file then says.
			if(bIsConnected)
				fsw.Changed+=new FileSystemEventHandler(ActiveSyncStatusChangedConnected);
			else
				fsw.Changed+=new FileSystemEventHandler(ActiveSyncStatusChangedDisconnected);
			
			fsw.EnableRaisingEvents=true;

		}
		#endregion

		public MonitorMobileInterface()
		{			
			// The listener arrays stay null, so Dispose does nothing until InitializeListeners has
			// run.
			SendMobileIPHeader.CmdMessageLength=0;
			SendMobileIPHeader.DataMessageLength=0;
			SendMobileIPHeader.TransNo=0;
			SendMobileIPHeader.IPBuffer=null;

			RecvMobileIPHeader.CmdMessageLength=0;
			RecvMobileIPHeader.DataMessageLength=0;
			RecvMobileIPHeader.TransNo=0;
			RecvMobileIPHeader.IPBuffer=null;
			ListenThread=null;
			tcpServer=null;
			SendThread=null;
			bUseThread=true;
			MustExit=null;
		}

		#region file watcher 2

		public void ReInitializeListeners()
		{
			// Waits up to 10 s for a request in progress to give back the permit before Dispose
			// aborts the listener threads.
			this.SemRequestToBeProcessed.WaitOne(MonitorMobileInterface.IPPollWaitMicroSeconds, true);
			this.Dispose();
			this.SemRequestToBeProcessed.Release();
			// Restarts on the port from the last InitializeListeners call.
			this.InitializeListeners(m_ListenPort);
		}

		// constructor, sets file extension type to watch and directory, event handlers
		public MonitorMobileInterface(int PortNo)
		{
		}
		public void InitializeListeners(int PortNo)
		{
			this.SendMobileIPHeader.CmdMessageLength=0;
			this.SendMobileIPHeader.DataMessageLength=0;
			this.SendMobileIPHeader.TransNo=0;
			this.SendMobileIPHeader.IPBuffer=null;

			this.RecvMobileIPHeader.CmdMessageLength=0;
			this.RecvMobileIPHeader.DataMessageLength=0;
			this.RecvMobileIPHeader.TransNo=0;
			this.RecvMobileIPHeader.IPBuffer=null;

			m_ListenPort=PortNo;
			SendThread=null;
			try
			{
				// One listener is started per address the local host name resolves to; an empty
				// list starts none.
				thisHost=Dns.GetHostEntry(Dns.GetHostName());
			}
			catch(SocketException)
			{
				// A host name that no name service knows: no address is served.
				thisHost=new IPHostEntry();
				thisHost.AddressList=new IPAddress[0];
			}
			ListenThread=new Thread[thisHost.AddressList.Length];
			tcpServer=new TcpListener[thisHost.AddressList.Length];
			MustExit=new bool[thisHost.AddressList.Length];
			
			
			string ListeningString;
			for(int i=0;i<thisHost.AddressList.Length;i++)
			{
				ListeningString="Host " + thisHost.HostName + " Listening on " + 
					thisHost.AddressList[i].ToString()+":"+this.m_ListenPort.ToString();
				ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.MURemotingFunctions.ServerStatus.ToString(), System.Text.Encoding.ASCII.GetBytes(ListeningString.ToCharArray()));
				// The TcpListener created here only fills the slot; WaitMessageThread replaces it
				// with one bound to the specific address.
				ListenThread[i]=new Thread(new ParameterizedThreadStart(WaitMessageThread));
				tcpServer[i]=new TcpListener(this.m_ListenPort);
				useHostIPAdressIndex=i;
				MustExit[i]=false;
				// Background threads do not keep the process alive.
				ListenThread[i].IsBackground=true;
				// Start boxes the current i, so each thread gets its own index even though
				// useHostIPAdressIndex is overwritten on the next pass.
				ListenThread[i].Start(useHostIPAdressIndex);
			}

			bUseThread=true;
			return;
		}

		public void Dispose()
		{
			if(ListenThread!=null)
			{
				for(int i=0;i<ListenThread.Length;i++)
				{
					if(ListenThread[i]!=null)
					{
						// Abort raises ThreadAbortException in the listener, which
						// WaitMessageThread reports. Stop closes the listening socket, so a thread
						// blocked in AcceptTcpClient returns with a SocketException.
						ListenThread[i].Interrupt();
						ListenThread[i].Abort();
						MustExit[i]=true;
						tcpServer[i].Stop();
						// Pauses 500 ms per started thread; with three host addresses, Dispose
						// takes about 1.5 s.
						Thread.Sleep(500);
					}
				}
			}
			if(SendThread!=null)
			{
				SendThread.Abort();
			}
		}

		public void ConfigureTcpServerSocket(Socket tcpSocket)
		{

			// Must run before TcpListener.Start binds the socket, because ExclusiveAddressUse
			// cannot be changed after binding.
			tcpSocket.ExclusiveAddressUse=false;
			

			// Close lingers up to 3 s so queued reply bytes can still be sent.
			tcpSocket.LingerState=new LingerOption(true, 3);
			tcpSocket.NoDelay=true;
			tcpSocket.ReceiveBufferSize=8192;
			tcpSocket.SendBufferSize=8192;
			// A write that blocks for more than 1 s fails.
			tcpSocket.SendTimeout=1000;
			tcpSocket.Ttl=(short)42;
		}
		public void ConfigureTcpClient(TcpClient tcpClient)
		{
			// Called before Connect. The 2 s send and receive timeouts bound blocking stream
			// calls.
			tcpClient.ExclusiveAddressUse=false;
			tcpClient.ReceiveBufferSize=8192;
			tcpClient.SendBufferSize=8192;
			tcpClient.ReceiveTimeout=2000;
			tcpClient.SendTimeout=2000;
		}

		#region server read process
		public bool ReadIPResponse(ref System.Net.Sockets.TcpClient clientConn, ref byte[] strContents, int MessageLengthToReceive, ref int number_received)
		{
			// Fills strContents from offset 0 until MessageLengthToReceive bytes have arrived or
			// the peer closes; number_received is reset here, so callers can reuse one counter. It
			// returns false only for AddressAlreadyInUse, so callers must compare number_received
			// with the length they asked for.
			bool done=false;
			int numLoop=0;
			number_received=0;

			while(!done && number_received<MessageLengthToReceive)
			{
				bool hasdata;
				System.IO.Stream readStream;
				int messLeft;
				int bytesAvailable;
				int number_bytes;
				string errorstr;

				try
				{
					hasdata=false;
					numLoop=0;
					while(!hasdata)
					{
						// Gives up after 1001 polls, each waiting up to 10 ms plus a 10 ms sleep
						// (about 20 s with no data), and returns whatever has arrived so far.
						if(numLoop>MonitorMobileInterface.MaxIPListenAttempts)
							return true;
						numLoop++;
						hasdata=clientConn.Client.Poll(MonitorMobileInterface.IPPollWaitMicroSeconds, System.Net.Sockets.SelectMode.SelectRead);
						if(!hasdata)
							Thread.Sleep(10);
					}


					readStream=clientConn.GetStream();
					messLeft=MessageLengthToReceive-number_received;
					bytesAvailable=clientConn.Available;
					
					// Reads no more than is available and no more than remains, so bytes of the
					// next field stay in the stream for the next call.
					if(bytesAvailable>messLeft)
						bytesAvailable=messLeft;
					
					number_bytes=readStream.Read(strContents, number_received, bytesAvailable);

					if(number_bytes>0)
						number_received+=number_bytes;
					// A zero-byte read after a successful poll means the peer closed the
					// connection.
					if(number_bytes==0)
					{
						done=true;
					}
				}
				catch(IOException e)
				{
					ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(e.Message.ToCharArray()));
					return true;
				}
				catch(SocketException e)
				{
					// Other socket errors, and the general catch below, loop back for another
					// attempt.
					switch(e.SocketErrorCode)
					{
						case SocketError.AddressAlreadyInUse:
							errorstr="Error, port in use";
							ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
							return false;
						case SocketError.TimedOut:
							return true;
						default:
							break;
					}

				}
				catch(Exception e)
				{
					ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(e.Message.ToCharArray()));
				}
			}
			return true;
		}

		
		
		#endregion

		#region client write process
		public bool WriteIPMessage(ref System.Net.Sockets.TcpClient client, string sMsg)
		{
			string strMessage=sMsg;
			// ASCII gives one byte per character (non-ASCII becomes '?'), so a string Length used
			// in a header matches the bytes sent.
			byte[] byteMessage=System.Text.Encoding.ASCII.GetBytes(strMessage.ToCharArray());
			return WriteIPMessage(ref client, byteMessage);
		}

		public bool WriteIPMessage(ref System.Net.Sockets.TcpClient client, byte[] byteMessage)
		{
			// Returns false on an I/O error or AddressAlreadyInUse. Any other socket error,
			// including a timeout, counts as success.
			try
			{
				client.GetStream().Write(byteMessage, 0, byteMessage.Length);
			}
			catch(System.IO.IOException)
			{
				return false;
			}
			catch(SocketException e)
			{
				switch(e.SocketErrorCode)
				{
					case SocketError.AddressAlreadyInUse:
						return false;
					case SocketError.TimedOut:
						return true;
					default:
						break;
				}
			}
			return true;
		}
		#endregion
		/// <summary>
		/// Error and status text travel the same path as messages: the command names the category
		/// and the data holds the text.
		/// </summary>
		public void ProcessErrorMessage(string sMessageReceivedCMD, byte[] sMessageReceivedDATA)
		{
			InitiateProcessMessage(sMessageReceivedCMD, sMessageReceivedDATA, false);
		}
		public void InitiateProcessMessage(string sMessageReceivedCMD, byte[] sMessageReceivedDATA, bool bSpawnThread)
		{
			ProcessMessageCMD=sMessageReceivedCMD;
			// The data is copied into a new array, and null becomes an empty array, so handlers
			// never see null here.
			if(sMessageReceivedDATA!=null)
			{
				ProcessMessageDATA=new byte[sMessageReceivedDATA.Length];
				Array.Copy(sMessageReceivedDATA, ProcessMessageDATA, sMessageReceivedDATA.Length);
			}
			else
				ProcessMessageDATA=new byte[0];
			// The event is raised on the calling thread.
			OnRequestFromMobile();
		}

		public bool ReadMessageHeader(ref System.Net.Sockets.TcpClient clientConn, ref MobileIPHeader locRecvMobileIPHeader)
		{
			byte [] MessageReceivedData=new byte[MobileIPHeader.IPBufferSize];
			int NumberofBytesRecvd=0;
			// The header is exactly IPBufferSize bytes, so a shorter read means failure, whatever
			// rv says.
			bool rv=this.ReadIPResponse(ref clientConn, ref MessageReceivedData, MobileIPHeader.IPBufferSize, ref NumberofBytesRecvd);
			if (NumberofBytesRecvd < MobileIPHeader.IPBufferSize)
			{
				return false;
			}
			else
			{
				try
				{
					// A non-numeric or oversized field makes Convert.ToInt32 throw; both cases
					// become a false return.
					this.GetMobileHeaderInfo(ref locRecvMobileIPHeader, MessageReceivedData);
				}
				catch(FormatException)
				{
					return false;
				}
				catch(OverflowException)
				{
					return false;
				}
				// Negative lengths are rejected because callers allocate arrays of these sizes.
				if(locRecvMobileIPHeader.CmdMessageLength<0 || locRecvMobileIPHeader.DataMessageLength<0)
				{
					return false;
				}
				return true;
			}
		}

		public void SetMobileHeaderInfo(ref MobileIPHeader AHeader, int CmdMsgLen, int DataMsgLen, int TransNo)
		{
			AHeader.CmdMessageLength=CmdMsgLen;
			AHeader.DataMessageLength=DataMsgLen;
			AHeader.TransNo=TransNo;
			
			// The three fields are formatted with MsgFormat and joined in this order: command
			// length, data length, transaction number. GetMobileHeaderInfo reads them back at
			// offsets 0, DecimalSize and 2*DecimalSize.
			string strData=string.Format(MobileIPHeader.MsgFormat, AHeader.CmdMessageLength);
			strData+=string.Format(MobileIPHeader.MsgFormat, AHeader.DataMessageLength);
			strData+=string.Format(MobileIPHeader.MsgFormat, AHeader.TransNo);

			AHeader.IPBuffer=System.Text.Encoding.ASCII.GetBytes(strData.ToCharArray());
		}

		public void GetMobileHeaderInfo(ref MobileIPHeader AHeader, byte[] IPBuffer)
		{
			// A buffer of any other length leaves the header as it was, so the caller's zeroed
			// fields remain.
			if(IPBuffer.Length==MobileIPHeader.IPBufferSize)
			{
				// Keeps a reference to the caller's array, not a copy.
				AHeader.IPBuffer=IPBuffer;
				string strHeader=System.Text.Encoding.ASCII.GetString(IPBuffer, 0, IPBuffer.Length);
				int nextChar=0;
				AHeader.CmdMessageLength=Convert.ToInt32(strHeader.Substring(
					nextChar, MobileIPHeader.DecimalSize));
				nextChar+=MobileIPHeader.DecimalSize;
				AHeader.DataMessageLength=Convert.ToInt32(strHeader.Substring(
					nextChar, MobileIPHeader.DecimalSize));
				nextChar+=MobileIPHeader.DecimalSize;
				AHeader.TransNo=Convert.ToInt32(strHeader.Substring(
					nextChar, MobileIPHeader.DecimalSize));
			}
		}

		public void GetMobileHeaderInfo(ref MobileIPHeader AHeader, string s1)
		{
			// Same layout as the byte overload, but IPBuffer is left unchanged.
			if(s1.Length==MobileIPHeader.IPBufferSize)
			{
				int nextChar=0;
				AHeader.CmdMessageLength=Convert.ToInt32(s1.Substring(
					nextChar, MobileIPHeader.DecimalSize));
				nextChar+=MobileIPHeader.DecimalSize;
				AHeader.DataMessageLength=Convert.ToInt32(s1.Substring(
					nextChar, MobileIPHeader.DecimalSize));
				nextChar+=MobileIPHeader.DecimalSize;
				AHeader.TransNo=Convert.ToInt32(s1.Substring(
					nextChar, MobileIPHeader.DecimalSize));
			}
		}

		private void MyTest()
		{
			// send lots of server data
			MobileIPHeader LocalSendHeader;
			LocalSendHeader.CmdMessageLength=0;
			LocalSendHeader.DataMessageLength=0;
			LocalSendHeader.TransNo=0;
			LocalSendHeader.IPBuffer=null;

			MobileIPHeader LocalRecvHeader;
			LocalRecvHeader.CmdMessageLength=0;
			LocalRecvHeader.DataMessageLength=0;
			LocalRecvHeader.TransNo=0;
			LocalRecvHeader.IPBuffer=null;				

			// After this pair, LocalRecvHeader holds 9, 99 and 999 if the formatted header is
			// exactly IPBufferSize characters long; otherwise it stays at zero.
			this.SetMobileHeaderInfo(ref LocalSendHeader, 9, 99, 999);
			this.GetMobileHeaderInfo(ref LocalRecvHeader, LocalSendHeader.IPBuffer);

		}

		#region IMPORTANT !!! serverloop
		// Listening thread on the specified port.
		private void WaitMessageThread(object IPAddressIndex)
		{
			string sMessageReceivedCMD=string.Empty;
			byte[] sMessageReceivedDATA=null;
			IPAddress useIP=new IPAddress(0);
			bool hr=false;

			try
			{
				// The index selects both the address and this thread's slots in tcpServer and
				// MustExit.
				int IPAddIndex=Convert.ToInt32(IPAddressIndex);
				useIP=this.thisHost.AddressList[IPAddIndex];
				// Replaces the placeholder listener from InitializeListeners with one bound to
				// this address.
				this.tcpServer[IPAddIndex]=new TcpListener(useIP, this.m_ListenPort);
				this.ConfigureTcpServerSocket(this.tcpServer[IPAddIndex].Server);
				this.tcpServer[IPAddIndex].Start();

				while(true)
				{
					sMessageReceivedCMD=string.Empty;
					sMessageReceivedDATA=null;

					// Get a TCP client reference when available
					TcpClient clientConn=this.tcpServer[IPAddIndex].AcceptTcpClient();

					// Set by Dispose. A connection accepted after that is not served; the thread
					// clears the flag and ends.
					if(MustExit[IPAddIndex] == true)
					{
						MustExit[IPAddIndex]=false;
						return;
					}

					// The permit is held until the reply is written. Each failure path below
					// closes the client and releases the permit before continue, so a bad request
					// does not block the next one.
					hr=this.SemRequestToBeProcessed.WaitOne();
					if(!hr)
						break;

					MobileIPHeader LocalRecvHeader;
					LocalRecvHeader.CmdMessageLength=0;
					LocalRecvHeader.DataMessageLength=0;
					LocalRecvHeader.TransNo=0;
					LocalRecvHeader.IPBuffer=null;

					if(!this.ReadMessageHeader(ref clientConn, ref LocalRecvHeader))
					{
						string errorstr="Error 0: No response received.";
						this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
						clientConn.Close();
						this.SemRequestToBeProcessed.Release();
						continue;
					}


					// After the header come exactly CmdMessageLength command bytes and then
					// DataMessageLength data bytes; each ReadIPResponse call resets RecvNumBytes.
					byte [] RecvBuffer=new byte[LocalRecvHeader.CmdMessageLength];
					int RecvNumBytes=0;
					this.ReadIPResponse(ref clientConn, ref RecvBuffer, LocalRecvHeader.CmdMessageLength, ref RecvNumBytes);
					if(RecvNumBytes==LocalRecvHeader.CmdMessageLength)
						sMessageReceivedCMD=System.Text.Encoding.ASCII.GetString(RecvBuffer, 0, LocalRecvHeader.CmdMessageLength);
					else
					{
						string errorstr="Error 1: No response received.";
						this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
						clientConn.Close();
						this.SemRequestToBeProcessed.Release();
						continue;
					}
					sMessageReceivedDATA=new byte[LocalRecvHeader.DataMessageLength];
					this.ReadIPResponse(ref clientConn, ref sMessageReceivedDATA, LocalRecvHeader.DataMessageLength, ref RecvNumBytes);
					// ReadIPResponse never reads past the requested length, so < here acts like
					// the == check above.
					if(RecvNumBytes<LocalRecvHeader.DataMessageLength)
					{
						string errorstr="Error 2: No response received.";
						this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
						clientConn.Close();
						this.SemRequestToBeProcessed.Release();
						continue;
					}

					// A handler that sets no response answers with an empty one.
					this.ResponseMessageCMD=string.Empty;
					this.ResponseMessageDATA=new byte[0];
					if(RequestFromMobileEvent!=null)
					{
						// The handler runs synchronously and may set ClientResponseMessageCMD and
						// ClientResponseMessageDATA; those values form the reply below.
						RequestFromMobileEvent(sMessageReceivedCMD, sMessageReceivedDATA, ProcessMessageEvent);
					}

					// respond back to client (ipaq)

					this.SetMobileHeaderInfo(ref this.SendMobileIPHeader, this.ResponseMessageCMD.Length, this.ResponseMessageDATA.Length, 0);
					// The reply uses the request's framing (header, command, data) with
					// transaction number 0.
					this.WriteIPMessage(ref clientConn, this.SendMobileIPHeader.IPBuffer);
					// send the command.
					this.WriteIPMessage(ref clientConn, this.ResponseMessageCMD);
					this.WriteIPMessage(ref clientConn, this.ResponseMessageDATA);
					clientConn.Close();
					//reset accepted client
					this.SemRequestToBeProcessed.Release();
				}
			}	// try
			catch(NullReferenceException ne)
			{
				string ListeningString="WaitMessageThread: Listening Aborted for " + 
					useIP.ToString()+":"+this.m_ListenPort.ToString()+"\r\nNullReferenceException: "+ne.Message;
				this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.MURemotingFunctions.ServerStatus.ToString(), System.Text.Encoding.ASCII.GetBytes(ListeningString.ToCharArray()));
				return;
			}
			catch(ThreadAbortException e)
			{
				string ListeningString=" Listening Aborted for " + 
					useIP.ToString()+":"+this.m_ListenPort.ToString()+"\r\nAbort Exception: "+e.ToString();
				this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.MURemotingFunctions.ServerStatus.ToString(), System.Text.Encoding.ASCII.GetBytes(ListeningString.ToCharArray()));
				// Thread is being aborted (because Monitor Instance is being reinitialized (on active sync start or stop).
				return;
			}
			catch(SocketException e)
			{
				// 10048 is the Winsock address-in-use code. Other socket errors, including one
				// caused by Stop during accept, are reported with their message, and the thread
				// ends.
				if(e.ErrorCode==10048)
				{
					//In use, someone else is listening.
					string ListeningString=" STOPPED - Port in use for " + 
						useIP.ToString()+":"+this.m_ListenPort.ToString();
					this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.MURemotingFunctions.ServerStatus.ToString(), System.Text.Encoding.ASCII.GetBytes(ListeningString.ToCharArray()));
				}
				else
					this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(e.Message.ToCharArray()));
			}
		}
		#endregion serverloop

		private bool ReadWatchedFile(FileSystemEventArgs e, out string strContents, out int ErrorCode)
		{
			// assume failure
			strContents=string.Empty;
			try
			{
				// FileShare.Read lets other readers share the file, but the open fails while
				// another process holds it for writing; that sharing violation is what the callers
				// retry.
				FileStream input=File.Open(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				StreamReader sr=new StreamReader(input);
				strContents=sr.ReadToEnd();
				sr.Close();
				input.Close();
			}
			catch(Exception ex)
			{
				// Keeps the low 16 bits of the HResult. A sharing-violation IOException carries
				// 0x80070020, which leaves 0x20, or 32.
				ErrorCode=ex.HResult&0xFFFF;
				return false;
			}
			ErrorCode=0;
			return true;
		}

		private void fsw_Changed(object sender, FileSystemEventArgs e)
		{
			string strContents=string.Empty;
			FileInfo fi;
			bool bOk;
			int ErrorCode;
			DateTime thisfileaccesstime;

			try
			{
				fi=new FileInfo(e.FullPath);
				thisfileaccesstime=fi.LastWriteTime;
				// Same one-second last-write debounce as the status-file handlers.
				if((thisfileaccesstime.ToFileTime()-this.LastAccessTime.ToFileTime())>10000000)
					this.LastAccessTime=fi.LastWriteTime;
				else
					return;
				bOk=false;
				ErrorCode=0;
				int numLoop=0;
				while(!bOk && (numLoop<MonitorMobileInterface.MaxAttempts))
				{
					bOk=ReadWatchedFile(e, out strContents, out ErrorCode);
					if(!bOk)
					{
						if(ErrorCode==MonitorMobileInterface.ERROR_SHARING_VIOLATION)
						{
							numLoop++;
							Thread.Sleep(WaitBetweenEachAttempts);
						}
						else
							return;
					}
				}
				if(!bOk)
					return;
			}
			catch
			{
				return;
			}
			// The file contents become the command of RequestFromMobileEvent, with empty data.
			InitiateProcessMessage(strContents, null, true);
			System.Diagnostics.Trace.WriteLine("FILE EVENT:"+e.Name+"-- CONTENT="+RequestMessageCMD+"--EVENT="+e.ChangeType.ToString()+"TIME="+this.LastAccessTime.ToLongTimeString());
			return;
		}
		

		public bool WriteIPRemotingRequest(string sCommandMsg, byte[] sMsgData)
		{
			// Stores the request in fields that WriteIPMessageRequest reads, then sends it
			// synchronously. Returns true only when a complete reply was received and passed on
			// through RequestFromMobileEvent.
			RequestMessageCMD=sCommandMsg;
			RequestMessageDATA=new byte[sMsgData.Length];
			Array.Copy(sMsgData, RequestMessageDATA, sMsgData.Length);
			bool IPError=false;
			this.WriteIPMessageRequest(out IPError);
			return !IPError;
		}

		
		private bool ResetGlobalError()
		{
			return true;
		}

		private void SetGlobalError()
		{
		}

		#region IMPORTANT !!! client request
		private void WriteIPMessageRequest()
		{
			bool Error;
			this.WriteIPMessageRequest(out Error);
			return;
		}

		private void WriteIPMessageRequest(out bool Error)
		{
			// Every path fails until a whole reply has been read.
			Error=true;
			string MessageDataCMD;
			// Works on local copies of the stored request.
			MessageDataCMD=this.RequestMessageCMD;

			byte[] MessageDataDATA;
			MessageDataDATA = new byte[this.RequestMessageDATA.Length];
			Array.Copy(this.RequestMessageDATA, MessageDataDATA, this.RequestMessageDATA.Length);

			string errstr=string.Empty;
			string receivedstr=string.Empty;

			System.Net.IPAddress ListeningAddress=null;

			this.ResetGlobalError();
			bool useActiveSync=false;
			// The literal "USB" resolves the host name ppp_peer instead of parsing an address.
			if(this.m_serverIp=="USB")
				useActiveSync=true;
			else
			{
				try
				{
					ListeningAddress=IPAddress.Parse(this.m_serverIp);
				}
				catch(System.FormatException)
				{
					this.SetGlobalError();
					errstr="Invalid IP address entered - needs n.n.n.n, for example 192.168.0.103";
					this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errstr.ToCharArray()));
					return;
				}
			}

			if(useActiveSync)
			{
				try
				{
					IPHostEntry thisHost;
					thisHost=Dns.GetHostEntry("ppp_peer");
					// If the lookup returns no addresses, ListeningAddress stays null; the
					// IPEndPoint constructor below then throws ArgumentNullException, which is
					// reported as an invalid argument.
					if(thisHost.AddressList.Length>0)
					{							
						// Overwrites m_serverIp with the resolved address, so later calls parse it
						// directly.
						m_serverIp=thisHost.AddressList[0].ToString();
						ListeningAddress=thisHost.AddressList[0];
					}
				

				}
				catch (SocketException e) 
				{
					// 11001 is the Winsock host-not-found code.
					if(e.ErrorCode==11001)
					{
						errstr=string.Format("Server {0} not known.", TranslateIfActiveSync(this.m_serverIp));
					}
					else
					{
						errstr=string.Format("DNS lookup {0} caused error: {1}", TranslateIfActiveSync(this.m_serverIp), e.Message);
					}
					
					this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errstr.ToCharArray()));
					return;
				}
			}

			
			try
			{
				MobileIPHeader sendMobileIPHeader;
				sendMobileIPHeader.CmdMessageLength=0;
				sendMobileIPHeader.DataMessageLength=0;
				sendMobileIPHeader.TransNo=0;
				sendMobileIPHeader.IPBuffer=null;
				// The header lengths come from string Length and array length, which match the
				// ASCII bytes that WriteIPMessage sends.
				this.SetMobileHeaderInfo(ref sendMobileIPHeader, MessageDataCMD.Length,
					MessageDataDATA.Length, 0);

				TcpClient client=new TcpClient();
				ConfigureTcpClient(client);
				client.Connect(new IPEndPoint(ListeningAddress, this.m_Port));

				// write the message length to be sent	
				System.Diagnostics.Trace.WriteLine(@"Trying to connect to "+this.m_serverIp+@":"+this.m_Port);
				WriteIPMessage(ref client, sendMobileIPHeader.IPBuffer);
				WriteIPMessage(ref client, MessageDataCMD);
				WriteIPMessage(ref client, MessageDataDATA);

				MobileIPHeader recvMobileIPHeader;
				recvMobileIPHeader.CmdMessageLength=0;
				recvMobileIPHeader.DataMessageLength=0;
				recvMobileIPHeader.TransNo=0;
				recvMobileIPHeader.IPBuffer=null;

				// The reply is read with the same header, command and data framing the listener
				// uses.
				if(!this.ReadMessageHeader(ref client, ref recvMobileIPHeader))
				{
					string errorstr="Error 0: No response received.";
					this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
					Error=true;
					return;
				}

				// Read the command
						byte [] RecvMessageCMD=new byte[recvMobileIPHeader.CmdMessageLength];
						int number_received=0;
						this.ReadIPResponse(ref client, ref RecvMessageCMD, recvMobileIPHeader.CmdMessageLength, ref number_received);
						if(number_received<recvMobileIPHeader.CmdMessageLength)
						{
							string errorstr="Error 1: No response received.";
								this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
							return;							
						}
						receivedstr=System.Text.Encoding.ASCII.GetString(RecvMessageCMD, 0, recvMobileIPHeader.CmdMessageLength);

				// Read the data
						byte[] RecvMessageDATA=new byte[recvMobileIPHeader.DataMessageLength];
						this.ReadIPResponse(ref client, ref RecvMessageDATA, recvMobileIPHeader.DataMessageLength, ref number_received);
						client.Close();
						if(number_received<recvMobileIPHeader.DataMessageLength)
						{
							string errorstr="Error 2: No response received.";
							this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errorstr.ToCharArray()));
							return;
						}

				// Notify the form to process the response.
						Error=false;
						this.InitiateProcessMessage(receivedstr, RecvMessageDATA, false);
			}
			catch(ArgumentNullException e)
			{
				this.SetGlobalError();
				errstr=string.Format("Invalid Argument: {0}", e.Message);
				this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errstr.ToCharArray()));
				return;
			}
			catch(InvalidOperationException e)
			{
				this.SetGlobalError();
				string exstr;
				exstr=e.ToString();
				errstr=string.Format("Cannot connect to server: {0}", TranslateIfActiveSync(this.m_serverIp));
				this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errstr.ToCharArray()));
				return;
			}
			catch(SocketException e)
			{
				// 10048 is address in use; any other code, such as a refused connect, is shown by
				// number in the message.
				if(e.ErrorCode==10048)
				{
					errstr="Error, port in use";
				}
				else
				{
					StringBuilder sb=new StringBuilder("");
					sb.Append(string.Format("Can't connect to server: {0}"+"\r\r", TranslateIfActiveSync(this.m_serverIp)));
					sb.Append(@"Network error: "+e.ErrorCode.ToString());
					errstr=sb.ToString();
				}
				this.ProcessErrorMessage(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.Send.ToString(), System.Text.Encoding.ASCII.GetBytes(errstr.ToCharArray()));
				return;
			}
			catch(ThreadAbortException e)
			{
				// An abort is not reported and Error stays true; the runtime rethrows
				// ThreadAbortException when this catch ends.
				this.SetGlobalError();
				string exstr;
				exstr=e.ToString();
			}
		}
		#endregion IMPORTANT !!! client request

		private string TranslateIfActiveSync(string serverIP)
		{
			// Used only in error text. An address equal to the first address of ppp_peer is shown
			// as "via USB", and if the lookup fails, its error message is returned in place of the
			// address.
			string ss=serverIP;
			try
			{
				IPHostEntry thisHost=Dns.GetHostEntry("ppp_peer");
				if(thisHost.AddressList.Length>0 && serverIP==thisHost.AddressList[0].ToString())
				{
					ss="via USB";
				}
			}
			catch(SocketException gh)
			{
				ss=gh.Message;
			}
			return ss;
		}

		#endregion

		[Serializable]
			public class MyTestObj
		{
			public int MyInt;

			public MyTestObj()
			{			
				return;
			}
		}

	}

	#endregion

}
