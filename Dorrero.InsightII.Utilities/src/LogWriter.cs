using System;
using System.IO;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Appends one line per message (time, level, text) to the application's plain text log file.
    /// </summary>
    public static class LogWriter
    {
        /// <summary>
        /// Severity written with each message.
        /// </summary>
        public enum Level
        {
            Information,
            Info,
            Warning,
            Error
        }

        private static readonly object _fileLock = new object();

        /// <summary>
        /// The log file, in My Documents/Accent/Logs.
        /// </summary>
        public static string LogFilePath
        {
            get { return Path.Combine(GlobalConstants.GetFileCreationDirectory("Logs"), "InsightII.log"); }
        }

        /// <summary>
        /// Writes a message with its level.
        /// </summary>
        public static void Write(Level level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}{3}", DateTime.Now, level, message, Environment.NewLine);
            lock (_fileLock)
            {
                File.AppendAllText(LogFilePath, line);
            }
        }

        /// <summary>
        /// Writes an exception, with its stack trace, as an error.
        /// </summary>
        public static void Write(Exception exception)
        {
            Write(Level.Error, exception.ToString());
        }
    }
}
