// Stand-in for Common.Logging's NLog adapter: Common.Logging loggers that write to NLog.
using System;
using Common.Logging.Factory;
using Common.Logging.Configuration;

namespace Common.Logging.NLog
{
    /// <summary>
    /// Gives each Common.Logging logger the NLog logger of the same name, so NLog's configuration
    /// decides what is written.
    /// </summary>
    public class NLogLoggerFactoryAdapter : AbstractCachingLoggerFactoryAdapter
    {
        /// <summary>
        /// The properties are ignored here, unlike the Common.Logging adapter, which can read
        /// settings such as configType and configFile to set up NLog.
        /// </summary>
        public NLogLoggerFactoryAdapter(NameValueCollection properties) : base(true)
        {
        }

        protected override ILog CreateLogger(string name)
        {
            return new NLogLogger(global::NLog.LogManager.GetLogger(name));
        }
    }

    internal class NLogLogger : AbstractLogger
    {
        private readonly global::NLog.Logger _logger;

        public NLogLogger(global::NLog.Logger logger)
        {
            _logger = logger;
        }

        public override bool IsTraceEnabled => _logger.IsTraceEnabled;

        public override bool IsDebugEnabled => _logger.IsDebugEnabled;

        public override bool IsInfoEnabled => _logger.IsInfoEnabled;

        public override bool IsWarnEnabled => _logger.IsWarnEnabled;

        public override bool IsErrorEnabled => _logger.IsErrorEnabled;

        public override bool IsFatalEnabled => _logger.IsFatalEnabled;

        protected override void WriteInternal(LogLevel level, object message, Exception exception)
        {
            _logger.Log(ToNLog(level), exception, "{0}", message);
        }

        private static global::NLog.LogLevel ToNLog(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    return global::NLog.LogLevel.Trace;
                case LogLevel.Debug:
                    return global::NLog.LogLevel.Debug;
                case LogLevel.Info:
                    return global::NLog.LogLevel.Info;
                case LogLevel.Warn:
                    return global::NLog.LogLevel.Warn;
                case LogLevel.Error:
                    return global::NLog.LogLevel.Error;
                case LogLevel.Fatal:
                    return global::NLog.LogLevel.Fatal;
                default:
                    return global::NLog.LogLevel.Off;
            }
        }
    }
}
