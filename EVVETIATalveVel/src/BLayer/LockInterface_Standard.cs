/*
 * Controls a lock over an IrDA stream. Every exchange is a frame with a length prefix and a CRC,
 * which the code writes before reading the lock's reply. With these exchanges it reads diagnostics
 * and configuration, programs settings and users, downloads audit events into stores, and sends
 * bootloader and firmware records. Each public operation runs the same chain: connect, then
 * request a diagnostic that fills m_LD with the lock model and firmware details, optionally send a
 * protocol version, do its own exchanges, and finish with Disconnect and CloseIR. All steps share
 * one ErrorInfo passed by reference and test EI.ErrorDetected first, so once a step records an
 * error every later step is skipped. The write and read buffers are shared members reused by every
 * frame, so exchanges must run one at a time in the order shown.
 */
namespace EVVETIA.TalveVel.BLayer
{
	using System;
	using System.Text.RegularExpressions;
	using System.Collections.Generic;
	using System.Threading;
	using System.IO;
	using System.Net.Sockets;

	/// <summary>
	/// BLayer class to allow communication with an E-Plex lock
	/// </summary>
	/// <remarks>
	/// Using <see cref="LockInterface"/> you can perform many operations on the E-Plex lock.  This includes programming, auditing,
	/// reading configuration data and updating firmware.
	/// You should only needto ever instantiate an instance of <see cref="LockInterface"/>.  In most
	/// normal cases you should not need to directly refer to any other class.
	/// 
	/// If your code is using a constructor that sets the member variable m_IntendedLockCfg, then you have the option to enable or
	/// disable the <b>overwrite</b> options.  Basically, there are 3 modes of overwriting that you can set.
	/// 
	/// <list type="bullet">
	///		<item><description>Overwrite Lock Type</description></item>
	///		<item><description>Overwrite Door ID</description></item>
	///		<item><description>Overwrite Lock Function (introduced for 5000 in Ph2)
	///		</description></item>
	/// </list>
	/// If you do not set any of these options, then the software will prevent you from programming (that is, it will report
	/// an error) if the settings in the <see cref="LockConfig"/> object
	/// does not match what is already programmed in the lock.
	/// </remarks>
	public class LockInterface_Standard: LockInterface
	{
		/// <summary>
		/// Holds diagnostic data from the last GetDiagnostic. Its EPlexVersion selects frame
		/// lengths, protocol handling and field layouts in nearly every later step, so
		/// GetDiagnostic must run before any of them.
		/// </summary>
		private LockDiagnostic_Standard m_LD;
		/// <summary>
		/// Holds the settings to write. Only the constructor that takes a LockConfig_Standard sets
		/// it. Programming, VerifyLock and MapUserSet read it, so PerformProgramLock needs an
		/// instance built with that constructor.
		/// </summary>
		private LockConfig_Standard m_IntendedLockCfg;
		/// <summary>
		/// Holds the configuration parsed from the lock by GetConfigReply. It stays null until
		/// ReadConfig succeeds. VerifyLock, the audit steps and ConnectedDoorID all read it.
		/// </summary>
		private LockConfig_Standard m_LockCfgFromLock;
		/// <summary>
		/// Collects audit frames appended by GetAuditEvents. Each frame is copied whole, including
		/// its length byte and CRC, and SaveAuditEvents consumes the buffer frame by frame.
		/// </summary>
		private List<byte> m_RawAuditBuffer;
		/// <summary>
		/// Holds the store name of the last saved audit, exposed by AuditTimeStamp. It stays empty
		/// until SaveAuditEvents runs.
		/// </summary>
		private string m_AuditTimeStamp = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="LockInterface"/> class
		/// </summary>
		public LockInterface_Standard()
		{
			// With no intended configuration and the global user set cleared, this instance suits
			// diagnostics, configuration reads, audits and firmware updates. It does not suit
			// PerformProgramLock, which reads both m_IntendedLockCfg and the user set.
			m_IntendedLockCfg = null;
			m_LockCfgFromLock= null;
			m_LD = null;
			GlobalValues.CurrentDoorUsersSet_Standard = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LockInterface"/> class
		/// </summary>
		/// <param name="LC">An object containing all of the settings used to program the lock</param>
		public LockInterface_Standard(LockConfig_Standard LC)
		{
			m_IntendedLockCfg = LC;
			m_LockCfgFromLock= null;
			m_LD = null;
			// Because the door's users are loaded here, this constructor throws EPlexException
			// when the store cannot be read, before any lock communication starts.
			MapUserSet();
		}

		/// <summary>
		/// Resets task progress to zero, then passes the overall percentage and message to the
		/// ShowOverallProgress callback if one is attached. Returns the callback's answer, or true
		/// when no callback is attached.
		/// </summary>
		private bool ShowOverallProgressIfNotNull(int percent, string msg)
		{
			bool retVal = true;

			ShowTaskProgressIfEnabled(0);
			if (this.ShowOverallProgress != null)
			{
				retVal = this.ShowOverallProgress(percent, msg);
			}

			return retVal;
		}


		/// <summary>
		/// Checks that both the bootloader file and the firmware file name the firmware family
		/// handled for this hardware, ignoring case. Each pattern is anchored with ^ and no
		/// Multiline option is set, so a name yields at most one match and Count != 1 simply means
		/// no match. The firmware name is tested only if the bootloader name passed. A failure
		/// replaces EI with a fresh ErrorInfo, which drops whatever it held before.
		/// </summary>
		private void ValidateEPlex2000(ref ErrorInfo EI)
		{
			// The pattern is anchored only at the start, and the extension test can match anywhere
			// after the prefix. For example, "bfw-511691a.enc.bak" also matches.
			string pattern = @"^BFW-511691.*\.enc";
			string val = System.IO.Path.GetFileName(s19BLFilePath);
			Regex r = new Regex(pattern,RegexOptions.IgnoreCase);
			MatchCollection m;
			m = r.Matches(val);
			if (m.Count != 1)
			{
				EI = new ErrorInfo();
				EI.SetIfClear("FW/Lock Model Mismatch");
			}
			
			if (!EI.ErrorDetected)
			{
				pattern = @"^FW-511691.*\.enc";
				val = System.IO.Path.GetFileName(s19FWFilePath);
				r = new Regex(pattern,RegexOptions.IgnoreCase);
				m = r.Matches(val);
				if (m.Count != 1)
				{
					EI = new ErrorInfo();
					EI.SetIfClear("FW/Lock Model Mismatch");
				}
			}
		}
		
		/// <summary>
		/// Thread body started by PerformUpdateFWFiles. It resolves and decrypts the bootloader and
		/// firmware files, checks them against the connected lock's model, sends the bootloader
		/// records and switches the lock into bootloader mode. It then reconnects and sends the
		/// firmware records. It always ends by passing its own ErrorInfo to ThreadComplete, even
		/// after an exception, and that call is the only way the caller learns the outcome.
		/// </summary>
		private void thrUploadFWFiles()
			{
			ErrorInfo EI = new ErrorInfo();
			string val = string.Empty;
			Regex r = null;
			MatchCollection m = null;
			List<string> BLLines = new List<string>();
			List<string> FWLines = new List<string>();

			try
			{
				if (!EI.ErrorDetected)
				{
					// The stored path may hold a wildcard in its file-name part, which
					// Directory.GetFiles expands within that directory. Exactly one match is
					// required. For example, a spec ending "*.enc" that matches two files fails
					// with the "Multiple Bootstrapper files" error.
					string s19BLPath = System.IO.Path.GetDirectoryName(s19BLFilePath);
					string s19BLSpec = System.IO.Path.GetFileName(s19BLFilePath);
					string[] foundBLFiles = System.IO.Directory.GetFiles(s19BLPath,s19BLSpec);
			
					if (foundBLFiles.Length <= 0)
					{
						EI.SetIfClear("Bootstrapper file not found in:\n" + s19BLFilePath, ErrorInfo.ErrorTypes.FileNotFoundException);
					}
					else if (foundBLFiles.Length > 1)
					{
						EI.SetIfClear("Multiple Bootstrapper files found in:\n" + s19BLFilePath, ErrorInfo.ErrorTypes.FileNotFoundException);
					}
					else
					{
						// The member is overwritten with the resolved full path, so
						// ValidateEPlex2000 and the model checks below test the real file name,
						// not the wildcard spec.
						s19BLFilePath = foundBLFiles[0];
					}
				}
				
				if (!EI.ErrorDetected)
				{
					string s19FWPath = System.IO.Path.GetDirectoryName(s19FWFilePath);
					string s19FWSpec = System.IO.Path.GetFileName(s19FWFilePath);
					string[] foundFWFiles = System.IO.Directory.GetFiles(s19FWPath,s19FWSpec);
			
					if (foundFWFiles.Length <= 0)
					{
						EI.SetIfClear("FW file not found in:\n" + s19FWFilePath, ErrorInfo.ErrorTypes.FileNotFoundException);
					}
					else if (foundFWFiles.Length > 1)
					{
						EI.SetIfClear("Multiple FW files found in:\n" + s19FWFilePath, ErrorInfo.ErrorTypes.FileNotFoundException);
					}
					else
					{
						s19FWFilePath = foundFWFiles[0];
					}
				}
				
				if (!EI.ErrorDetected)
				{
					// Each file is decrypted in memory through DBStore.DecryptFile and split into
					// lines. Every line later becomes one FWRecord frame with its own ACK round
					// trip, so the line count sets the number of exchanges.
					string plainTextBLFile = DBStore.DecryptFile(s19BLFilePath, "FILE_DECRYPTION_KEY");
			
					StringReader sr1 = new StringReader(plainTextBLFile);
					string fileLine1 = string.Empty;
			
					// ReadLine returns null after the last line; the inner null check keeps that
					// terminating null out of the list.
					while (fileLine1 != null)
					{
						fileLine1 = sr1.ReadLine();
						if (fileLine1 != null)
						{
							BLLines.Add(fileLine1);
						}
					}
					sr1.Close();
			
					plainTextBLFile = DBStore.DecryptFile(s19FWFilePath, "FILE_DECRYPTION_KEY");
			
					StringReader sr2 = new StringReader(plainTextBLFile);
					string fileLine2 = string.Empty;
			
					while (fileLine2 != null)
					{
						fileLine2 = sr2.ReadLine();
						if (fileLine2 != null)
						{
							FWLines.Add(fileLine2);
						}
					}
					sr2.Close();
			
					ShowOverallProgressIfEnabled(0, "Connecting", ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					// A fresh diagnostic object is created for this run. CloseIR is called before
					// IrDASocketConnect so the run opens its own connection.
					m_LD = new LockDiagnostic_Standard();
					CloseIR();
					IrDASocketConnect(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					ShowOverallProgressIfEnabled(0, "Getting Lock Diagnostic", ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					GetDiagnostic(ref EI);
			
					// A bootstrapper rejection is allowed through here. GetDiagnosticReply sets
					// EPlexVersion and LockType before it checks for bootstrapper mode, so the
					// model check can still run. The error itself stays in EI, so unless a check
					// below replaces EI, every step up to the bootloader wait is skipped. The run
					// then resumes at the firmware records once that error is cleared further
					// down. On this path HardwareVersion has not been parsed, because it is read
					// only after the bootstrapper check passes.
					if (!EI.ErrorDetected
						|| EI.ErrorType == ErrorInfo.ErrorTypes.CommandRejectedByBootstrapper)
					{
						// Each model accepts only firmware whose file name carries its own prefix.
						// The 3000 and 5000 families also require the exact phase reported by the
						// diagnostic, otherwise the update is refused. A failed check replaces EI
						// with a fresh error, which also discards a bootstrapper rejection, so the
						// run stops there.
						switch (m_LD.LockType)
						{
							case PCMULockTypes.EPlex1500:
								val = System.IO.Path.GetFileName(s19FWFilePath);
								r = new Regex(@"^FW-512360.*\.enc",RegexOptions.IgnoreCase);
								m = r.Matches(val);
								if (m.Count != 1)
								{
									EI = new ErrorInfo();
									EI.SetIfClear("FW/Lock Model Mismatch");
								}
								break;
			
							case PCMULockTypes.EPlex3000:
							case PCMULockTypes.EPlex3200:
								if (m_LD.EPlexVersion != ModelPhasesStandard.EPlex3000)
								{
									EI = new ErrorInfo();
									EI.SetIfClear(PLayer.Properties.Resources.strFWUpdateNotSupported);
								}
								else
								{
									val = System.IO.Path.GetFileName(s19FWFilePath);
									r = new Regex(@"^FW-511975.*\.enc",RegexOptions.IgnoreCase);
									m = r.Matches(val);
									if (m.Count != 1)
									{
										EI = new ErrorInfo();
										EI.SetIfClear("FW/Lock Model Mismatch");
									}
								}
								break;
			
							case PCMULockTypes.EPlex5000:
							case PCMULockTypes.EPlex5200:
								if (m_LD.EPlexVersion != ModelPhasesStandard.EPlex5000PhaseIII)
								{
									EI = new ErrorInfo();
									EI.SetIfClear(PLayer.Properties.Resources.strFWUpdateNotSupported);
								}
								else
								{
									val = System.IO.Path.GetFileName(s19FWFilePath);
									r = new Regex(@"^FW-510952.*\.enc",RegexOptions.IgnoreCase);
									m = r.Matches(val);
									if (m.Count != 1)
									{
										EI = new ErrorInfo();
										EI.SetIfClear("FW/Lock Model Mismatch");
									}
								}
								break;
			
							case PCMULockTypes.EPlex2000PS:
								val = System.IO.Path.GetFileName(s19FWFilePath);
								r = new Regex(@"^FW-513362.*\.enc",RegexOptions.IgnoreCase);
								m = r.Matches(val);
								if (m.Count != 1)
								{
									EI = new ErrorInfo();
									EI.SetIfClear("FW/Lock Model Mismatch");
								}
								break;
			
							case PCMULockTypes.EPlex2000:
							case PCMULockTypes.EPlex5700:
								// Note: These 2 model types share the *same* hardware for Phase 1 and Phase 2
								if (m_LD.HardwareVersion == 4
									|| m_LD.HardwareVersion == 3)
								{
									ValidateEPlex2000(ref EI);
								}
								else if (m_LD.HardwareVersion == 0) // should be Phase 3
								{
									val = System.IO.Path.GetFileName(s19FWFilePath);
									r = new Regex(@"^FW-513362.*\.enc",RegexOptions.IgnoreCase);
									m = r.Matches(val);
									// The operator must click OK to go on. Cancel, or a file name
									// matching neither prefix, ends the run with "Operation
									// Cancelled" (the second case shows no prompt).
									if (m.Count == 1)
									{
										string msg = "WARNING: Please confirm that this lock is an E-Plex 2000 Powerstar lock. \n(If it is, it will be connected to an external power supply). \n\nNote that sending the wrong type of firmware to the lock will render it permanently unuseable.\n\nClick OK to cintine.";
										if (System.Windows.Forms.MessageBox.Show(msg, GlobalValues.AppHeader, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
										{
											// do nothing
										}
										else
										{
											EI = new ErrorInfo();
											EI.SetIfClear("Operation Cancelled");
										}
									}
									else
									{
										r = new Regex(@"^FW-511691.*\.enc",RegexOptions.IgnoreCase);
										m = r.Matches(val);
										if (m.Count == 1)
										{
											string msg = "WARNING: Please confirm that this lock is an E-Plex 2000. \n(If it is, it will be running on battery power, and NOT an external power supply). \n\nNote that sending the wrong type of firmware to the lock will render it permanently unuseable.\n\nClick OK to cintine.";
											if (System.Windows.Forms.MessageBox.Show(msg, GlobalValues.AppHeader, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
											{
											}
											else
											{
												EI = new ErrorInfo();
												EI.SetIfClear("Operation Cancelled");
											}
										}
										else
										{
											EI = new ErrorInfo();
											EI.SetIfClear("Operation Cancelled");
										}
									}
								}
								else
								{
									EI = new ErrorInfo();
									EI.SetIfClear(PLayer.Properties.Resources.strFWUpdateNotSupported);
								}
								break;
			
							// Any other model, including PCMULockTypes.Unknown from an
							// unrecognised version byte, stops the update.
							default:
								EI = new ErrorInfo();
								EI.SetIfClear("Invalid Lock Model");
								break;
						}
					}
				}
				
				if (!EI.ErrorDetected)
				{
					// Only send protocol version if the new command is supported
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| (m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000 && m_LD.FWVerVal > 104)
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						)
					{
						// For ModelPhasesStandard.EPlex2000 this command is sent only when
						// FWVerVal is above 104, the same threshold CheckForProgrammingPermitted
						// applies. SendProtocolVersion waits for an ACK, so a refusal stops the
						// update here.
						SendProtocolVersion(1, ref EI);
					}
				}
				
				if (!EI.ErrorDetected)
				{
					// The UpdateBootloader request is a bare 4-byte frame: length, message ID and
					// two zero bytes that AddCRC fills. It is sent only after a successful
					// diagnostic, so a lock already in bootstrapper mode never receives it.
					const byte RecordLen = 4;
					byte MsgType = System.Convert.ToByte(MessageDefs.UpdateBootloader);
					byte MsgLength = RecordLen;
			
					//buffer the message
					m_IOWriteBuffer = new Byte[MsgLength];
					m_IOWriteBuffer[0] = MsgLength;    //message length
					m_IOWriteBuffer[1] = MsgType;
					m_IOWriteBuffer[2] = 00;
					m_IOWriteBuffer[3] = 00;
			
					AddCRC(ref EI, ref m_IOWriteBuffer, MsgLength);
				}
				
				if (!EI.ErrorDetected)
				{
					WriteIrDA(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					GetACKFromLock            (ref EI);
				}
			
				// Each bootloader line becomes one FWRecord frame, and its ACK must arrive before
				// the next frame is sent. The loop condition stops at the first error. Progress
				// uses the 1-based index: with 200 lines, record 1 shows (1*100)/200 = 0 % and
				// record 200 shows 100 %.
				for (int i = 0; !EI.ErrorDetected && i < BLLines.Count; i++)
				{
					string statusMsg = string.Format("Sending BL record {0:d} of {1:d}", i+1, BLLines.Count);
					int percentComplete = ((i + 1) * 100) / BLLines.Count;
					ShowOverallProgressIfEnabled(percentComplete, statusMsg, ref EI);
			
					if (!EI.ErrorDetected)
					{
						// The first two characters of the line are dropped and the rest is read as
						// hex pairs. For example, a 38-character line leaves 36 characters, which
						// give 18 data bytes and MsgLength 18 + 4 = 22 (length, ID, data, two CRC
						// bytes). A leftover odd character is ignored by the integer division. A
						// remainder longer than 503 characters makes Convert.ToByte overflow, and
						// a non-hex pair raises FormatException; the outer catch reports both.
						string s1 = BLLines[i].Substring(2, BLLines[i].Length-2);
			
						const byte RecordLen = 4;
						byte MsgType = System.Convert.ToByte(MessageDefs.FWRecord);
						byte MsgLength = System.Convert.ToByte((s1.Length/2) + RecordLen);
			
						//buffer the message
						m_IOWriteBuffer = new Byte[MsgLength];
						m_IOWriteBuffer[0] = MsgLength;    //message length
						m_IOWriteBuffer[1] = MsgType;
						for (int j = 0; j < MsgLength - RecordLen; j++)
						{
							String asciiHex = s1.Substring(j * 2, 2);
							Int32 intHexNum = System.Convert.ToInt32(asciiHex, 16);
							Byte hexNum = System.Convert.ToByte(intHexNum);
							m_IOWriteBuffer[j+2] = hexNum;
						}
			
						// The two CRC slots must be zero, because AddCRC rejects a frame whose
						// last two bytes are non-zero.
						m_IOWriteBuffer[MsgLength-2] = 00;
						m_IOWriteBuffer[MsgLength-1] = 00;
			
						AddCRC(ref EI, ref m_IOWriteBuffer, MsgLength);
					}
					
					if (!EI.ErrorDetected)
					{
					    WriteIrDA(ref EI);
					}
			
					if (!EI.ErrorDetected)
					{
						GetACKFromLock(ref EI);
					}
				}
				
				if (!EI.ErrorDetected)
				{
					// After the last bootloader record, UpdateFirmware is sent as another bare
					// 4-byte frame and must be ACKed.
					const byte RecordLen = 4;
					byte MsgType = System.Convert.ToByte(MessageDefs.UpdateFirmware);
					byte MsgLength = RecordLen;
			
					//buffer the message
					m_IOWriteBuffer = new Byte[MsgLength];
					m_IOWriteBuffer[0] = MsgLength;    //message length
					m_IOWriteBuffer[1] = MsgType;
					m_IOWriteBuffer[2] = 00;
					m_IOWriteBuffer[3] = 00;
			
					AddCRC(ref EI, ref m_IOWriteBuffer, MsgLength);
				}
				
				if (!EI.ErrorDetected)
				{
					WriteIrDA(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					GetACKFromLock(ref EI);
				}
				
				// Give the lock time to switch from Bootstrap to Firmware mode
				CloseIR();
				Thread.Sleep(1000);
				if (!EI.ErrorDetected)
				{
					// Now show to the user how much of that time has elapsed already
					for (int i = 1; i <= 100; i++)
					{
						// This loop adds about 10 seconds (100 × 100 ms) on top of the fixed
						// 1-second sleep. It runs only when no error is pending, so the
						// bootstrapper path waits just the one second.
						ShowOverallProgressIfEnabled(i, "Activating Bootloader", ref EI);
						Thread.Sleep(100);
					}
				}
				
				if (EI.ErrorType == ErrorInfo.ErrorTypes.CommandRejectedByBootstrapper)
				{
					// This is now expected for a non-E-Plex, so discard the error as everything is still operating
					EI = new ErrorInfo();
				}
			
				// A new connection is opened for the firmware phase, because CloseIR was called
				// before the wait.
				if (!EI.ErrorDetected)
				{
					ShowOverallProgressIfEnabled(0, "Connecting to Bootloader", ref EI);
					IrDASocketConnect(ref EI);
				}
			
				// Uses the same framing, progress and ACK rule as the bootloader loop, but over
				// the new connection.
				for (int i = 0; !EI.ErrorDetected && i < FWLines.Count; i++)
				{
					string statusMsg = string.Format("Sending FW record {0:d} of {1:d}", i + 1, FWLines.Count);
					int percentComplete = ((i + 1) * 100) / FWLines.Count;
					ShowOverallProgressIfEnabled(percentComplete, statusMsg, ref EI);
			
					if (!EI.ErrorDetected)
					{
						string s1 = FWLines[i].Substring(2, FWLines[i].Length-2);
			
						const byte RecordLen = 4;
						byte MsgType = System.Convert.ToByte(MessageDefs.FWRecord);
						byte MsgLength = System.Convert.ToByte((s1.Length/2) + RecordLen);
			
						//buffer the message
						m_IOWriteBuffer = new Byte[MsgLength];
						m_IOWriteBuffer[0] = MsgLength;    //message length
						m_IOWriteBuffer[1] = MsgType;
						for (int j = 0; j < MsgLength - RecordLen; j++)
						{
							String asciiHex = s1.Substring(j * 2, 2);
							Int32 intHexNum = System.Convert.ToInt32(asciiHex, 16);
							Byte hexNum = System.Convert.ToByte(intHexNum);
							m_IOWriteBuffer[j+2] = hexNum;
						}
			
						m_IOWriteBuffer[MsgLength-2] = 00;
						m_IOWriteBuffer[MsgLength-1] = 00;
			
						AddCRC(ref EI, ref m_IOWriteBuffer, MsgLength);
					}
					
					if (!EI.ErrorDetected)
					{
					    WriteIrDA(ref EI);
					}
			
					if (!EI.ErrorDetected)
					{
						GetACKFromLock(ref EI);
					}
				}
				
				// Disconnect runs only on success, while CloseIR below runs either way.
				if (!EI.ErrorDetected)
				{
					Disconnect(ConnectionModes.Firmware, ref EI);
					
				}
				
				CloseIR();
				
				if (!EI.ErrorDetected)
				{
					// On success progress ends at 100 %; otherwise it is set to 0 with an empty
					// message.
					ShowOverallProgressIfEnabled(100, "Complete");
				}
				else
				{
					ShowOverallProgressIfEnabled(0, string.Empty);
				}
			}
			catch(Exception ex)
			{
				// Any exception, such as from file search, decryption, hex parsing or the
				// connection, is turned into an error message so that ThreadComplete below is
				// still called.
				EI.SetIfClear(ex.Message);
			}

			this.ThreadComplete(EI);
		}

		/// <summary>
		/// This method starts a new thread to initiate the firmware download and updating process
		/// </summary>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		/// <returns>A Thread object which you should use to determine if the running thread has finished running</returns>
		/// <include file='../Sample Code/CodeSample-PerformUpdateFWAsynch.xml' path='Examples/Example[@name="Sample1"]/*' />
		public System.Threading.Thread PerformUpdateFWFiles(ref ErrorInfo EI)
		{
			// Starts thrUploadFWFiles on a new thread and returns at once. The worker builds its
			// own ErrorInfo and reports it through ThreadComplete. The returned Thread can be
			// joined or polled to learn when the work has ended.
			System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(this.thrUploadFWFiles));
			t.Start();
			return t;
		}

		/// <summary>
		/// Initiates the firmware updating process from a command line parameter
		/// </summary>
		/// <param name="FileIndex">zero based index into application config object for desired lock</param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		/// <param name="strFilePath">Appconfig.BinaryFiles path to binary file (*.BIN)</param>
		public override void PerformUpdateFW(int FileIndex, ref ErrorInfo EI, string strFilePath)
		{
		}

		/// <summary>
		/// Loads the door users for the intended lock from a DBStore_Standard with compression
		/// enabled. The database name is the lock ID in decimal, so LockID 42 reads "42". On
		/// success the global table is cleared before the merge, so no users from a previously
		/// selected door remain. On failure it throws instead of leaving a partial list.
		/// SendAllUsers later reads this global set.
		/// </summary>
		private void MapUserSet()
		{
			GlobalValues.CurrentDoorUsersSet_Standard = new DoorUserListSet_Standard();
			DBStore_Standard DBS = new DBStore_Standard(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUGetDoorUsersResponse);
			DBS.DBName = m_IntendedLockCfg.LockID.ToString();
			DBS.DBTable = (DoorUserListTable)GlobalValues.CurrentDoorUsersSet_Standard.Tables[0];
			DBS.UseCompression = true;
			bool retVal = DBS.Read();
				
			if(retVal)
			{
				GlobalValues.CurrentDoorUsersSet_Standard.Tables[0].Clear();
				GlobalValues.CurrentDoorUsersSet_Standard.Tables[0].Merge(DBS.DBTable);
			}
			else
			{
				throw new EPlexException("Unable to read Users Set for selected door");
			}
		}

		/// <summary>
		/// Computes a 16-bit CRC over every byte except the last two, including the length byte and
		/// message ID. It starts from 0xFFFF, shifts right using 0x8408 (the bit-reversed CCITT
		/// polynomial), and stores the result low byte first in the last two slots. MsgLength is
		/// taken as the frame size; every caller passes the length of the buffer it just allocated.
		/// </summary>
		private void AddCRC(ref ErrorInfo EI, ref byte[] MsgBuf, int MsgLength)
		{
			int i=0; int j = 0;
			UInt16 wCRC = 0xFFFF;
			UInt16 Remainder = 0;

			// Make sure we're not overwriting valid data
			if (MsgBuf[MsgLength-2] != 00 || MsgBuf[MsgLength-1] != 00)
			{
				// The last two bytes must be zero on entry, which is why every frame builder
				// zeroes them. A non-zero tail records an error and leaves the buffer unchanged.
				if (!EI.ErrorDetected)
				{
					EI.SetIfClear("Invalid Buffer encountered in AddCRC");
				}
			}

			// Nothing is computed when EI already reports an error on entry, so the CRC slots then
			// stay zero.
			if (!EI.ErrorDetected)
			{
				for( i = 0; i < MsgLength-2; i++ )  //CRC not calculated on itself
				{
					// Each byte is XORed into the low byte of the running CRC. Eight shift steps
					// then apply the polynomial whenever the bit shifted out is 1, and the old CRC
					// shifted right by 8 is XORed with that result. For a 4-byte frame, bytes 0
					// and 1 are hashed and the result goes into bytes 2 and 3.
					Remainder = System.Convert.ToUInt16(MsgBuf[i] ^ wCRC);
					Remainder = System.Convert.ToUInt16(Remainder & 0x00ff);
					for( j=0; j < 8; j++)
					{
						if ((Remainder & 0x0001) != 0)
						{
							Remainder = System.Convert.ToUInt16(Remainder >> 1);
							Remainder = System.Convert.ToUInt16(Remainder ^ 0x8408);
						}
						else
						{
							Remainder = System.Convert.ToUInt16(Remainder >> 1);
						}
					}
					wCRC = System.Convert.ToUInt16(wCRC >> 8);
					wCRC ^= Remainder;
				}

				// The low byte goes to MsgLength-2 and the high byte to MsgLength-1, matching the
				// CRC-L, CRC-H order listed in MessageDefs.
				MsgBuf[MsgLength-2] = Convert.ToByte(wCRC & 0x00ff);
				MsgBuf[MsgLength-1] = Convert.ToByte((wCRC >> 8) & 0x00ff);
			}
		}

		/// <summary>
		/// Checks for possible overwrites of Door ID or Lock Function
		/// </summary>
		/// <param name="OverwriteDoorID">Enables overwriting Door ID</param>
		/// <param name="OverwriteLockFunction">Enables overwriting Lock Function</param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		protected void VerifyLock(bool OverwriteDoorID, bool OverwriteLockFunction, ref ErrorInfo EI)
		{
			if (!EI.ErrorDetected && !OverwriteLockFunction)
			{
				LockFunctions val2 = m_IntendedLockCfg.LockFunction;
				byte val1 = System.Convert.ToByte((m_LD.BHMALockFunctionVal));
				LockFunctions val3 = TalveVelConvert.ToLockFunctions(val1);
				switch (m_LD.EPlexVersion)
				{
					case ModelPhasesStandard.EPlex5000PhaseI:
						break;
					case ModelPhasesStandard.EPlex5000PhaseII:
					case ModelPhasesStandard.EPlex5000PhaseIII:
						if (val2 != val3)
						{
							string msg = "This lock is currently configured with Lock Function ";
							msg += TalveVelConvert.ToString(val3);
							msg += ", but you are attempting to overwrite it as Lock Function ";
							msg += TalveVelConvert.ToString(val2);
							msg += ".\nTo do so, you must place the lock into factory mode and make this change using keypad commands.";
							EI.SetIfClear(msg);
						}
						break;
					default:
						if (val2 != val3
							&& val1 != 0)
						{
							string msg = "This lock is currently configured with Lock Function ";
							msg += TalveVelConvert.ToString(val3);
							msg += ", but you are attempting to overwrite it as Lock Function ";
							msg += TalveVelConvert.ToString(val2);
							msg += ".\nTo do so, you must enable overwriting Lock Function (Overwrite criteria)";
							EI.SetIfClear(msg);
						}
						break;
				}
			}

			// Relies on ReadConfig having filled m_LockCfgFromLock. A stored ID of 0 is accepted
			// as unassigned: lock 12 with intended 7 fails, while lock 0 with intended 7 passes.
			if (!EI.ErrorDetected && !OverwriteDoorID)
			{
				uint val1 = m_LockCfgFromLock.LockID;
				uint val2 = m_IntendedLockCfg.LockID;
				if (val1 != val2 && val1 != 0)
				{
					string msg = "This lock is currently configured with Lock ID ";
					msg += val1.ToString();
					msg += ", but you are attempting to overwrite it as Lock ID ";
					msg += val2.ToString();
					msg += ".\nTo do so, you must enable overwriting Lock ID (Overwrite criteria)";
					EI.SetIfClear(msg);
				}
			}
		}

		/// <summary>
		/// Refuses ModelPhasesStandard.EPlex2000 and EPlex2000PS when FWVerVal is 104 or lower, so
		/// 104 is refused and 105 allowed. Every other model passes. PerformProgramLock and
		/// PerformLockAudit both call this.
		/// </summary>
		private bool CheckForProgrammingPermitted()
		{
			bool bRetVal = true;

			if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS)
			{
				if (m_LD.FWVerVal <= 104)
				{
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Performs the process of programming a lock
		/// </summary>
		/// <param name="OverwriteDoorID"><list type="bullet">
		///		<item><description><b>true</b> = Allow operation if there is a Door ID mis-match</description></item>
		///		<item><description><b>false</b> = Fail if there is a Door ID mis-match</description></item>
		/// </list>
		/// </param>
		/// <param name="OverwriteLockType"><list type="bullet">
		///		<item><description><b>true</b> = Allow operation if there is a Lock Type mis-match</description></item>
		///		<item><description><b>false</b> = Fail if there is a Lock Type mis-match</description></item>
		/// </list>
		/// </param>
		/// <param name="OverwriteLockFunction"><list type="bullet">
		///		<item><description><b>true</b> = Allow operation if there is a Lock Function mis-match</description></item>
		///		<item><description><b>false</b> = Fail if there is a Lock Function mis-match</description></item>
		/// </list>
		/// </param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		public override void PerformProgramLock(bool OverwriteDoorID, bool OverwriteLockType, bool OverwriteLockFunction, ref ErrorInfo EI)
		{
			// Steps run in a fixed order: connect, diagnostic, support check, model and function
			// checks, protocol version, ReadConfig, VerifyLock, then configuration, users and
			// disconnect. ReadConfig must come before VerifyLock, which compares against the
			// configuration read back. Progress moves through 0, 20, 40, 60, 80 and 100.
			// m_IntendedLockCfg and the global user set must have been loaded by the configuration
			// constructor.
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(0, "Connecting");
				// A new diagnostic object per call means no field from a previous run remains.
				m_LD = new LockDiagnostic_Standard();
				IrDASocketConnect(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(20, "Getting Lock Diagnostic");
				GetDiagnostic(ref EI);
			}

			if (!EI.ErrorDetected && !CheckForProgrammingPermitted())
			{
				EI.SetIfClear("The PCB within this lock is not supported for programming or auditing of the lock. Please contact Symelor for more information");
			}

			if (!EI.ErrorDetected)
			{
				// Only intended types 1500, 2000/2000PS and 5000 are matched against the connected
				// lock. Other intended types pass this step unchecked.
				switch (m_IntendedLockCfg.LockType)
				{
					case PCMULockTypes.EPlex1500:
						if (m_LD.EPlexVersion != ModelPhasesStandard.EPlex1500)
						{
							EI.SetIfClear("This lock is not an E-Plex 1500 model.");
						}
						break;
					case PCMULockTypes.EPlex2000:
					case PCMULockTypes.EPlex2000PS:
						if (m_LD.EPlexVersion != ModelPhasesStandard.EPlex2000
							&& m_LD.EPlexVersion != ModelPhasesStandard.EPlex2000PS)
						{
							EI.SetIfClear("This lock is not an E-Plex 2000 model.");
						}
						break;
					case PCMULockTypes.EPlex5000:
						if (m_LD.EPlexVersion != ModelPhasesStandard.EPlex5000PhaseI
							&& m_LD.EPlexVersion != ModelPhasesStandard.EPlex5000PhaseII
							&& m_LD.EPlexVersion != ModelPhasesStandard.EPlex5000PhaseIII)
						{
							EI.SetIfClear("This lock is not an E-Plex 5000 model.");
						}
						break;
				}
			}

			if (!EI.ErrorDetected)
			{
				string msg = "You are attempting to program a lock of type ";
				msg += TalveVelConvert.ToString(m_LD.EPlexVersion);
				msg += "\nwith a Lock Function of ";
				msg += TalveVelConvert.ToString(m_IntendedLockCfg.LockFunction);
				msg += ".\nThis combination is not permitted.";

				// A 3000 accepts only LatchHoldback, Swingbolt and ExitTrim. The other listed
				// models refuse LatchHoldback and Swingbolt and accept everything else, and
				// unlisted models are not restricted here. The message is built in advance and
				// used only if a rule fails.
				switch (m_LD.EPlexVersion)
				{
					case ModelPhasesStandard.EPlex3000:
						switch (m_IntendedLockCfg.LockFunction)
						{
							case LockFunctions.LatchHoldback:
							case LockFunctions.Swingbolt:
							case LockFunctions.ExitTrim:
								break;
							default:
								EI.SetIfClear(msg);
								break;
						}
						break;
					case ModelPhasesStandard.EPlex5000PhaseI:
					case ModelPhasesStandard.EPlex5000PhaseII:
					case ModelPhasesStandard.EPlex5000PhaseIII:
					case ModelPhasesStandard.EPlex2000:
					case ModelPhasesStandard.EPlex2000PS:
					case ModelPhasesStandard.EPlex1500:
						switch (m_IntendedLockCfg.LockFunction)
						{
							case LockFunctions.LatchHoldback:
							case LockFunctions.Swingbolt:
								EI.SetIfClear(msg);
								break;
						}
						break;
				}
			}

			if (!EI.ErrorDetected)
			{
				// Only send protocol version if the new command is supported
				if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
				)
				{
					SendProtocolVersion(1, ref EI);
				}
			}

			// The configuration is read before anything is written, so VerifyLock can compare the
			// intended settings with what the lock currently holds.
			if (!EI.ErrorDetected)
			{
				ReadConfig(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				VerifyLock(OverwriteDoorID, OverwriteLockFunction, ref EI);
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(40, "Sending Lock Configuration");
				SendLockConfig(ref EI);
			}
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(60, "Sending Users");
				// Users are sent only after the configuration frame has been ACKed.
				SendLockUsers(ref EI);
			}
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(80, "Disconnecting");
				Disconnect(ConnectionModes.Firmware, ref EI);
				CloseIR();
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(100, "Complete");
				System.Threading.Thread.Sleep(500);
			}
		}

		/// <summary>
		/// Sends a 4-byte control frame without reading an ACK. ReadConfig uses it because the
		/// lock's answer is the configuration frame itself, and SendAllUsers uses it for
		/// EndOfRecord.
		/// </summary>
		private void SendControlMsg(ref ErrorInfo EI, MessageDefs MessageID)
		{
			SendControlMsg(ref EI, MessageID, false);
		}

		/// <summary>
		/// Builds the same 4-byte frame as the other bare requests. When RequireACK is set, it
		/// waits 50 ms and then reads and checks the reply through GetACKFromLock.
		/// </summary>
		private void SendControlMsg(ref ErrorInfo EI, MessageDefs MessageID, bool RequireACK)
		{
			if (!EI.ErrorDetected)
			{
				byte MsgType = System.Convert.ToByte(MessageID);
				
				//buffer the message
				m_IOWriteBuffer = new Byte[4];
				m_IOWriteBuffer[0] = 4;         //message length
				m_IOWriteBuffer[1] = MsgType;
				m_IOWriteBuffer[2] = 00;
				m_IOWriteBuffer[3] = 00;

				AddCRC(ref EI, ref m_IOWriteBuffer, 4);
			}
			
			if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				if (RequireACK)
				{
					Thread.Sleep(50);
					GetACKFromLock			(ref EI);
				}
			}

		}

		/// <summary>
		/// Sends the protocol version as two ASCII digits in a 6-byte frame: ProtocolVer 1 is
		/// formatted "01", giving bytes '0' and '1'. It always waits for an ACK, so a refusal stops
		/// the caller's sequence. A value above 99 would format to three characters, of which only
		/// the first two are sent.
		/// </summary>
		private void SendProtocolVersion(int ProtocolVer, ref ErrorInfo EI)
		{
			//buffer the message
			m_IOWriteBuffer = new Byte[6];
			m_IOWriteBuffer[0] = System.Convert.ToByte(6);
			m_IOWriteBuffer[1] = System.Convert.ToByte(MessageDefs.ProtocolVersion);
			string bhmaProtocolVer = string.Format("{0:D2}", ProtocolVer);
			m_IOWriteBuffer[2] = System.Convert.ToByte(bhmaProtocolVer[0]);
			m_IOWriteBuffer[3] = System.Convert.ToByte(bhmaProtocolVer[1]);
			m_IOWriteBuffer[4] = 00;
			m_IOWriteBuffer[5] = 00;

			AddCRC(ref EI, ref m_IOWriteBuffer, 6);
			
			if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}

			
			if (!EI.ErrorDetected)
			{
				Thread.Sleep(50);
				GetACKFromLock			(ref EI);
			}
		}

		/// <summary>
		/// Sends each row of the global user table as an 18-byte UserRecord and waits for its ACK
		/// before the next. The user ID is split high byte first, so 300 gives 0x01, 0x2C. The
		/// PIN's first eight characters fill bytes 4–11, so a PIN shorter than eight characters
		/// throws IndexOutOfRangeException, which this method does not catch.
		/// </summary>
		private void SendAllUsers(ref ErrorInfo EI)
		{
			int NumUsers = 0;

			if (!EI.ErrorDetected)
			{
				int i=0, j=0;
				const int RecordLen = 18;
				ushort id = 0;
				byte tempVal = 0;
				string tempString = string.Empty;

				NumUsers = GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows.Count;
				// One buffer is reused for every user. All 18 bytes are rewritten for each row,
				// and bytes 16–17 are zeroed again before AddCRC, which would otherwise reject the
				// previous row's CRC.
				m_IOWriteBuffer = new Byte[RecordLen];
				for (i = 0; i < NumUsers && !EI.ErrorDetected; i++)
				{
					// Task progress is the share of users already sent: i = 3 of 10 shows 30 %.
					// With no users the loop never runs, so the division by NumUsers is never
					// reached.
					ShowTaskProgressIfEnabled((i * 100)/NumUsers);

					m_IOWriteBuffer[0] = RecordLen; //message length
					m_IOWriteBuffer[1] = System.Convert.ToByte(MessageDefs.UserRecord);
					id = System.Convert.ToUInt16(GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows[i]["USERID"]);
					tempVal = System.Convert.ToByte((id)/0x100);
					m_IOWriteBuffer[2] = tempVal;			//USERID_H
					tempVal = System.Convert.ToByte((id)%0x100);
					m_IOWriteBuffer[3] = tempVal;			//USERID_L

					tempString = System.Convert.ToString(GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows[i]["USERPIN"]);
					for (j = 0; j < 8; j++)
					{
						m_IOWriteBuffer[4+j] = System.Convert.ToByte(tempString[j]);
					}

					m_IOWriteBuffer[12] = System.Convert.ToByte(GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows[i]["USERTYPEID"]);

					m_IOWriteBuffer[13] =System.Convert.ToByte(GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows[i]["USERPROPERTIES"]);

					int userserviceexpiry = System.Convert.ToInt32(GlobalValues.CurrentDoorUsersSet_Standard._Table.Rows[i]["SERVICEUSEREXPIRY"]);
					// The expiry is written as two ASCII digits, so 5 becomes "05". A value of 100
					// or more formats to three characters, of which only the first two are sent.
					tempString = string.Format("{0:D2}", userserviceexpiry);
					m_IOWriteBuffer[14] = System.Convert.ToByte(tempString[0]);
					m_IOWriteBuffer[15] = System.Convert.ToByte(tempString[1]);
					m_IOWriteBuffer[16] = 00;
					m_IOWriteBuffer[17] = 00;

					AddCRC(ref EI, ref m_IOWriteBuffer, RecordLen);
					WriteIrDA(ref EI);
					
					if (!EI.ErrorDetected)
					{
						GetACKFromLock(ref EI);
					}
				}
			}

			if (!EI.ErrorDetected && NumUsers > 0) // only send this if there's something to end
			{
				SendControlMsg(ref EI, MessageDefs.EndOfRecord);
			}
		}

		/// <summary>
		/// The UserUpdateRequest must be ACKed before any user record is sent. SendAllUsers then
		/// streams the records and closes with EndOfRecord.
		/// </summary>
		private void SendLockUsers(ref ErrorInfo EI)
		{
			if (!EI.ErrorDetected)
			{
				SendControlMsg(ref EI, MessageDefs.UserUpdateRequest, true);
			}
			if (!EI.ErrorDetected)
			{
				SendAllUsers(ref EI);
			}
		}

		/// <summary>
		/// Reads one reply and accepts it only when its message ID (byte 1) is Lock_ACK. A plain
		/// NACK, a NACK carrying a detail code in byte 2, or any other ID is recorded with error
		/// type ExpectedACKNotReceived. Unknown detail codes are shown in hex, so a detail byte of
		/// 0x07 gives "... 0x3A, 0x07".
		/// </summary>
		private void GetACKFromLock(ref ErrorInfo EI)
		{
			ReadIrDA(ref EI);

			if (!EI.ErrorDetected)
			{
				if (m_IOReadBuffer[1] != System.Convert.ToByte(MessageDefs.Lock_ACK))
				{
					MessageDefs lockMsg = (MessageDefs)m_IOReadBuffer[1];

					switch (lockMsg)
					{
						case MessageDefs.Lock_NACK:
							EI.SetIfClear("Command refused by lock (NACK)", ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
							break;
						case MessageDefs.LockNACKWithInfo:
							LockErrorDetails nackType = (LockErrorDetails)m_IOReadBuffer[2];
							switch (nackType)
							{
								case LockErrorDetails.ACCESS_CODE_CONFLICT:
									EI.SetIfClear("Command refused by lock: Access Code Conflict", ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
									break;
								case LockErrorDetails.USER_ID_OUT_OF_RANGE:
									EI.SetIfClear("Command refused by lock: User ID Out of Range", ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
									break;
								case LockErrorDetails.INVALID_LOCK_FUNCTION:
									EI.SetIfClear("Command refused by lock: Invalid Lock Function", ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
									break;
								default:
									EI.SetIfClear("Expected ACK but received: 0x3A, " + string.Format("0x{0:X02}",m_IOReadBuffer[2]), ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
									break;
							}
							break;
						default:
							EI.SetIfClear("Expected ACK but received: " + string.Format("0X{0:X02}", m_IOReadBuffer[1]), ErrorInfo.ErrorTypes.ExpectedACKNotReceived);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Sends a UserLimit frame whose bytes 2–3 hold 0x01 and 0x2C, the high-byte-first form of
		/// 300 (the count SendLockConfig passes). The lock must ACK it.
		/// </summary>
		private void SendNumUsersUpgrade(ushort val, ref ErrorInfo EI)
		{
			//buffer the message
			m_IOWriteBuffer = new Byte[6];

			m_IOWriteBuffer[0] = 6; //message length
			m_IOWriteBuffer[1] = System.Convert.ToByte(MessageDefs.UserLimit);
			m_IOWriteBuffer[2] = 0x01;
			m_IOWriteBuffer[3] = 0x2C;
			m_IOWriteBuffer[4] = 00;
			m_IOWriteBuffer[5] = 00;

			AddCRC(ref EI, ref m_IOWriteBuffer, 6);
			
			if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				GetACKFromLock(ref EI);
			}
		}

		/// <summary>
		/// Builds the ConfigUpdate frame from m_IntendedLockCfg, sized by model. It is 27 bytes for
		/// 5000 Phase I, 30 for Phase II/III, 2000, 2000PS and 1500, and 31 for 3000, the same
		/// lengths GetConfigReply expects back. The 5000 phases first receive the UserLimit frame.
		/// Numeric settings are sent as fixed-width ASCII digits, while the time and AuditEvents
		/// are sent as big-endian binary.
		/// </summary>
		private void SendLockConfig(ref ErrorInfo EI)
		{
			string tempString = "";
			int tempVal = 0;
			byte RecordLen = 0;

			try 
			{
				if (!EI.ErrorDetected)
				{
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseI
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						)
					{
						SendNumUsersUpgrade(300, ref EI);
					}
				}

				if (!EI.ErrorDetected)
				{
					switch (m_LD.EPlexVersion)
					{
						case ModelPhasesStandard.EPlex5000PhaseI:
							RecordLen = 27;
							break;
						case ModelPhasesStandard.EPlex5000PhaseII:
						case ModelPhasesStandard.EPlex5000PhaseIII:
						case ModelPhasesStandard.EPlex2000:
                        case ModelPhasesStandard.EPlex2000PS:
						case ModelPhasesStandard.EPlex1500:
							RecordLen = 30;
							break;
						case ModelPhasesStandard.EPlex3000:
							RecordLen = 31;
							break;
						default:
							// An unknown version leaves RecordLen at 0 and records an error, so no
							// frame is built or sent.
							EI.SetIfClear("Invalid LockDiagnostic.EPlexVersion (" + System.Convert.ToString(m_LD.EPlexVersion) + ") encountered in Config Send");
							break;
					}
				}

				if (!EI.ErrorDetected)
				{
					byte MsgType = System.Convert.ToByte(MessageDefs.ConfigUpdate);
				
					//buffer the message
					m_IOWriteBuffer = new Byte[RecordLen];
					m_IOWriteBuffer[0] = RecordLen; //message length
					m_IOWriteBuffer[1] = MsgType;
				
					// The lock clock is set from local PC time. During daylight saving one hour is
					// subtracted, so the value sent is always standard time, counted in seconds
					// since EPlexTimeBase.
					DateTime dateTime = DateTime.Now;
					if (dateTime.IsDaylightSavingTime())
					{
						TimeSpan offset = new TimeSpan(0,1,0,0);
						dateTime = dateTime - offset;
					}

					DateTime EPlexTimeBase = new DateTime(2000,1,1,0,0,0);
					TimeSpan EPlexTime = dateTime - EPlexTimeBase;
					// A time 0x12345678 seconds after EPlexTimeBase is sent as 0x12, 0x34, 0x56,
					// 0x78 in slots 2–5. Fractional seconds are rounded by Convert.ToUInt32.
					uint EPlexTime2 = System.Convert.ToUInt32(EPlexTime.TotalSeconds);
					m_IOWriteBuffer[2] = System.Convert.ToByte((EPlexTime2 >> 24) & 0x00FF);
					m_IOWriteBuffer[3] = System.Convert.ToByte((EPlexTime2 >> 16) & 0x00FF);
					m_IOWriteBuffer[4] = System.Convert.ToByte((EPlexTime2 >> 8) & 0x00FF);
					m_IOWriteBuffer[5] = System.Convert.ToByte((EPlexTime2 >> 0) & 0x00FF);

					// Two-digit fields are zero-padded, so PassageHrs 5 becomes '0','5'. A value
					// of 100 or more formats to three characters, of which only the first two are
					// used.
					tempString = string.Format("{0:D02}", m_IntendedLockCfg.PassageHrs);
					m_IOWriteBuffer[6] = System.Convert.ToByte(tempString[0]);
					m_IOWriteBuffer[7] = System.Convert.ToByte(tempString[1]);

					m_IOWriteBuffer[8] = System.Convert.ToByte('D');	//User Passage - forced to D on Write

					m_IOWriteBuffer[9] = System.Convert.ToByte('D');	//Lockout - forced to D on Write

					// PIN length, tamper count and buzzer volume each take one character, so only
					// the first digit of a multi-digit value is sent.
					tempString = string.Format("{0:D}", m_IntendedLockCfg.PINLength);
					m_IOWriteBuffer[10] = System.Convert.ToByte(tempString[0]);

					tempString = string.Format("{0:D02}", m_IntendedLockCfg.UnlockTime);
					m_IOWriteBuffer[11] = System.Convert.ToByte(tempString[0]);
					m_IOWriteBuffer[12] = System.Convert.ToByte(tempString[1]);
				
					tempString = string.Format("{0:D02}", m_IntendedLockCfg.TamperShutdownTime);
					m_IOWriteBuffer[13] = System.Convert.ToByte(tempString[0]);
					m_IOWriteBuffer[14] = System.Convert.ToByte(tempString[1]);

					string iTampCntString = System.Convert.ToString(m_IntendedLockCfg.TamperCount);
					m_IOWriteBuffer[15] = System.Convert.ToByte(iTampCntString[0]);

					tempVal = System.Convert.ToInt32(m_IntendedLockCfg.BuzzerVol);
					tempString = System.Convert.ToString(tempVal);
					m_IOWriteBuffer[16] = System.Convert.ToByte(tempString[0]);

					// The lock ID is padded to four digits, so 42 becomes "0042". An ID above 9999
					// keeps only its first four digits.
					tempString = string.Format("{0:D04}", m_IntendedLockCfg.LockID);
					m_IOWriteBuffer[17] = System.Convert.ToByte(tempString[0]);
					m_IOWriteBuffer[18] = System.Convert.ToByte(tempString[1]);
					m_IOWriteBuffer[19] = System.Convert.ToByte(tempString[2]);
					m_IOWriteBuffer[20] = System.Convert.ToByte(tempString[3]);

					// AuditEvents goes out high byte first in slots 21–24.
					m_IOWriteBuffer[21] = System.Convert.ToByte((m_IntendedLockCfg.AuditEvents >> 24) & 0x000000FF);
					m_IOWriteBuffer[22] = System.Convert.ToByte((m_IntendedLockCfg.AuditEvents >> 16) & 0x000000FF);
					m_IOWriteBuffer[23] = System.Convert.ToByte((m_IntendedLockCfg.AuditEvents >> 8) & 0x000000FF);
					m_IOWriteBuffer[24] = System.Convert.ToByte((m_IntendedLockCfg.AuditEvents >> 0) & 0x000000FF);
				
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
                        || m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
						)
					{
						if (m_IntendedLockCfg.RemoteUnlockEnabled)
						{
							m_IOWriteBuffer[25] = System.Convert.ToByte('E');
						}
						else
						{
							m_IOWriteBuffer[25] = System.Convert.ToByte('D');
						}
						byte val1 = TalveVelConvert.ToBHMAVal(m_IntendedLockCfg.LockFunction);
						byte val2 = System.Convert.ToByte(val1 / 10);
						tempString = System.Convert.ToString(val2);
						m_IOWriteBuffer[26] = System.Convert.ToByte(tempString[0]);
						byte val3 = System.Convert.ToByte(val1 % 10);
						tempString = System.Convert.ToString(val3);
						m_IOWriteBuffer[27] = System.Convert.ToByte(tempString[0]);
					}

					// Only the 3000 carries the latch holdback flag, in slot 28, which is why its
					// frame is one byte longer.
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
					{
						if (m_IntendedLockCfg.LatchHoldbackEnabled)
						{
							m_IOWriteBuffer[28] = System.Convert.ToByte('E');
						}
						else
						{
							m_IOWriteBuffer[28] = System.Convert.ToByte('D');
						}
					}

					switch (m_LD.EPlexVersion)
					{
						case ModelPhasesStandard.EPlex5000PhaseI:
							m_IOWriteBuffer[25] = 0x00; // no remote unlock in Phase 1
							m_IOWriteBuffer[26] = 0x00; // no lock function in Phase 1
							break;
						case ModelPhasesStandard.EPlex5000PhaseII:
						case ModelPhasesStandard.EPlex5000PhaseIII:
						case ModelPhasesStandard.EPlex2000:
                        case ModelPhasesStandard.EPlex2000PS:
						case ModelPhasesStandard.EPlex1500:
							m_IOWriteBuffer[28] = 0x00; // no fail opposite in this model, terminate
							m_IOWriteBuffer[29] = 0x00; // no fail opposite in this model, terminate
							break;
						case ModelPhasesStandard.EPlex3000:
							m_IOWriteBuffer[29] = 0x00; // no fail opposite in this model, terminate
							m_IOWriteBuffer[30] = 0x00; // no fail opposite in this model, terminate
							break;
						default:
							EI.SetIfClear("Invalid LockDiagnostic.EPlexVersion (" + System.Convert.ToString(m_LD.EPlexVersion) + ") encountered while building Lock Config msg");
							break;
					}
				}
				
				if (!EI.ErrorDetected)
				{
					AddCRC(ref EI, ref m_IOWriteBuffer, RecordLen);
				}
				
				if (!EI.ErrorDetected)
				{
					WriteIrDA(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					GetACKFromLock(ref EI);
				}
			}
			catch(IndexOutOfRangeException exc)
			{
				// Indexing failures while filling the frame are reported through EI with the
				// IndexOutOfRangeException error type rather than thrown.
				string msg = "Invalid index detected while building Lock Config Msg. ";
				msg += exc.Message;
				EI.SetIfClear(msg, ErrorInfo.ErrorTypes.IndexOutOfRangeException);
			}
		}

		/// <summary>
		/// Reads the ConfigFromLock reply into a new m_LockCfgFromLock, mirroring the
		/// SendLockConfig layout. The lock time is big-endian in bytes 2–5, hours, times, counts
		/// and the lock ID are ASCII digit fields, and AuditEvents is big-endian in bytes 21–24.
		/// Remote unlock, lock function and latch holdback depend on the model. The reply length
		/// must equal the model's frame length, and a wrong length whose ID is Lock_NACK is
		/// reported as a refusal.
		/// </summary>
		private void GetConfigReply(ref ErrorInfo EI)
		{
			try
			{
				m_LockCfgFromLock = new LockConfig_Standard();
				int DP = 0;
				string tempString = "";
				uint iAC = 0;

				ReadIrDA(ref EI);
				if (!EI.ErrorDetected
					&& m_IOReadBuffer == null)
				{
					EI.SetIfClear("Null Input buffer encountered in GetConfigReply", ErrorInfo.ErrorTypes.Unspecified);
				}

				if (!EI.ErrorDetected)
				{
					byte MsgLen = 0;
					switch (m_LD.EPlexVersion)
					{
						case ModelPhasesStandard.EPlex3000:
							MsgLen = 31;
							break;
						case ModelPhasesStandard.EPlex5000PhaseI:
							MsgLen = 27;
							break;
						case ModelPhasesStandard.EPlex5000PhaseII:
						case ModelPhasesStandard.EPlex5000PhaseIII:
						case ModelPhasesStandard.EPlex2000:
                        case ModelPhasesStandard.EPlex2000PS:
						case ModelPhasesStandard.EPlex1500:
							MsgLen = 30;
							break;
						default:
							EI.SetIfClear("Invalid EPlexVersion (" + System.Convert.ToString(m_LD.EPlexVersion) + ") encountered in Config Reply");
							break;
					}
					if (m_IOReadBuffer[0] != MsgLen)
					{
						if (m_IOReadBuffer[1] == System.Convert.ToByte(MessageDefs.Lock_NACK))
						{
							EI.SetIfClear("GetConfig comand rejected by lock");
						}
						else
						{
							EI.SetIfClear("Wrong length reply received in GetConfigReply");
						}
					}
				}

				if (!EI.ErrorDetected &&
					m_IOReadBuffer[1] != System.Convert.ToByte(MessageDefs.ConfigFromLock))
				{
					EI.SetIfClear("Wrong reply received from lock in GetConfigReply");
				}

				if (!EI.ErrorDetected)
				{
					DP = 0;
					m_LockCfgFromLock.LockTime = 0;
					// The four bytes are combined high first, so 0x00, 0x01, 0x00, 0x00 gives
					// 65536 seconds.
					while (DP < 4)
					{
						m_LockCfgFromLock.LockTime *= 0x100;
						m_LockCfgFromLock.LockTime += System.Convert.ToUInt32(m_IOReadBuffer[2+DP]);
						DP +=1;
					}

					// TimeCorrection is the PC's seconds since the same base minus the lock's
					// time, so a lock running 30 seconds slow gives 30. It falls back to 0 when
					// the PC value is negative or too large for an Int32, or when any conversion
					// throws OverflowException.
					DateTime dt1 = DateTime.Now;
					DateTime dt2 = new DateTime(2000,1,1,0,0,0);
					TimeSpan ts = dt1 - dt2;

					// Check to make sure the ints fit into ulongs so we don't throw an overflow exception
					if (ts.TotalSeconds > System.Convert.ToDouble(Int32.MaxValue)
						|| ts.TotalSeconds < 0
						|| m_LockCfgFromLock.LockTime > UInt32.MaxValue)
					{
						m_LockCfgFromLock.TimeCorrection = 0;
					}
					else
					{
						try
						{
							m_LockCfgFromLock.TimeCorrection = TalveVelConvert.ConvertToUInt32(System.Convert.ToInt32(ts.TotalSeconds) - System.Convert.ToInt32(m_LockCfgFromLock.LockTime));
						}
						catch (OverflowException)
						{
							m_LockCfgFromLock.TimeCorrection = 0;
						}
					}
				}

				// Fields are ASCII digits parsed with Convert.ToInt32, so bytes '0','5' at 6–7
				// give PassageHrs 5. A non-digit character raises FormatException, which the catch
				// at the end reports.
				if (!EI.ErrorDetected)
				{
					DP = 0;
					tempString=string.Empty;
					while (DP < 2)
					{
						tempString += System.Convert.ToChar(m_IOReadBuffer[6+DP]);
						DP += 1;
					}
					m_LockCfgFromLock.PassageHrs = System.Convert.ToInt32(tempString);

					tempString = "";
					tempString += System.Convert.ToChar(m_IOReadBuffer[8]);
					// 'E' means enabled; any other character means disabled.
					m_LockCfgFromLock.PassageModePermitted = (tempString == "E");

					tempString ="";
					tempString += System.Convert.ToChar(m_IOReadBuffer[9]);
					m_LockCfgFromLock.LockoutEnabled = (tempString == "E");

					tempString = "";
					tempString += System.Convert.ToChar(m_IOReadBuffer[10]);
					m_LockCfgFromLock.PINLength = System.Convert.ToInt32(tempString);

					DP = 0;
					tempString = "";
					while (DP < 2)
					{
						tempString += System.Convert.ToChar(m_IOReadBuffer[11+DP]);
						DP += 1;
					}
					m_LockCfgFromLock.UnlockTime = System.Convert.ToInt32(tempString);

					DP = 0;
					tempString = "";
					while (DP < 2)
					{
						tempString += System.Convert.ToChar(m_IOReadBuffer[13+DP]);
						DP += 1;
					}
					m_LockCfgFromLock.TamperShutdownTime = System.Convert.ToInt32(tempString);
	
					tempString = "";
					tempString += System.Convert.ToChar(m_IOReadBuffer[15]);
					m_LockCfgFromLock.TamperCount = System.Convert.ToInt32(tempString);

					tempString = "";
					tempString += System.Convert.ToChar(m_IOReadBuffer[16]);
					m_LockCfgFromLock.BuzzerVol = System.Convert.ToInt32(tempString);

					DP = 0;
					tempString = "";
					while (DP < 4)
					{
						tempString += System.Convert.ToChar(m_IOReadBuffer[17+DP]);
						DP += 1;
					}
					m_LockCfgFromLock.LockID = System.Convert.ToUInt32(tempString);

					// Each step shifts iAC left by 8, clears the low byte with the mask, and ORs
					// in the next byte, so the four bytes end up high byte first.
					iAC = 0;
					DP = 0;
					while (DP < 4)
					{
						iAC <<= 8;
						iAC &= 0xFFFFFF00;
						iAC |= System.Convert.ToUInt32(m_IOReadBuffer[21+DP]);
						DP +=1;
					}
					m_LockCfgFromLock.AuditEvents = iAC;

					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
					{
						tempString = "";
						tempString += System.Convert.ToChar(m_IOReadBuffer[25]);
						m_LockCfgFromLock.RemoteUnlockEnabled = (tempString=="E");

						DP = 0;
						tempString = "";
						while (DP < 2)
						{
							tempString = tempString + System.Convert.ToChar(m_IOReadBuffer[26+DP]);
							DP += 1;
						}
						if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
						{
							m_LockCfgFromLock.LockFunction = TalveVelConvert.ToLockFunctions(System.Convert.ToInt32(tempString, 16), true);
						}
						else
						{
							m_LockCfgFromLock.LockFunction = TalveVelConvert.ToLockFunctions(System.Convert.ToInt32(tempString));
						}
					}
					else
					{
						m_LockCfgFromLock.RemoteUnlockEnabled = false;
						m_LockCfgFromLock.LockFunction = LockFunctions.Entry;
					}
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
					{
						tempString = "";
						tempString += System.Convert.ToChar(m_IOReadBuffer[28]);
						m_LockCfgFromLock.LatchHoldbackEnabled = (tempString=="E");
					}
					else
					{
						m_LockCfgFromLock.LatchHoldbackEnabled = false;
					}
				}
			}
			catch(FormatException exc)
			{
				string strMsg = "Format Exception detected while processing Lock Config. ";
				strMsg += exc.Message;
				EI.SetIfClear(strMsg, ErrorInfo.ErrorTypes.FormatException);
			}
		}
		
		/// <summary>
		/// The request is sent without an ACK wait, because the lock answers with the configuration
		/// frame that GetConfigReply reads.
		/// </summary>
		private void ReadConfig(ref ErrorInfo EI)
		{
			SendControlMsg(ref EI, MessageDefs.ConfigRequest);
			if (!EI.ErrorDetected)
			{
				GetConfigReply(ref EI);
			}
		}
		
		/// <summary>
		/// Performs the process of reading the configuration of a lock
		/// </summary>
		/// <param name="LCI">A <see cref="LockConfigInfo"/> object to receive the lock's configuration</param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		public override void PerformReadConfig(out LockConfigInfo LCI, ref ErrorInfo EI)
		{
			// LCI is created before any step, so the out parameter is set even when the sequence
			// fails; it is filled only after a successful disconnect. This path skips
			// CheckForProgrammingPermitted, so configuration can be read from boards that cannot
			// be programmed.
			LCI = new LockConfigInfo_Standard();
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(0, "Connecting");
				m_LD = new LockDiagnostic_Standard();
				IrDASocketConnect(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(20, "Getting Lock Diagnostic");
				GetDiagnostic(ref EI);
			}
			
			if (!EI.ErrorDetected)
			{
				// Only send protocol version if the new command is supported
				if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
				)
				{
					SendProtocolVersion(1, ref EI);
				}
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(20, "Getting Lock Configuration");
				ReadConfig(ref EI);
			}
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(50, "Disconnecting");
				Disconnect(ConnectionModes.Firmware, ref EI);
				CloseIR();
			}

			if (!EI.ErrorDetected)
			{
				LCI.BuzzerVol = System.Convert.ToByte(m_LockCfgFromLock.BuzzerVol);
				LCI.CurrentLockTime = TalveVelConvert.ToDateTime(System.Convert.ToInt64(m_LockCfgFromLock.LockTime));
				LCI.DoorGroupName = m_LockCfgFromLock.DoorGrpName;
				LCI.DoorName = m_LockCfgFromLock.DoorName;
				LCI.FailedAttemptPenalty = System.Convert.ToByte(m_LockCfgFromLock.TamperShutdownTime);
				// The lock function comes from the diagnostic value, not the configuration reply.
				// The model is collapsed from the phase, so every 5000 phase reports
				// PCMULockTypes.EPlex5000.
				LCI.LockFunction = TalveVelConvert.ToLockFunctions(m_LD.BHMALockFunctionVal);
				LCI.LockID = m_LockCfgFromLock.LockID;

				switch (m_LD.EPlexVersion)
				{
					case ModelPhasesStandard.EPlex5000PhaseI:
					case ModelPhasesStandard.EPlex5000PhaseII:
					case ModelPhasesStandard.EPlex5000PhaseIII:
						LCI.LockModel = PCMULockTypes.EPlex5000;
						break;
					case ModelPhasesStandard.EPlex2000:
                        LCI.LockModel = PCMULockTypes.EPlex2000;
            			break;
                    case ModelPhasesStandard.EPlex2000PS:
						LCI.LockModel = PCMULockTypes.EPlex2000PS;
						break;
					case ModelPhasesStandard.EPlex3000:
						LCI.LockModel = PCMULockTypes.EPlex3000;
						break;
					case ModelPhasesStandard.EPlex1500:
						LCI.LockModel = PCMULockTypes.EPlex1500;
						break;
					default:
						LCI.LockModel = PCMULockTypes.Unknown;
						break;
				}

				LCI.PINLength = System.Convert.ToByte(m_LockCfgFromLock.PINLength);
				LCI.PMDuration = System.Convert.ToByte(m_LockCfgFromLock.PassageHrs);
				LCI.RemoteEnabled = m_LockCfgFromLock.RemoteUnlockEnabled;
				LCI.TamperCount = System.Convert.ToByte(m_LockCfgFromLock.TamperCount);
				LCI.UnlockTime = System.Convert.ToByte(m_LockCfgFromLock.UnlockTime);
			}
		}
        
        /// <summary>
		/// Performs the process of reading the audit events from a lock
		/// </summary>
		/// <param name="EventsRequested">Specifies the maximum number of audit events to be downloaded</param>
		/// <param name="Offset">Specifies an offset (in number of audit events) from the beginning of the audit array</param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		/// <param name="eLockType">The lock family</param>
		public override void PerformLockAudit(int EventsRequested, int Offset, ref ErrorInfo EI, EVVETIA.EPLEX.BLayer.EPLEXTools.EPLEXLockFamilies eLockType)
		{
			// Order: connect, diagnostic, support check, protocol version, then ReadConfig, whose
			// LockID labels every saved row. After that come StartAudit, GetAuditEvents and
			// disconnect, and finally SaveAuditEvents, which runs only after the link is closed.
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(0, "Connecting");
				m_LD = new LockDiagnostic_Standard();
				IrDASocketConnect(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(0, "Getting Lock Diagnostic");
				GetDiagnostic(ref EI);
			}

			// Audits are refused on the same boards that CheckForProgrammingPermitted refuses for
			// programming.
			if (!EI.ErrorDetected && !CheckForProgrammingPermitted())
			{
				EI.SetIfClear("The PCB within this lock is not supported for programming or auditing of the lock. Please contact Symelor for more information");
			}

			if (!EI.ErrorDetected)
			{
				// Only send protocol version if the new command is supported
				if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
				|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
				)
				{
					SendProtocolVersion(1, ref EI);
				}
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(0, "Getting Lock Configuration");
				ReadConfig(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				// The label uses the lock ID read back from the lock, so it depends on ReadConfig
				// having succeeded.
				SetLabel(true, "Lock ID: " + System.Convert.ToString(m_LockCfgFromLock.LockID));
				ShowOverallProgressIfEnabled(0, "Reading Audit Events");
				StartAudit(EventsRequested, ref EI);
			}

			if (!EI.ErrorDetected)
			{
				// Disconnect and CloseIR run right after reading, whatever its result. If EI
				// carries an operator cancellation, Disconnect still sends EndCommRequest.
				GetAuditEvents(EventsRequested, ref EI);
				ShowOverallProgressIfEnabled("Disconnecting");
				Disconnect(ConnectionModes.Firmware, ref EI);
				CloseIR();
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled("Saving Audit Events");
				SaveAuditEvents(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(100, "Complete");
				System.Threading.Thread.Sleep(500);
			}
		}

		/// <summary>
		/// Splits m_RawAuditBuffer into frames and turns every event into a row of a new audit set.
		/// It saves that set under a timestamped name and appends one summary row to the audit
		/// header store. Each frame is [length][ID][count][count × 9-byte events][2 CRC bytes]. The
		/// count byte must agree with the length and lie between 1 and 6.
		/// </summary>
		private void SaveAuditEvents(ref ErrorInfo EI)
		{
			DateTime EPlexTimeBase = new DateTime(2000,1,1);
			TimeSpan EPlexTime = DateTime.Now - EPlexTimeBase;
			// auditLockTime is the PC's current time in seconds since the base, not the lock's
			// clock. The same value is written on every event row and on the header row.
			uint auditLockTime = Convert.ToUInt32(EPlexTime.TotalSeconds);
			DoorAuditInfoSet_Standard AuditSet = new DoorAuditInfoSet_Standard();

			int numBytes = 0;
			int numAudits = 0;
			int i = 0;

			uint tempTime = 0;
			uint tempEvent = 0;
			uint tempNUID = 0;

			int origCount = m_RawAuditBuffer.Count;
			int count = 0;
			while(!EI.ErrorDetected && m_RawAuditBuffer.Count > 0)
			{
				// Progress is the share of the original buffer already consumed, clamped to 0–100.
				// With an empty buffer the loop never runs, so dividing by origCount never happens
				// when it is 0.
				count = 100 - (m_RawAuditBuffer.Count * 100)/origCount;
				if (count < 0)
				{
					count = 0;
				}
				else if (count > 100)
				{
					count = 100;
				}
				ShowOverallProgressIfEnabled(count, "Saving Audit Events: " + count.ToString() + " %");
				numBytes = System.Convert.ToInt32(m_RawAuditBuffer[0]);
				// A 32-byte frame gives (32 - 4) / 9 = 3 events, which must match byte 2. The
				// events start at offset 3 and each spans 9 bytes.
				numAudits = (numBytes - 4)/9;

				if (numAudits != System.Convert.ToInt32(m_RawAuditBuffer[2]))
				{
					EI.SetIfClear("Message Length and number of events are inconsistent");
				}
				else if (numAudits < 1 || numAudits > 6)
				{
					EI.SetIfClear(string.Format("Invalid number of events ({0:X02})in audit message", numAudits));
				}

				if (!EI.ErrorDetected)
				{
					for (i = 0; i < numAudits; i++)
					{
						// Each event is one time byte, then a 4-byte event value and a 4-byte user
						// ID, both high byte first; event bytes 00 00 01 02 give 258.
						tempTime = System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+3]);
					
						tempEvent = System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+4]);
						tempEvent *= 0x00000100;
						tempEvent += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+5]);
						tempEvent *= 0x00000100;
						tempEvent += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+6]);
						tempEvent *= 0x00000100;
						tempEvent += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+7]);

						tempNUID = System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+8]);
						tempNUID *= 0x00000100;
						tempNUID += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+9]);
						tempNUID *= 0x00000100;
						tempNUID += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+10]);
						tempNUID *= 0x00000100;
						tempNUID += System.Convert.ToUInt32(m_RawAuditBuffer[(i*9)+11]);

                        AuditSet._Table.Add_TableRow(m_LockCfgFromLock.LockID, auditLockTime, tempEvent, tempTime, tempNUID);
					}
					// The whole frame, CRC included, is removed, so the next frame's length byte
					// is at index 0.
					m_RawAuditBuffer.RemoveRange(0, numBytes);
				}
			}
			DBStore_Standard DBS = new DBStore_Standard(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUSaveDoorsAuditsResponse);
			DBS.DBTable = (DoorAuditInfoTable)AuditSet.Tables[0];
			// The name is "_" plus the save moment as yyyyMMddHHmm, so two uploads within the same
			// minute get the same name.
			string sTimeStamp = DateTime.Now.ToString("yyyyMMddHHmm");
			DBS.DBName = "_" + sTimeStamp;
			m_AuditTimeStamp = DBS.DBName;
			DBS.Save();

			DoorAuditHeaderSet_Standard auditHeader = new DoorAuditHeaderSet_Standard();
			DBS = new DBStore_Standard(EVVETIA.EPLEX.BLayer.EPLEXTools.ConduitRemoting.MUSaveAuditHeader_Standard);
			DBS.DBName = String.Empty;
			DBS.DBTable = auditHeader._Table;
			// The existing header rows are read before the new row is appended.
			DBS.Read();
			int val = 0;
			// The per-model code goes into the header's last column. An unknown model records an
			// error and leaves the code at 0.
			switch (m_LD.EPlexVersion)
			{
				case ModelPhasesStandard.EPlex1500:
					val = 12;
					break;
				case ModelPhasesStandard.EPlex2000:
					val = 10;
					break;
                case ModelPhasesStandard.EPlex2000PS:
					val = 11;
					break;
				case ModelPhasesStandard.EPlex3000:
					val = 9;
					break;
				case ModelPhasesStandard.EPlex5000PhaseI:
				case ModelPhasesStandard.EPlex5000PhaseII:
				case ModelPhasesStandard.EPlex5000PhaseIII:
					val = 8;
					break;
				default:
					EI.SetIfClear("Unknown Lock Type (" + m_LD.EPlexVersion.ToString() + ") received in SaveAuditEvents");
					break;
			}
			auditHeader.Merge(DBS.DBTable);
			// The lock's clock from the diagnostic is stored as seconds since the same base, next
			// to the battery voltage, firmware version, event count, time correction and lock
			// function.
			TimeSpan ts = m_LD.LockTime - EPlexTimeBase;

			auditHeader._Table.Add_TableRow(m_LockCfgFromLock.LockID
				, auditLockTime
				, Convert.ToUInt32(ts.TotalSeconds)
				, System.Convert.ToUInt32(m_LD.BatteryVolts)
				, m_LD.FWVersion
				, Convert.ToUInt32(AuditSet._Table.Rows.Count)
				, Convert.ToInt32(m_LD.TimeCorrection.TotalSeconds)
                , System.Convert.ToUInt32(TalveVelConvert.ToBHMAVal(m_LockCfgFromLock.LockFunction))
                , val);
			DBS.Save();
		}
		
		/// <summary>
		/// Reads frames until EndOfRecord. Each AuditRecord frame is appended whole to
		/// m_RawAuditBuffer, and any other ID ends the read with an error showing the ID in hex.
		/// CheckForCancel is consulted before each read. The buffer is pre-sized and progress
		/// estimated at 10 bytes per requested event.
		/// </summary>
		private void GetAuditEvents(int EventsRequested, ref ErrorInfo EI)
		{
			m_RawAuditBuffer = new List<byte>(EventsRequested * 10);
			bool bFinished = false;
			
			while (!bFinished
				&& !EI.ErrorDetected)
			{
				CheckForCancel(ref EI);

				if (!EI.ErrorDetected)
				{
					// With 50 events requested, 200 buffered bytes show (200*100)/500 = 40 %.
					// Overshoot is clamped to 100.
					int count = (m_RawAuditBuffer.Count * 100) / (EventsRequested * 10);
					if (count < 0)
					{
						count = 0;
					}
					else if (count > 100)
					{
						count = 100;
					}
					ShowOverallProgressIfEnabled(count, "Reading Audit Events: " + count.ToString() + " %");
					ReadIrDA(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					if (m_IOReadBuffer[1] == System.Convert.ToByte(MessageDefs.AuditRecord))
					{
						int l = m_IOReadBuffer[0];
						for (int i = 0; i < l; i++)
						{
							m_RawAuditBuffer.Add(m_IOReadBuffer[i]);
						}
					}
					else if (m_IOReadBuffer[1] == System.Convert.ToByte(MessageDefs.EndOfRecord))
					{
						bFinished = true;
					}
					else
					{
						string strErrMsg = "Incorrect reply in Audit (";
						strErrMsg += string.Format("0x{0:X02}",m_IOReadBuffer[1]);
						strErrMsg += ")";
						EI.SetIfClear(strErrMsg);
					}
				}
			}
			if (!EI.ErrorDetected)
			{
				ShowOverallProgressIfEnabled(100, "Reading Audit Events: 100 %");
				Thread.Sleep(250);
			}
		}
		
		/// <summary>
		/// Requests EventsRequested events as a 16-bit count, high byte first, so 300 gives 0x01,
		/// 0x2C. Values above 65535 make Convert.ToByte throw. No ACK is read, because the lock's
		/// next frames are the audit records themselves.
		/// </summary>
		private void StartAudit(int EventsRequested, ref ErrorInfo EI)
		{
			//buffer the message
			m_IOWriteBuffer = new Byte[6];
			m_IOWriteBuffer[0] = System.Convert.ToByte(6);
			m_IOWriteBuffer[1] = System.Convert.ToByte(MessageDefs.AuditRequest);
			m_IOWriteBuffer[2] = System.Convert.ToByte(EventsRequested / 0x100);
			m_IOWriteBuffer[3] = System.Convert.ToByte(EventsRequested % 0x100);
			m_IOWriteBuffer[4] = 00;
			m_IOWriteBuffer[5] = 00;

			AddCRC(ref EI, ref m_IOWriteBuffer, 6);
			
			if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}
		}

        private void ReadIrDA(ref ErrorInfo EI)
        {
            // Starts the first-byte retry count at 0.
            ReadIrDA(ref EI, 0);
        }

		/// <summary>
		/// Reads one frame into m_IOReadBuffer. It waits up to 3 seconds for the first byte,
		/// polling every 100 ms. On a timeout it waits 500 ms and recurses, retrying at depths 0 to
		/// 2, so up to four 3-second waits happen before IrDAReadTimeout is recorded. The first
		/// byte is the frame length, and the rest must arrive within the same 3-second window
		/// measured from this attempt's start.
		/// </summary>
		private void ReadIrDA(ref ErrorInfo EI, int RecusionDepth)
		{
			TimeSpan TS = new TimeSpan(0, 0, 3); // 3 Second timeout
			DateTime startTime = DateTime.MinValue;

			try  
			{
				if (!EI.ErrorDetected)
				{
					startTime = DateTime.Now;
					// DataAvailable is polled instead of blocking on Read, so the 3-second limit
					// holds even when the lock never answers.
					while (!m_IrStream.DataAvailable && DateTime.Now - startTime < TS)
					{
						Thread.Sleep(100);
					}
			
					if (!m_IrStream.DataAvailable)
					{
                        if (RecusionDepth <= 2)
                        {
                            EVVETIA.GEN.Tools.DebugTrace.Append("IrDA Read Timeout while getting 1st byte on try " + System.Convert.ToString(RecusionDepth));
                            System.Threading.Thread.Sleep(500);
                            ReadIrDA(ref EI, RecusionDepth + 1);
                            return;
                        }
                        else
                        {
                            EI.SetIfClear("IrDA Read Timeout while getting 1st byte on final try", ErrorInfo.ErrorTypes.IrDAReadTimeout);
                            EVVETIA.GEN.Tools.DebugTrace.Append("IrDA Read Timeout while getting 1st byte on final try");
                        }
					}
				}

				if (!EI.ErrorDetected)
				{
					Byte[] b = new Byte[1];
					m_IrStream.Read(b, 0, 1);
					// Lengths 0–2 are rejected before any buffer is allocated.
					if (b[0] < 3)
					{
						EI.SetIfClear("Invalid Message Length in IrDA Transmission", ErrorInfo.ErrorTypes.Unspecified);
					}

					if (!EI.ErrorDetected)
					{
						// The buffer is sized exactly to the announced length, so a length byte of
						// 4 expects three more bytes.
						m_IOReadBuffer = new Byte[b[0]];
						m_IOReadBuffer[0] = b[0];
				
						int value = m_IOReadBuffer[0];
						int offset = 1;
				
						while (offset < value
							&& DateTime.Now - startTime<TS)
						{
							bool needSleep = false;
							if(m_IrStream.DataAvailable)
							{
								// Read may return fewer bytes than asked, so offset advances by
								// the count actually read and the loop sleeps 100 ms before asking
								// for the rest.
								int bytesRead = m_IrStream.Read(m_IOReadBuffer, offset, value - offset);
								offset += bytesRead;
								if (offset < value)
								{
									needSleep = true;
								}
							}
							else
							{
								needSleep = true;
							}
					
							if (needSleep)
							{
								Thread.Sleep(100);
							}
						} // while

						// A frame still incomplete when the window closes is reported as an error;
						// its partial contents stay in the buffer.
						if (offset < value)
						{
							string strText = "IrDA Read Timeout - less bytes received than expected";
							EVVETIA.GEN.Tools.DebugTrace.Append(strText);
							EI.SetIfClear(strText, ErrorInfo.ErrorTypes.Unspecified);
						}
					}
				}
			}
			catch(System.TimeoutException)
			{
				string strText = "IR Read Timeout (TimeoutException)";
				EVVETIA.GEN.Tools.DebugTrace.Append(strText);
				EI.SetIfClear(strText, ErrorInfo.ErrorTypes.TimeoutException);
			}
			catch(System.IO.IOException exc)
			{
				EI.SetIfClear(exc.Message, ErrorInfo.ErrorTypes.IOException);
			}
		}

		/// <summary>
		/// Parses the LockDiagnostic frame into m_LD using the DiagnosticDataOffsets table. Model
		/// and lock type are set first, before the bootstrapper check on byte 2, so a lock in
		/// bootstrapper mode still reports its model. Everything else is parsed only when the lock
		/// is not in bootstrapper mode. Any exception, including one from a frame too short for an
		/// offset, becomes an error message instead of propagating.
		/// </summary>
		private void GetDiagnosticReply(ref ErrorInfo EI)
		{
			int loopCount = 0;
			int value = 0;
			string dataStr = string.Empty;
			byte fwVer = 0;
			char charVal = (char)0;
			string strVal = string.Empty;

			try
			{
				if (!EI.ErrorDetected)
				{
					ReadIrDA(ref EI);
				}
				
				if (!EI.ErrorDetected)
				{
					if (m_IOReadBuffer[1] == System.Convert.ToByte(MessageDefs.Lock_NACK))
					{
						EI.SetIfClear("Diagnostic Request rejected by lock (NACK)");
					}
					else
						if (m_IOReadBuffer[1] != System.Convert.ToByte(MessageDefs.LockDiagnostic))
					{
						EI.SetIfClear("Incorrect reply from lock on Diagnostic request: (" + string.Format("0X{0:X02}", m_IOReadBuffer[1]) + ")");
					}
				}
				
				if (!EI.ErrorDetected)
				{
					fwVer = m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.EPlexVersion)];
					// The version byte is converted by TalveVelConvert.ToModelPhasesStandard, and
					// LockType then maps every 5000 phase to a single type; unknown versions
					// become PCMULockTypes.Unknown.
					m_LD.EPlexVersion = TalveVelConvert.ToModelPhasesStandard(fwVer);
					switch (m_LD.EPlexVersion)
					{
						case ModelPhasesStandard.EPlex1500:
							m_LD.LockType = PCMULockTypes.EPlex1500;
							break;
						case ModelPhasesStandard.EPlex2000:
							m_LD.LockType = PCMULockTypes.EPlex2000;
							break;
                        case ModelPhasesStandard.EPlex2000PS:
							m_LD.LockType = PCMULockTypes.EPlex2000PS;
							break;
						case ModelPhasesStandard.EPlex3000:
							m_LD.LockType = PCMULockTypes.EPlex3000;
							break;
						case ModelPhasesStandard.EPlex5000PhaseI:
						case ModelPhasesStandard.EPlex5000PhaseII:
						case ModelPhasesStandard.EPlex5000PhaseIII:
							m_LD.LockType = PCMULockTypes.EPlex5000;
							break;
						default:
							m_LD.LockType = PCMULockTypes.Unknown;
							break;
					}
				}

				if (!EI.ErrorDetected)
				{
					if (m_IOReadBuffer[2] == System.Convert.ToByte(0x00))
					{
						EI.SetIfClear("Lock is in Bootstrapper Mode", ErrorInfo.ErrorTypes.CommandRejectedByBootstrapper);
					}
				}

				if (!EI.ErrorDetected)
				{
					loopCount = 0;
					dataStr = "";
					// Every date field is two ASCII digits, because the Year length (2) is reused
					// for all of them. The year digits are added to 2000.
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Year) + loopCount]);
						loopCount += 1;
					}
					int year = System.Convert.ToInt32(dataStr) + 2000;

					loopCount = 0;
					dataStr = "";
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Time) + loopCount]);
						loopCount += 1;
					}
					int month = System.Convert.ToInt32(dataStr);
					
					loopCount = 0;
					dataStr = "";
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Day) + loopCount]);
						loopCount += 1;
					}
					int day = System.Convert.ToInt32(dataStr);
					
					loopCount = 0;
					dataStr = "";
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Hour) + loopCount]);
						loopCount += 1;
					}
					int hour = System.Convert.ToInt32(dataStr);
					
					loopCount = 0;
					dataStr = "";
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Minute) + loopCount]);
						loopCount += 1;
					}
					int minute = System.Convert.ToInt32(dataStr); 
					
					loopCount = 0;
					dataStr = "";
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						dataStr += System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Second) + loopCount]);
						loopCount += 1;
					}
					int second = System.Convert.ToInt32(dataStr);
					
					try
					{
						// An impossible date becomes DateTime.MinValue instead of failing the
						// diagnostic.
						m_LD.LockTime = new DateTime(year, month, day, hour, minute, second);
					}
					catch(ArgumentOutOfRangeException)
					{
						m_LD.LockTime = DateTime.MinValue;
					}
	
					m_LD.BatteryVolts = 0;
					// Each 4-character numeric field is skipped when its first byte is 0.
					// Otherwise digits are accumulated and other characters dropped, so
					// '3','.','0','5' gives 305.
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.BatteryVoltage)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.BatteryVoltage))
						{
							charVal = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.BatteryVoltage) + loopCount]);
							if (char.IsNumber(charVal))
							{
								m_LD.BatteryVolts *= 10;
								strVal = System.Convert.ToString(charVal);
								value = System.Convert.ToInt32(strVal);
								m_LD.BatteryVolts += value;
							}
							loopCount += 1;
						}
					}

					m_LD.MicroControllerVolts = 0;
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerVoltage)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.BatteryVoltage))
						{
							charVal = (char)m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerVoltage) + loopCount];
							if (char.IsNumber(charVal))
							{
								m_LD.MicroControllerVolts *= 10;
								strVal = System.Convert.ToString(charVal);
								value = System.Convert.ToInt32(strVal);
								m_LD.MicroControllerVolts += value;
							}
							loopCount += 1;
						}
					}

					m_LD.ReconnectVolts = 0;
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.ReconnectVoltage)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.BatteryVoltage))
						{
							charVal = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.ReconnectVoltage) + loopCount]);
							if (char.IsDigit(charVal))
							{
								m_LD.ReconnectVolts *= 10;
								strVal = System.Convert.ToString(charVal);
								value = System.Convert.ToInt32(strVal);
								m_LD.ReconnectVolts += value;
							}
							loopCount += 1;
						}
					}

					m_LD.MicroControllerFrequency = 0;
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerFrequency)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.BatteryVoltage))
						{
							charVal = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerFrequency) + loopCount]);
							if (char.IsNumber(charVal))
							{
								m_LD.MicroControllerFrequency *= 10;
								strVal = System.Convert.ToString(charVal);
								value = System.Convert.ToInt32(strVal);
								m_LD.MicroControllerFrequency += value;
							}
							loopCount += 1;
						}
					}

					// The firmware version keeps all four raw characters as a string.
					m_LD.FWVersion = string.Empty;
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.FWVersion)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.BatteryVoltage))
						{
							charVal = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.FWVersion) + loopCount]);
							m_LD.FWVersion += charVal;
							loopCount += 1;
						}
					}

					m_LD.LastKeyPressed = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.LastKeyPressed)]);

					m_LD.KeyOverrideSwitch = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.KeyOverrideSwitch)]);

					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseI
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
                        || m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
					)
					{
						m_LD.Deadbolt = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Deadbolt)]);
					}
					else
					{
						m_LD.Deadbolt = '\0';
					}

					// FlashDetected is true only for the character 'D'.
					m_LD.FlashDetected = (System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.FlashDetected)]) == 'D');

					m_LD.MicroControllerModel = string.Empty;
					if (m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerModel)] > 0x00)
					{
						loopCount = 0;
						while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.MicroControllerModel))
						{
							charVal = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.MicroControllerModel) + loopCount]);
							m_LD.MicroControllerModel += charVal;
							loopCount += 1;
						}
					}

					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseI
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
                        || m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
					)
					{
						m_LD.BatteryType = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.BatteryType)]);
					}
					else
					{
						m_LD.BatteryType = '\0';
					}

					// DaysInUse is two binary bytes, high first, so 0x01, 0x02 gives 258.
					m_LD.DaysInUse = 0;
					loopCount = 0;
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						m_LD.DaysInUse *= 0x100;
						m_LD.DaysInUse += System.Convert.ToUInt16(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.DaysInUse) + loopCount]);
						loopCount += 1;
					}
				
					m_LD.RemoteUnlock = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.RemoteUnlock)]);

					m_LD.RemoteUnlockStatus = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.RemoteUnlockStatus)]);

					m_LD.BHMALockFunctionVal = 0;
					loopCount = 0;
					while (loopCount < System.Convert.ToInt32(DiagnosticDataLengths.Year))
					{
						m_LD.BHMALockFunctionVal *= 10;
						ushort tempVal = System.Convert.ToUInt16(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.LockFunction) + loopCount]);
						m_LD.BHMALockFunctionVal += tempVal;
						loopCount += 1;
					}
				
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseI
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex5000PhaseIII
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000
                        || m_LD.EPlexVersion == ModelPhasesStandard.EPlex2000PS
						|| m_LD.EPlexVersion == ModelPhasesStandard.EPlex1500
					)
					{
						m_LD.Thumbturn = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Thumbturn)]);
					}
					else
					{
						m_LD.Thumbturn = '\0';

					}
					m_LD.HardwareVersion = m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.HardwareVersion)];
					// The 3000 reuses the Deadbolt and BatteryType slots for HomeSwitch and
					// HomeSwitchStatus, matching the aliased offsets in DiagnosticDataOffsets.
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
					{
						m_LD.HomeSwitch = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.Deadbolt)]);
					}
					if (m_LD.EPlexVersion == ModelPhasesStandard.EPlex3000)
					{
						m_LD.HomeSwitchStatus = System.Convert.ToChar(m_IOReadBuffer[System.Convert.ToInt32(DiagnosticDataOffsets.BatteryType)]);
					}
				}
			}
			catch(ArgumentOutOfRangeException exc)
			{
				EI.SetIfClear("ArgumentOutOfRangeException in GetDiagnosticReply:\n" + exc.Message);
			}
			catch(FormatException exc)
			{
				EI.SetIfClear("FormatException in GetDiagnosticReply:\n" + exc.Message);
			}
			catch(System.Exception exc)
			{
				EI.SetIfClear("Exception in GetDiagnosticReply:\n" + exc.Message);
			}
		}

		/// <summary>
		/// Sends a bare 4-byte DiagnosticRequest and parses the answer. No ACK is expected, because
		/// the reply is the diagnostic frame itself.
		/// </summary>
		private void GetDiagnostic(ref ErrorInfo EI)
		{
			byte RecordID = 0;
			byte RecordLen = 0;

			if (!EI.ErrorDetected)
			{
				RecordID = System.Convert.ToByte(MessageDefs.DiagnosticRequest);
				RecordLen = 4;
				m_IOWriteBuffer = new Byte[RecordLen];
	
				m_IOWriteBuffer[0] = RecordLen;	//message length
				m_IOWriteBuffer[1] = RecordID;
				m_IOWriteBuffer[2] = 00;
				m_IOWriteBuffer[3] = 00;

				AddCRC(ref EI, ref m_IOWriteBuffer, RecordLen);
			}
			
			if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}

			if (!EI.ErrorDetected)
			{
				GetDiagnosticReply(ref EI);
			}
		}

		/// <summary>
		/// Performs the process of reading diagnostics from a lock
		/// </summary>
		/// <param name="LockDiagnosticData">On return, receives the lock's diagnostic information</param>
		/// <param name="RequestedAction">Specifies whether EPlexLib should begin, continue or terminate activity with the lock</param>
		/// <param name="EI">An object that receives information on success or failure
		/// <br />Note that you must check if this object reports an error when the method returns, as it
		/// is the only means by which failure is detected.
		/// </param>
		/// <param name="bDiagnosticSupported">Set to true on return if the diagnostic information is supported on the connected lock, otherwise set to false
		/// <br />Note that this value is not initialised by the caller and may be meaningless if an error occurs
		/// </param>
		public override void PerformDiagnosticAction(ref LockDiagnosticBase LockDiagnosticData, DiagnosticActions RequestedAction, ref ErrorInfo EI, ref bool bDiagnosticSupported)
		{
			// The caller's object is cast to LockDiagnostic_Standard and becomes m_LD, so replies
			// are written straight into it; any other LockDiagnosticBase subtype throws
			// InvalidCastException. Begin connects and reads, Continue reads again over the open
			// connection, and End disconnects. bDiagnosticSupported is always true for this class.
			bDiagnosticSupported = true;
			m_LD = (LockDiagnostic_Standard)LockDiagnosticData;

			if (!EI.ErrorDetected)
			{
				switch (RequestedAction)
				{
					case DiagnosticActions.Begin:
						if (!EI.ErrorDetected)
						{
							IrDASocketConnect(ref EI);
						}
						if (!EI.ErrorDetected)
						{
							GetDiagnostic(ref EI);
						}
						break;
					case DiagnosticActions.Continue:
						if (!EI.ErrorDetected)
						{
							GetDiagnostic(ref EI);
						}
						break;
					case DiagnosticActions.End:
						Disconnect(ConnectionModes.Firmware, ref EI);
						CloseIR();
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Sends EndCommRequest between two 500 ms pauses. When EI holds an operator cancellation,
		/// the frame is written with a throwaway ErrorInfo, so the cancellation stays the reported
		/// result while the lock is still told to end. On any other error nothing is sent.
		/// </summary>
		protected override void Disconnect(ConnectionModes CM, ref ErrorInfo EI)
		{
			// Introduced for ePlex5000
			System.Threading.Thread.Sleep(500);

			m_IOWriteBuffer = new Byte[4];
			m_IOWriteBuffer[0] = System.Convert.ToByte(4);
			m_IOWriteBuffer[1] = System.Convert.ToByte(MessageDefs.EndCommRequest);
			m_IOWriteBuffer[2] = 00;
			m_IOWriteBuffer[3] = 00;

			AddCRC(ref EI, ref m_IOWriteBuffer, 4);

			if (EI.ErrorType == ErrorInfo.ErrorTypes.CancelledByOperator)
			{
				ErrorInfo tempEI = new ErrorInfo();
				WriteIrDA(ref tempEI);
			}
			else if (!EI.ErrorDetected)
			{
				WriteIrDA(ref EI);
			}

			// Introduced for ePlex5000
			System.Threading.Thread.Sleep(500);
		}

		#region SubClasses

		/// <summary>
		/// Byte offsets of each field in the diagnostic frame, counted from the length byte.
		/// Entries sharing a value are one slot read differently per model, such as Deadbolt and
		/// HomeSwitch, or BatteryType and HomeSwitchStatus.
		/// </summary>
		private enum DiagnosticDataOffsets: int
		{
			Time = 2,
				Month = Time,				//  2
				Day = Month + 2,			//  4
				Year = Time + 4,			//  6
				Hour = Year + 2,			//  8
				Minute = Hour + 2,			// 10
				Second = Minute + 2,		// 12
				BatteryVoltage = Time + 12,	// 14 
				MicroControllerVoltage = BatteryVoltage + 4,	// 18
				ReconnectVoltage = MicroControllerVoltage + 4,	// 22
				MicroControllerFrequency = ReconnectVoltage + 4,// 26
				FWVersion = MicroControllerFrequency + 4,		// 30
				LastKeyPressed = FWVersion + 4,					// 34
				KeyOverrideSwitch = LastKeyPressed + 1,			// 35
				Deadbolt = KeyOverrideSwitch + 1,				// 36 E-Plex 5000/2000
				HomeSwitch = Deadbolt + 0,						// 36 E-Plex 3000
				FlashDetected = Deadbolt + 1,					// 37
				MicroControllerModel = FlashDetected + 1,		// 38
				BatteryType = MicroControllerModel + 3,			// 41		// E-Plex 5000/2000
				HomeSwitchStatus = MicroControllerModel + 3,	// 41		// E-Plex 3000
				DaysInUse = BatteryType + 1,					// 42
				RemoteUnlock = DaysInUse + 2,					// 44
				RemoteUnlockStatus = RemoteUnlock + 1,			// 45
				LockFunction = RemoteUnlockStatus + 1,			// 46
				Thumbturn = LockFunction + 2,					// 48
				EPlexVersion = Thumbturn + 1,					// 49
				HardwareVersion = EPlexVersion + 1,				// 50
				BF = HardwareVersion + 1						// 51
		}

		/// <summary>
		/// Field widths derived as differences between neighbouring offsets: Year = Hour - Year = 8
		/// - 6 = 2, and BatteryVoltage = 18 - 14 = 4. GetDiagnosticReply uses Year for every
		/// two-character field and BatteryVoltage for every four-character one.
		/// </summary>
		private enum DiagnosticDataLengths: int
		{
			Time						= DiagnosticDataOffsets.BatteryVoltage - DiagnosticDataOffsets.Time,
				Year					= DiagnosticDataOffsets.Hour - DiagnosticDataOffsets.Year,
				Month					= DiagnosticDataOffsets.Day - DiagnosticDataOffsets.Month,
				Day						= DiagnosticDataOffsets.Year - DiagnosticDataOffsets.Day,
				Hour					= DiagnosticDataOffsets.Minute - DiagnosticDataOffsets.Hour,
				Minute					= DiagnosticDataOffsets.Second - DiagnosticDataOffsets.Minute,
				Second					= DiagnosticDataOffsets.BatteryVoltage - DiagnosticDataOffsets.Second,
				BatteryVoltage          = DiagnosticDataOffsets.MicroControllerVoltage - DiagnosticDataOffsets.BatteryVoltage,
				MicroControllerVoltage  = DiagnosticDataOffsets.ReconnectVoltage - DiagnosticDataOffsets.MicroControllerVoltage,
				ReconnectVoltage        = DiagnosticDataOffsets.MicroControllerFrequency - DiagnosticDataOffsets.ReconnectVoltage,
				MicroControllerFrequency = DiagnosticDataOffsets.FWVersion - DiagnosticDataOffsets.MicroControllerFrequency,
				FWVersion				= DiagnosticDataOffsets.LastKeyPressed - DiagnosticDataOffsets.FWVersion,
				MicroControllerModel    = DiagnosticDataOffsets.BatteryType - DiagnosticDataOffsets.MicroControllerModel,
				DaysInUse				= DiagnosticDataOffsets.RemoteUnlock - DiagnosticDataOffsets.DaysInUse,
				LockFunction			= DiagnosticDataOffsets.Thumbturn - DiagnosticDataOffsets.LockFunction,
		}

		/// <summary>
		/// Detail codes found in byte 2 of a LockNACKWithInfo reply, turned into messages by
		/// GetACKFromLock.
		/// </summary>
		private enum LockErrorDetails: int
		{
			ACCESS_CODE_CONFLICT = 0x01,
				USER_ID_OUT_OF_RANGE = 0x02,
				INVALID_LOCK_FUNCTION= 0x03
		}
		
		/// <summary>
		/// Message IDs placed in byte 1 of every frame. Byte 0 is the total frame length, counting
		/// itself and the two CRC bytes, so a bare request is 4 bytes.
		/// </summary>
		private enum MessageDefs: int
		{
			UserUpdateRequest		= 0x04,	// 4 bytes	[<Msg LEN><Msg ID><CRC-L> <CRC-H>]		// User Table Update Request
				ConfigRequest			= 0x05,	// 4 bytes	[<Msg LEN><Msg ID><CRC-L> <CRC-H>]		// Lock Config Request
				DiagnosticRequest		= 0x08,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]		// Diagnostic Request
				UpdateFirmware			= 0x0A,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]		// Update Firmware request
				FWRecord				= 0x0B,	// FW Record - 4 bytes + Variable Length
				EndBootstrap			= 0x0C,
				EndOfRecord				= 0x0F,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]		// Terminates the User Table Records
				Lock_ACK				= 0x10,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]
				Lock_NACK				= 0x11,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]
				EndCommRequest			= 0x12,	// 4 bytes	[<Msg LEN><Msg ID> <CRC-L> <CRC-H>]		// Ends communication with the lock
				UpdateBootloader		= 0x16,	// 4 bytes	[<Msg LEN><Msg ID><CRC-L> <CRC-H>]		// Update bootloader request at E-Plex side
				AuditRecord				= 0x30,	// Multiple Data events followed by an EndOfRecord
				UserRecord				= 0x31,	// 18 bytes	[<Msg LEN><Msg ID> <NUID>2 <PIN>8 <UTID> <UP> <UE>2 <CRC> 2]
				ConfigFromLock			= 0x32,	// Lock configuration reply
				ConfigUpdate			= 0x33,	// Lock configuration update
				LockDiagnostic			= 0x34,	// [<Msg LEN> <Msg ID> <LD Content> <CRC-L> <CRC-H>]
				AuditRequest			= 0x36,	// 6 bytes	[<Msg LEN><Msg ID>   <NUMREC_H>   <NUMREC_L> <CRC-L> <CRC-H>	// Request a # of audits
				UserLimit				= 0x37, // User limit upgrade
				UserRequest				= 0x39,	// 4 bytes [<Msg LEN><Msg ID> <CRC-L> <CRC-H>]
				LockNACKWithInfo		= 0x3A,	// 5 bytes	[<Msg LEN><Msg ID> <NACK-L> <CRC-L> <CRC-H>]	IsNack
				ProtocolVersion			= 0x3B,	// 6 bytes	[<Msg LEN><Msg ID> <Protocol version>2 <CRC-L> <CRC-H>]
				ResetDIU				= 0x3C	// 4 bytes	[<Msg LEN> <Msg ID> <CRC-L> <CRC-H>] // Reset the Diu
		}

		#endregion SubClasses

		///<summary>Gets the lock ID read from the lock</summary>
		public uint ConnectedDoorID { get { return m_LockCfgFromLock.LockID; } }

		///<summary>Gets the name under which the last audit uploaded from the lock was stored</summary>
		public override string AuditTimeStamp
		{
			get
			{
				// Returns an empty string until SaveAuditEvents has stored an audit through this
				// instance.
				return m_AuditTimeStamp;
			}
		}

		/// <summary>
		/// Returns the name of a door selected from the DoorGroup currently connected to this 
		/// host instance.
		/// </summary>
		public override string ConnectedDoorName
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the name of a door group from the list of doors currently connected to this 
		/// host instance.
		/// </summary>
		public override string ConnectedDoorGroupName
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
