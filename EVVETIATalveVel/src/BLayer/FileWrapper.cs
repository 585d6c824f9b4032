using System;
using System.IO;
using System.Windows.Forms;

namespace EVVETIA.TalveVel.BLayer {
    
    /// <summary>
    /// Wrapper class around FileStream and BinaryReader, used to open a file and read it into a byte buffer.
    /// Errors are reported through ErrorInfo.
    /// </summary>
    internal class FileWrapper {

        private FileStream m_FS;
        private BinaryReader m_BR;
        private FileInfo m_FI;
        private string m_FilePath;

        public FileWrapper(string path) {
            m_FilePath = path;
            m_FI = null;
            m_BR = null;
            m_FS = null;
        }

        /// <summary>
        /// The finalizer only closes handles that are still open; Close() nulls both fields so
        /// nothing is closed twice here.
        /// </summary>
        ~FileWrapper() {
            if (m_FS != null)
                m_FS.Close();

            if (m_BR != null)
                m_BR.Close();
        }

        /// <summary>
        /// This function attempts to delete the AppSettings file in a safe manner. It is used in case we encounter something corrupt.
        /// </summary>
        public static void DeleteSettingsFile() {
            // Any failure to delete is reported to the user instead of being thrown.
            try {
                File.Delete(GlobalValues.DataSettingsFile);
            } catch (Exception) {
                MessageBox.Show("File " + GlobalValues.DataSettingsFile + " is corrupted but the application " + "was unable to delete it. Please remove this file so that " + "application settings can be properly saved.", GlobalValues.AppHeader, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Open the target file, so long as the file exists
        /// </summary>
        public void OpenForRead(ref ErrorInfo EI) {
            try {
                // A second open without Close() is refused, so an existing stream is never
                // replaced and leaked.
                if (m_FS != null)
                    EI.SetIfClear("File already open", ErrorInfo.ErrorTypes.Unspecified);

                if (EI.ErrorDetected != true) {
                    // FileMode.Open throws FileNotFoundException, an IOException, when the file is
                    // missing, so that case lands in the catch below.
                    m_FS = File.Open(m_FilePath, FileMode.Open);
                    if (m_FS == null)
                        EI.SetIfClear("File.Open failed", ErrorInfo.ErrorTypes.Unspecified);
                }
            } catch (System.IO.IOException) {
                // Only IO errors are turned into ErrorInfo; other exceptions such as
                // UnauthorizedAccessException still propagate to the caller.
                EI.SetIfClear("IOException in OpenForRead", ErrorInfo.ErrorTypes.IOException);
                if (m_FS != null)
                    m_FS.Close();

                if (m_BR != null)
                    m_BR.Close();
            }
        }

        /// <summary>
        /// Close the reader and the file stream
        /// </summary>
        public void Close() {
            // The reader is closed before the stream it wraps, and both fields are nulled so
            // OpenForRead can be called again.
            if (m_BR != null) {
                m_BR.Close();
                m_BR = null;
            }

            if (m_FS != null) {
                m_FS.Close();
                m_FS = null;
            } 

            m_FI = null;
        }

        /// <summary>
        /// Read this many bytes into a byte buffer, or return null if cannot read
        /// </summary>
        public byte[] ReadIntoBuffer(int Bytes, ref ErrorInfo EI) {
            byte[] ret = null;

            if (CanRead == true) {
                // A new BinaryReader is made on every call and the previous one is replaced
                // without being closed.
                m_BR = new BinaryReader(m_FS);
                if (m_BR != null)
                    ret = m_BR.ReadBytes(Bytes);
            } else
                EI.SetIfClear("File is not open for reading", ErrorInfo.ErrorTypes.Unspecified);

            return ret;
        }

        /// <summary>
        /// Get file size, or 0 if file does not exist
        /// </summary>
        public int FileSize {
            get {
                int ret = 0;

                if (FileExists == true) {
                    m_FI = new FileInfo(m_FilePath);
                    // Convert.ToInt32 throws OverflowException for files of 2 GB or more.
                    ret = Convert.ToInt32(m_FI.Length);
                }

                return ret;
            }
        }

        public bool FileExists {
            get { return File.Exists(m_FilePath); }
        }

        public bool CanRead {
            get {
                bool ret = false;

                if (m_FS != null)
                    ret = m_FS.CanRead;

                return ret;
            }
        }
    }
}
