/*
 * Records error and warning messages: each one goes to DebugTrace.Append and is added as a
 * timestamped line to a .log file in a SYMELOR folder under the common application data folder.
 * LogToFile writes raw text to a second file, but only after EnableFileLogging has turned it on.
 * All file writes go through Append, which shares one lock across every instance and ignores I/O
 * and access failures.
 */
using System;
using System.IO;

namespace EVVETIA.GEN.Tools
{
    /// <summary>
    /// Writes the program's error and warning messages to a log file named after the log, in the
    /// program's data folder (there is no Windows Event Log here). EnableFileLogging adds a second
    /// file that LogToFile writes to.
    /// </summary>
    public class LogMessages
    {
        /// <summary>
        /// Static, so writes from all instances and threads are serialized, even when they target
        /// different files.
        /// </summary>
        private static readonly object m_Lock = new object();
        private readonly string m_Source;
        private readonly string m_LogFile;
        /// <summary>
        /// Null while file logging is off; LogToFile then does nothing.
        /// </summary>
        private string m_UserFile;

        /// <summary>
        /// The source also names the file, so source "X" writes to X.log.
        /// </summary>
        public LogMessages(string source) : this(source, source)
        {
        }

        public LogMessages(string source, string log)
        {
            m_Source = source;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SYMELOR");
            m_LogFile = Path.Combine(folder, log + ".log");
        }

        public void LogError(string message)
        {
            Write("ERROR", message);
        }

        public void LogError(Exception e)
        {
            Write("ERROR", e.ToString());
        }

        public void LogError(string message, Exception e)
        {
            Write("ERROR", message + ": " + e);
        }

        public void LogWarning(string message)
        {
            Write("WARNING", message);
        }

        public void EnableFileLogging(string file, bool enable)
        {
            // Passing false clears the file whatever name is given.
            m_UserFile = enable ? file : null;
        }

        public void LogToFile(string text)
        {
            if (m_UserFile != null)
                Append(m_UserFile, text);
        }

        private void Write(string level, string message)
        {
            DebugTrace.Append(level + " " + m_Source + ": " + message);
            // Gives a line such as "2024-01-31 14:05:09 ERROR X: text" followed by a newline.
            Append(m_LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}{4}", DateTime.Now, level, m_Source, message, Environment.NewLine));
        }

        private static void Append(string file, string text)
        {
            try
            {
                lock (m_Lock)
                {
                    // GetFullPath lets a bare file name resolve to the current directory instead
                    // of an empty directory name.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                    File.AppendAllText(file, text);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
