/*
 * Wraps another IDescriptorParser. It logs the wrapped parser's runtime type name at trace level
 * before delegating, logs the parsed descriptor at info level afterwards, and returns the wrapped
 * result unchanged.
 */
using NLog;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class DescriptorParserLogDecorator : IDescriptorParser
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly IDescriptorParser _descriptorParser;

        public DescriptorParserLogDecorator(IDescriptorParser descriptorParser)
        {
            _descriptorParser = descriptorParser;
        }

        public Descriptor Parse(IEnumerable<string> files)
        {
            Log.Trace("Using descriptor parser of type {0}", _descriptorParser.GetType().Name);

            // An exception from the wrapped parser propagates, and the info log is skipped.
            var descriptor = _descriptorParser.Parse(files);

            Log.Info("Parsed values from descriptor file: {0}", descriptor);

            return descriptor;
        }
    }
}
