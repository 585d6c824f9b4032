/*
 * Stores one DataTable per data type and name under GlobalValues.DataPath, either as plain XML, as
 * DES-encrypted XML, or as a serialized table that is optionally DES-encrypted. Save and
 * ReadIndividual build the same path and choose the same format from the encryption and
 * compression flags, so a table has to be read with the same flags it was saved with. A static
 * string cache is shared by all instances and indexed by the numeric ConduitRemoting value.
 * ReadSelect filters that cached XML down to the Table rows whose DOORID matches, and
 * ReadFromCache loads those rows into DBTable. MUDataType and DBName together form every file
 * name, so both must be set before Save or Read.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.Tools;

namespace EVVETIA.TalveVel.BLayer
{
	public abstract class DBStore : CBaseWorkingClass
	{				
		// databset to contain tables being read or written
		private DataTable m_dt;
		// containing file name suffix
		private string m_file_suffix;
		// contains name of type of data being read/written
		// used to determine the name prefix of the
		// file(s) being read/written
		private ConduitRemoting m_datatype;

		/// <summary>
		/// Set to true by the constructor that takes only the data type. When this flag or
		/// bUseCompression is set, files use the .Enc extension instead of .xml.
		/// </summary>
		protected bool bUseEncryption;
		/// <summary>
		/// Starts false. When true, Save and ReadIndividual store the table as serialized bytes in
		/// the .Enc file instead of as XML, whether or not encryption is on.
		/// </summary>
		protected bool bUseCompression;

		/// <summary>
		/// Holds one XML string per ConduitRemoting member, indexed by the member's numeric value
		/// and shared by every instance. An empty string marks a slot as not cached.
		/// </summary>
		private static string[] CachedData = null;
		/// <summary>
		/// Equals the number of public static fields of ConduitRemoting, which is its member count.
		/// ClearCache and SetCachedData ignore any index at or above it.
		/// </summary>
		private static int number_of_cached = 0;

		protected  const string file_ext = ".xml";
		protected  const string file_EncryptExt = ".Enc";
		protected const string m_DataFolderName_ = "Data";

		/// <summary>
		/// GetEncryptionKey returns this for every encrypted save and read, so changing it leaves
		/// existing .Enc files unreadable by this code.
		/// </summary>
		private static readonly string PrivateEncryptionKey = "CHANGEME";

		/// <summary>
		/// GetGenericInfo uses these digits to split DBName at its first numeral.
		/// </summary>
		public static readonly char[] AnyOf = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

		/// <summary>
		/// When true, Save skips the DBTable null check and the WriteXml step, and encrypts
		/// whatever .xml file already sits at the path.
		/// </summary>
		private bool SaveAsStraightData = false;

		/// <summary>
		/// Does not allocate the static cache; only the single-argument constructor does that.
		/// </summary>
		public DBStore(ConduitRemoting datatype, bool UseEncryption)
		{
			m_datatype = datatype;
			bUseEncryption = UseEncryption;
		}

		public DBStore(ConduitRemoting datatype)
		{
			// Allocated only on the first such construction. Later instances reuse the existing
			// slots and their contents.
			if ( CachedData == null)
			{
				number_of_cached = typeof(ConduitRemoting).GetFields(System.Reflection.BindingFlags.Static | 
					System.Reflection.BindingFlags.Public).Length;		

				CachedData = new string[number_of_cached];
				for( int i = 0 ; i < number_of_cached ; ++ i )
				{
					CachedData[i] = string.Empty;
				}
			}

			bUseEncryption = true;
			m_datatype = datatype;
		}
						
		/// <summary>
		/// For type MUTrailDataResponse and name "Door12", this gives
		/// DataPath\MUTrailDataResponseDoor12.Enc.
		/// </summary>
		private string BuildENCFileName(string name)
		{
			return GlobalValues.DataPath + "\\" + GetDataTypeStr() + name + file_EncryptExt;
		}

		/// <summary>
		/// Splits DBName at its first digit: "Door12" gives OutName "Door0" and DoorID "12". If
		/// DBName has no digit, IndexOfAny returns -1, Substring throws, and the method returns
		/// false without assigning either output.
		/// </summary>
		private bool GetGenericInfo( ref String OutName, ref String DoorID )
		{
			try
			{
				int index = DBName.IndexOfAny( AnyOf ) ;
				OutName = DBName.Substring( 0 , index ) + "0";
				DoorID = DBName.Substring( index );
			}
			catch( System.ArgumentOutOfRangeException )
			{
				return false;
			}
			catch( System.ArgumentNullException )
			{
				return false;
			}
			catch( System.ArgumentException )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Works on the cached XML at slot Index and keeps only the Table elements whose inner XML
		/// contains "&lt;DOORID&gt;" + DoorID + "&lt;/DOORID&gt;". It wraps the matches in a root
		/// element named after DBTable's DataSet, so DBTable must already belong to a DataSet.
		/// </summary>
		private StringReader ReadSelect(string DoorID , int Index , bool bJustCheck , ref bool bFoundRec )
		{
			string QualityCheck ;
			string newString ;
			Stream TempStream;
			XmlTextReader xTextReader ;
			string rowData ;
			StringReader eNewData ;

			try
			{
				QualityCheck = "<DOORID>" + DoorID + "</DOORID>";

				newString = "<" + DBTable.DataSet.DataSetName + ">" ;

				bFoundRec = false;

				// In check mode it only sets bFoundRec with a plain substring test on the whole
				// cached text, and it always returns null.
				if ( bJustCheck )
				{
					if ( CachedData[ Index ].IndexOf( QualityCheck ) != -1 )
					{
						bFoundRec = true;
					}
					return null;
				}
				
				
				TempStream = new MemoryStream(Encoding.Default.GetBytes(CachedData[ Index ]));
				xTextReader = new XmlTextReader(TempStream);

				// Each match is wrapped in a fresh Table element, because ReadInnerXml drops the
				// element's own tags.
				while ( xTextReader.ReadToFollowing("Table") )
				{
					rowData = xTextReader.ReadInnerXml() ;
					if (rowData.IndexOf( QualityCheck ) >= 0) 
					{
						bFoundRec = true;
						newString = newString + "<Table>" + rowData +"</Table>";
					}
				}
				
				xTextReader.Close();

				// Returning null when nothing matched makes the ReadXml call in ReadFromCache
				// fail, and that failure is caught there as false.
				if ( ! bFoundRec ) return null;

				newString = newString + "</" + DBTable.DataSet.DataSetName + ">";
				eNewData = new StringReader(newString);

				return eNewData ;
			}
			catch( System.Exception excep )
			{
				string emsg = "Exception in DBStore.ReadSelect: " + excep.Message;
				DebugTrace.Append( emsg );
				
				LogMessages log = new LogMessages( "E-Plex PCMU" , "E-Plex PCMU" );
				log.LogError( emsg );
			}
			return null ;
		}

		private StringReader ReadSelect( string DoorID , int Index )
		{
			bool bFoundRec = false ;
			return ReadSelect( DoorID , Index , false , ref bFoundRec );
		}

		/// <summary>
		/// Clears DBTable and reloads it from the cached rows for DoorID. The name check is
		/// case-sensitive. It returns true only if at least one row loaded, and any exception also
		/// reads as false.
		/// </summary>
		private bool ReadFromCache( string sdataTypeName , string DoorID )
		{
			try
			{
				if ( ! System.Enum.IsDefined( typeof(ConduitRemoting) , sdataTypeName ))
					return false;

				ConduitRemoting eDataType = (ConduitRemoting) Enum.Parse(typeof(ConduitRemoting), sdataTypeName , true);
				DBTable.Clear();
				DBTable.BeginLoadData();
				DBTable.ReadXml( ReadSelect( DoorID , Convert.ToInt32(eDataType) ) );
				DBTable.EndLoadData();

				return (DBTable.Rows.Count != 0) ;
			}
			catch( System.Exception )
			{
			}

			return false;
		}

		private string BuildXMLFileName( string name )
		{
			return GlobalValues.DataPath + "\\" + GetDataTypeStr() + name + file_ext;
		}

		/// <summary>
		/// Returns true only when sdataTypeName is an exact ConduitRemoting member name and its
		/// slot is not empty. Any exception reads as not cached.
		/// </summary>
		private bool IsCached( string sdataTypeName )
		{
			try
			{
				if ( ! System.Enum.IsDefined( typeof(ConduitRemoting) , sdataTypeName ))
					return false;

				ConduitRemoting eDataType = (ConduitRemoting) Enum.Parse(typeof(ConduitRemoting), sdataTypeName , true);

				if ( CachedData[Convert.ToInt32(eDataType)] == string.Empty )
					return false;

				return true;
				
			}
			catch( System.Exception )
			{
			}

			return false;
		}

		private void ClearCachedData( string sdataTypeName )
		{
			SetCachedData( string.Empty , sdataTypeName ) ;
		}

		/// <summary>
		/// Clearing MUSaveDoorConfigRequest also empties the trail, system and password-list
		/// response slots.
		/// </summary>
		public static void ClearCache( ConduitRemoting eDataType)
		{
			int i = Convert.ToInt32(eDataType);
			if( i < number_of_cached )
			{
				CachedData[i] = string.Empty;
			}

			if( ConduitRemoting.MUSaveDoorConfigRequest == eDataType )
			{
				CachedData[Convert.ToInt32(ConduitRemoting.MUTrailDataResponse)] = string.Empty;
				CachedData[Convert.ToInt32(ConduitRemoting.MUSystemDataResponse)] = string.Empty;
				CachedData[Convert.ToInt32(ConduitRemoting.MUPasswordListResponse)] = string.Empty;
			}

		}

		/// <summary>
		/// Resets the type to Unused, so MUDataType must be set again after Init before any file
		/// name is built.
		/// </summary>
		private bool InitInherited()
		{
			m_datatype = ConduitRemoting.Unused;
			return true;
		}

		private string GetEncryptionKey()
		{
			return PrivateEncryptionKey;
		}
		private string GetDataTypeStr()
		{
			return m_datatype.ToString();
		}

		/// <summary>
		/// Stores buf in the slot for this instance's type and returns that slot's index, or the
		/// value of Unused if the index is out of range or parsing fails.
		/// </summary>
		private int SetCachedData( string buf , string sdataTypeName )
		{
			try
			{
				ConduitRemoting eDataType = m_datatype;

				if( ConduitRemoting.MUSaveDoorConfigRequest == eDataType )
				{
					// For door-config requests, the slot comes from the type name plus the suffix,
					// for example "MUSaveDoorConfigRequest" + "" parses back to the same member.
					eDataType = (ConduitRemoting) Enum.Parse(typeof(ConduitRemoting), GetDataTypeStr() + sdataTypeName , true);
				}

				int DType = Convert.ToInt32(eDataType);

				if ( DType < number_of_cached )
				{
					CachedData[DType] = buf;
					return DType ;
				}
				
				return Convert.ToInt32(ConduitRemoting.Unused) ;
			}
			catch( System.Exception )
			{
			}
			return Convert.ToInt32(ConduitRemoting.Unused) ;
		}

		/// <summary>
		/// Uses the ASCII key bytes as both the DES key and the IV, so it only reads files written
		/// by EncryptFile or CompressFile with the same key.
		/// </summary>
		public static string DecryptFile(string sInputFilename, string sKey)
		{
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			//A 64 bit key and IV is required for this provider.
			//Set secret key For DES algorithm.
			des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			//Set initialization vector.
			des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			//Create a DES decryptor from the DES instance.
			ICryptoTransform decryptor = des.CreateDecryptor(des.Key, des.IV);
			//Create a file stream to read the encrypted file back.
			FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			//Create crypto stream set to read and do a
			//DES decryption transform on incoming bytes.
			CryptoStream cryptostreamResult = new CryptoStream(fsread, decryptor, CryptoStreamMode.Read);
			//Read the contents of the decrypted file.
			StreamReader sr = new StreamReader(cryptostreamResult);
			string returnData = sr.ReadToEnd();
			cryptostreamResult.Close();
			fsread.Close();
			return returnData;
		}

		/// <summary>
		/// Overwrites sOutputFilename with the decrypted text.
		/// </summary>
		public static void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			string returnData = DecryptFile(sInputFilename, sKey);
			StreamWriter sw = new StreamWriter(sOutputFilename, false);
			sw.Write(returnData);
			sw.Flush();
			sw.Close();
		}
		
		private static byte[] DecryptFileToByte(string sInputFilename, string sKey)
		{
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			//A 64 bit key and IV is required for this provider.
			//Set secret key For DES algorithm.
			des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			//Set initialization vector.
			des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			//Create a DES decryptor from the DES instance.
			ICryptoTransform decryptor = des.CreateDecryptor(des.Key, des.IV);
			//Create a file stream to read the encrypted file back.
			FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			//Create crypto stream set to read and do a
			//DES decryption transform on incoming bytes.
			CryptoStream cryptostreamResult = new CryptoStream(fsread, decryptor, CryptoStreamMode.Read);
			//Read the contents of the decrypted file.
			BinaryReader sr = new BinaryReader(cryptostreamResult);
			// Decrypted output is never longer than the encrypted file, so its length is a
			// sufficient upper bound for ReadBytes.
			byte[] returnData = sr.ReadBytes((int) fsread.Length);
			cryptostreamResult.Close();
			fsread.Close();
			return returnData;
		}

		/// <summary>
		/// With either flag set, it checks for the .Enc file; otherwise it checks for the .xml
		/// file.
		/// </summary>
		public bool FileExist()
		{
			String filePath;

			if (  bUseEncryption || bUseCompression )
			{
				filePath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_EncryptExt ;
			}
			else
			{
				filePath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_ext ;
			}

			if ( ! File.Exists( filePath ) )
			{
				return false ;
			}

			return true ;
		}

		/// <summary>
		/// In compressed mode DBTable is replaced with a deserialized table. In encrypted-only mode
		/// a temporary plain .xml file is written, loaded, then deleted. Otherwise the .xml file is
		/// loaded directly. A missing file returns false.
		/// </summary>
		private bool ReadIndividual()
		{
			string encryptFilepath = string.Empty ;

			try
			{
				DBTable.Clear();

				if ( ! FileExist() )
				{
					return false;
				}

				encryptFilepath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_EncryptExt;

				string plainFilePath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_ext ;

				if ( bUseCompression )
				{
					if( bUseEncryption )
						DBTable	= UnCompressFile( encryptFilepath , GetEncryptionKey() );
					else
						DBTable = UnCompressFile( encryptFilepath , "" );
				}
				else if ( bUseEncryption )
				{
					DecryptFile( encryptFilepath , plainFilePath , GetEncryptionKey() );
					DBTable.ReadXml( plainFilePath );
					File.Delete( plainFilePath );
				}
				else
				{
					DBTable.ReadXml( plainFilePath );
				}
			}
			catch( System.TimeoutException te )
			{
				// Real timeout.
				string emsg = "TimeoutException caught in MobileDBStore.Read: " + te.Message ;
				DebugTrace.Append( emsg );

				throw new System.Exception( emsg );
			}
			catch( System.NullReferenceException )
			{
				DebugTrace.Append( "NullReferenceException caught in MobileDBStore.Read" );
				throw new EPlexException("NullReferenceException caught in MobileDBStore.Read");
			}
			catch( System.IO.FileNotFoundException  )
			{
				DebugTrace.Append( "FileNotFoundException caught in MobileDBStore.Read" );
				throw new EPlexException("FileNotFoundException caught in MobileDBStore.Read");
			}
			catch( System.OutOfMemoryException  )
			{
				// Out-of-memory shows a dialog instead of logging. Timeout, null-reference and
				// file-not-found errors are rethrown rather than returned as false.
				System.Windows.Forms.MessageBox.Show(  "OutOfMemoryException reading " + encryptFilepath , "E-Plex 5800" ,
					System.Windows.Forms.MessageBoxButtons.OK , System.Windows.Forms.MessageBoxIcon.Error , 
					System.Windows.Forms.MessageBoxDefaultButton.Button1 ) ;
				return false ;
			}
			catch( System.Exception excep )
			{
				string emsg = "Unspecified exception in MobileDBStore.Read: " + excep.Message ;
				DebugTrace.Append( emsg  );

				LogMessages log = new LogMessages( "E-Plex PCMU" , "E-Plex PCMU" );
				log.LogError( emsg );
				return false ;
			}

			return true;

		}
		
		/// <summary>
		/// Serializes the whole table through MURemoteSerialization and writes the bytes,
		/// DES-encrypted unless the key is blank.
		/// </summary>
		private static void CompressFile( System.Data.DataTable DBTable  , string sOutputFilename , string sKey )
		{
			Byte []outData = MURemoteSerialization.SerializeBytes( 
				typeof(System.Data.DataTable) , DBTable );

			FileStream fs;
			if ( sKey.Trim() == "" )
			{
				fs = new FileStream(sOutputFilename , FileMode.Create , FileAccess.Write);
				fs.Write( outData , 0 , outData.Length );
				fs.Close();
				return ;
			}

			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			//A 64 bit key and IV is required for this provider.
			//Set secret key For DES algorithm.
			des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			//Set initialization vector.
			des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			//Create a DES encryptor from the DES instance.
			ICryptoTransform encryptor = des.CreateEncryptor( des.Key , des.IV );

			fs = new FileStream(sOutputFilename , FileMode.Create , FileAccess.Write);

			//Create crypto stream set to write and do a
			//DES encryption transform on outgoing bytes.
			CryptoStream cryptostreamResult = new CryptoStream(fs, encryptor, CryptoStreamMode.Write);

			cryptostreamResult.Write( outData , 0 , outData.Length );
			// Writes the final padded block; without it the last bytes would be missing from the
			// file.
			cryptostreamResult.FlushFinalBlock();

			cryptostreamResult.Close();
			fs.Close();
		}

		/// <summary>
		/// Reverses CompressFile: it reads the raw bytes when the key is blank, otherwise it
		/// decrypts them first, passing a 15-second TimeSpan to Deserialize.
		/// </summary>
		private static System.Data.DataTable UnCompressFile( string sInputFilename , string sKey )
		{
			System.Data.DataTable DBTable = null;

			if ( sKey.Trim() == "" )
			{
				byte []inData;
				FileStream fs = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
                BinaryReader sr = new BinaryReader(fs);
                inData = sr.ReadBytes((int)fs.Length);
				fs.Close();

				DBTable = (DataTable)MURemoteSerialization.Deserialize( 
					typeof(System.Data.DataTable) , inData );
				return DBTable;
			}
                Byte[] decryptedData = DecryptFileToByte(sInputFilename, sKey);
                DBTable = (DataTable)MURemoteSerialization.Deserialize(
                    typeof(System.Data.DataTable), decryptedData, new TimeSpan(0, 0, 15));
                return DBTable;
		}

		/// <summary>
		/// Reads the whole input file into memory, then writes it DES-encrypted, replacing any
		/// existing output file.
		/// </summary>
		public static void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
		{
			FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
			Byte[] temp = new Byte[fsInput.Length];
			fsInput.Read(temp, 0, temp.Length);
			fsInput.Close();

			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			//A 64 bit key and IV is required for this provider.
			//Set secret key For DES algorithm.
			des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
			//Set initialization vector.
			des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

			//Create a DES encryptor from the DES instance.
			ICryptoTransform encryptor = des.CreateEncryptor(des.Key, des.IV);

			FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);

			//Create crypto stream set to write and do a
			//DES encryption transform on outgoing bytes.
			CryptoStream cryptostreamResult = new CryptoStream(fsEncrypted, encryptor, CryptoStreamMode.Write);

			cryptostreamResult.Write(temp, 0, temp.Length);
			cryptostreamResult.FlushFinalBlock();
			cryptostreamResult.Close();
			fsEncrypted.Close();
		}

		#region abstract Methods

		/// <summary>
		/// Empties this type's cache slot before reading from disk.
		/// </summary>
		public virtual bool Read()
		{
			string OutName = string.Empty ;

			ClearCachedData( OutName );
			return ReadIndividual();
		}

		/// <summary>
		/// Clears the table and name, and creates the data folder if it is missing.
		/// </summary>
		public override bool Init()
		{
			DBTable = null ;
			m_file_suffix = string.Empty ;

			Directory.CreateDirectory( GlobalValues.DataPath );
			return InitInherited() ;
		}							

		/// <summary>
		/// Returns false without a table, or when any step throws. On success only one form remains
		/// on disk: the .Enc file when encrypting or compressing, otherwise the .xml file.
		/// </summary>
		public virtual bool Save()
		{
			if( null == DBTable  && ! SaveAsStraightData )
				return false ;

			try
			{
				String filepath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_ext;

				String encryptFilepath = GlobalValues.DataPath + "\\" + GetDataTypeStr() + 
					DBName + file_EncryptExt;

				if ( bUseCompression )
				{
					if( bUseEncryption )
						CompressFile( DBTable , encryptFilepath , GetEncryptionKey() );
					else
						CompressFile( DBTable , encryptFilepath , "" );
				}
				else
				{
					if ( ! SaveAsStraightData )
					{
						DBTable.WriteXml( filepath );
					}

					// The plain .xml file is deleted after encryption, so only the .Enc copy is
					// kept.
					if (  bUseEncryption )
					{
						EncryptFile( filepath , encryptFilepath , GetEncryptionKey() );
						File.Delete( filepath );
					}
				}

			}
			catch( System.Exception )
			{
				DebugTrace.Append(  "Unspecified exception caught in MobileDBStore.SaveSerialize"  ) ;
				return false ;
			}
			return true ;
		}
		
		#endregion
		#region Properties
		/// <summary>
		/// Save reads this table, and ReadIndividual clears or replaces it.
		/// </summary>
		public DataTable DBTable
		{
			get { return m_dt ;  }
			set { m_dt = value ; }
		}

		/// <summary>
		/// Name suffix appended after the type name in every file path.
		/// </summary>
		public string DBName
		{
			get { return m_file_suffix ; }
			set { m_file_suffix = value ; }
		}
	
		public bool UseCompression
		{
			get { return bUseCompression ; }
			set { bUseCompression = value ; }
		}
		#endregion
		#region Methods
		/// <summary>
		/// Gives the file name prefix and, through SetCachedData, the cache slot.
		/// </summary>
		public ConduitRemoting MUDataType
		{
			get { return m_datatype; }
			set { m_datatype = value; }
		}
		#endregion
	}
}
