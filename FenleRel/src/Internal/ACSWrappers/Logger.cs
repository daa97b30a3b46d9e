/*
 * Connects the native logger to .NET code: it gets and sets the native log level and forwards
 * every native log message to the LogMessage event as a UTF-8 decoded string.
 */
using System;
using System.Text;
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;

namespace FenleRel.Internal.ACSWrappers
{
    public class LogEventArgs
    {
        public LogEventArgs(String msg)
        {
            Message = msg;
        }

        public String Message { get; }
    }

    internal static class LoggerACS
    {

        /// <summary>
        /// Runs on first use of LoggerACS; static field initializers run before this body, so
        /// LogCallback is already set when it is registered.
        /// </summary>
        static LoggerACS()
        {
            CommonImport.ACS_Logger_setSink(LogCallback, PropertyACS.NoContext);
            ErrorException.CheckExceptionStatus();
        }

        internal static LogLevel GetLevel()
        {
            int level = CommonImport.ACS_Logger_getLevel();

            ErrorException.CheckExceptionStatus();
            // The native integer is cast directly to LogLevel without a range check.
            return (LogLevel)level;
        }

        internal static void SetLevel(LogLevel newLevel)
        {
            CommonImport.ACS_Logger_setLevel((int)newLevel);
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// Raised with a null sender, because the class is static.
        /// </summary>
        internal static event EventHandler<LogEventArgs> LogMessage;

        // Native code keeps the sink and calls it for every later message, so it stays referenced here.
        private static readonly CommonImport.ACS_LogCallback LogCallback = GetLogCallback();

        private static CommonImport.ACS_LogCallback GetLogCallback()
        {
            return (message, size, context) =>
            {
                // Only the message byte array is decoded; the size and context arguments are not
                // used.
                string text = System.Text.Encoding.UTF8.GetString(message);
                LogMessage?.Invoke(null, new LogEventArgs(text));
            };
        }
    }
}
