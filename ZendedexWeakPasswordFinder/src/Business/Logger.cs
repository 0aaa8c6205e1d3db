/*
 * A single Logger configures logging the first time it is used, and writes debug entries to a log
 * named after the type argument T.
 */
using System;
using Zendedex.Logging;

namespace Zendedex.WeakPasswordFinder.Business
{
    public sealed class Logger
    {
        private static readonly Logger _instance = new Logger();

        public static Logger Instance => _instance;

        private Logger()
        {
            Log.Configure();
        }

        public void WriteLog<T>(string message, Exception ex = null)
        {
            ILog log = Log.Get(typeof(T));
            log.Debug(message, ex);
        }
    }
}
