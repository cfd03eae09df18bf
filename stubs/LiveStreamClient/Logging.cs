// Stand-in for the live-stream client library's logging: hands the client's log lines to the
// loggers that its owner adds.
using System.Collections.Generic;
using System.IO;
using log4net;
using log4net.Config;

namespace GeniusSports.Logging
{
    public interface ILogger
    {
        void Info(string message);
        void Warn(string message);
    }

    public static class LoggerManager
    {
        private static readonly List<ILogger> loggers = new List<ILogger>();
        private static volatile bool started;

        public static void AddLogger(ILogger logger)
        {
            lock (loggers)
            {
                loggers.Add(logger);
            }
        }

        /// <summary>
        /// Lines logged before the start are dropped.
        /// </summary>
        public static void Start()
        {
            started = true;
        }

        internal static void Info(string message)
        {
            foreach (ILogger logger in Started())
            {
                logger.Info(message);
            }
        }

        internal static void Warn(string message)
        {
            foreach (ILogger logger in Started())
            {
                logger.Warn(message);
            }
        }

        private static ILogger[] Started()
        {
            lock (loggers)
            {
                return started ? loggers.ToArray() : new ILogger[0];
            }
        }
    }
}

namespace GeniusSports.Logging.Log4Net
{
    public class Log4NetLoggerImplementation : GeniusSports.Logging.ILogger
    {
        private readonly ILog log;

        /// <summary>
        /// Configures log4net from configFile, watching it when asked, only when nothing has
        /// configured log4net yet, so the owner's own level and file stay in force.
        /// </summary>
        public Log4NetLoggerImplementation(string configFile, bool configure, bool watch, string loggerName)
        {
            if (configure && !LogManager.GetRepository().Configured)
            {
                if (watch)
                {
                    XmlConfigurator.ConfigureAndWatch(new FileInfo(configFile));
                }
                else
                {
                    XmlConfigurator.Configure(new FileInfo(configFile));
                }
            }
            log = LogManager.GetLogger(loggerName);
        }

        public void Info(string message)
        {
            log.Info(message);
        }

        public void Warn(string message)
        {
            log.Warn(message);
        }
    }
}
