/*
 * Static logging entry points that all lead into Write, which stamps each line with the local time
 * and the level and passes it to Trace.WriteLine. What actually appears therefore depends on the
 * configured trace listeners. ConfigurationLog reuses Write with a prefix, and timing output
 * depends on an environment variable that is read afresh on every check.
 */
using System;
using System.Diagnostics;

namespace BrariVan.Utility.Common.Logging
{
    /// <summary>
    /// The application log: messages go to the trace listeners (System.Diagnostics.Trace).
    /// </summary>
    public static class Log
    {
        /// <summary>Whether timings (e.g. of previews) are logged: the environment variable BRARIVAN_LOG_TIMING is set.</summary>
        public static bool IsTimingLoggingEnabled
        {
            get { return !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("BRARIVAN_LOG_TIMING")); }
        }

        public static void Debug(string message)
        {
            Write("DEBUG", null, message);
        }

        public static void Warn(string format, params object[] args)
        {
            Write("WARN", null, Format(format, args));
        }

        public static void Warn(Exception exception)
        {
            Write("WARN", exception, null);
        }

        public static void Warn(Exception exception, string format, params object[] args)
        {
            Write("WARN", exception, Format(format, args));
        }

        public static void Error(Exception exception)
        {
            Write("ERROR", exception, null);
        }

        public static void Error(Exception exception, string format, params object[] args)
        {
            Write("ERROR", exception, Format(format, args));
        }

        internal static void Write(string level, Exception exception, string message)
        {
            // A null message leaves the line ending after the level; an exception is added on a
            // new line through its ToString, stack trace included.
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message;
            if (exception != null)
            {
                text += Environment.NewLine + exception;
            }
            Trace.WriteLine(text);
        }

        private static string Format(string format, object[] args)
        {
            // Without arguments the text is not passed to String.Format, so braces in a plain
            // message are kept; with arguments, a malformed format throws FormatException.
            return args == null || args.Length == 0 ? format : String.Format(format, args);
        }
    }

    /// <summary>The log of configuration matters (reading and saving configuration).</summary>
    public static class ConfigurationLog
    {
        public static void Error(Exception exception, string message)
        {
            Log.Write("ERROR", exception, "Configuration: " + message);
        }
    }
}
