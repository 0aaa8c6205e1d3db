using System;
using log4net.Config;

namespace Zendedex.Logging
{
    public interface ILog
    {
        void Debug(object message, Exception exception);
    }

    /// <summary>
    /// The program's logging, handed on to log4net.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Sends every log entry to the console.
        /// </summary>
        public static void Configure()
        {
            BasicConfigurator.Configure();
        }

        /// <summary>
        /// The log named after the type.
        /// </summary>
        public static ILog Get(Type type)
        {
            return new Log4NetLog(log4net.LogManager.GetLogger(type));
        }

        private sealed class Log4NetLog : ILog
        {
            private readonly log4net.ILog log;

            public Log4NetLog(log4net.ILog log)
            {
                this.log = log;
            }

            public void Debug(object message, Exception exception)
            {
                log.Debug(message, exception);
            }
        }
    }
}
