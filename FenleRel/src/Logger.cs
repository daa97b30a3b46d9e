/*
 * Exposes the native logger's level and raises its log messages again on a static event.
 */
using FenleRel.Internal.ACSWrappers;


namespace FenleRel
{
    public static class Logger
    {
        static Logger()
        {
            // The static constructor runs before the first use of any Logger member, so the native
            // subscription is made once.
            LoggerACS.LogMessage += OnLogMessage;
        }

        public static LogLevel GetLevel()
        {
            return LoggerACS.GetLevel();
        }

        public static void SetLevel(LogLevel newLevel)
        {
            LoggerACS.SetLevel(newLevel);
        }

        public static event EventHandler<LogEventArgs>? LogMessage;

        private static void OnLogMessage(object? sender, LogEventArgs e)
        {
            LogMessage?.Invoke(null, e);
        }
    }
}
