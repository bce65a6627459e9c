using System;
using Microsoft.VisualBasic.Logging;
using norlatia.Misc;

namespace norlatia.Exceptions
{
    /// <summary>
    /// Writes a log file for all exceptions.
    /// </summary>
    internal static class ExceptionLogger
    {
        /// <summary>
        /// Shared by all callers, so the writer settings applied in Initialize affect every later
        /// Log call.
        /// </summary>
        private static Log m_Log = new Log();

        /// <summary>
        /// Initializes the logger. Must be called before any logging is performed.
        /// </summary>
        public static void Initialize()
        {
            FileLogTraceListener flw = m_Log.DefaultFileLogWriter;
            // Each entry is written out at once, so it is kept even if the process ends right
            // after logging.
            flw.AutoFlush = true;
            flw.BaseFileName = "NORLATIA";
            flw.LogFileCreationSchedule = Microsoft.VisualBasic.Logging.LogFileCreationScheduleOption.Daily;
            // The writer does not create a missing custom folder everywhere (Mono), so it is made here.
            System.IO.Directory.CreateDirectory(NORLATIAConfig.p_LogFolder);
            flw.CustomLocation = NORLATIAConfig.p_LogFolder;
            flw.Location = Microsoft.VisualBasic.Logging.LogFileLocation.Custom;
            // Callstack adds a stack trace to every entry.
            flw.TraceOutputOptions = System.Diagnostics.TraceOptions.DateTime | System.Diagnostics.TraceOptions.Timestamp | System.Diagnostics.TraceOptions.Callstack;

        }

        /// <summary>
        /// Writes the error message to the log.
        /// </summary>
        /// <param name="exception">The exception to be written to the log.</param>
        public static void Log(Exception exception)
        {
            // Calls made before Initialize use the writer's default settings.
            m_Log.WriteException(exception);
        }
    }
}
