/*
 * Builds a Descriptor from a Xerox .xst job file, whose metadata section lists entries that each
 * carry a field name plus a default value and a current value. FindDescriptorFile streams the file
 * from the metadata header onward, and ProcessDescriptor collects each complete entry into the
 * parameters field. ParseParameters can then merge in a JSON file named by the parameterFile
 * entry, with descriptor values taking precedence. It returns that same dictionary, which the base
 * class then reads ids from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using ZenmeBex.Contracts;

namespace ZenmeBex.ScanBackend
{
    class XeroxDescriptorParser : AbstractDescriptorParser
    {
        private const string ParameterFolder = "zenmebex\\sessions";
        private const string FileName = ".xst";
        private const string ParameterFile = "parameterFile";
        private const string DescriptorHeader = "[description xrx_dscrpt_metadata]";
        private const string DescriptorEntry = "entry_";
        private const string DescriptorEndOfSection = "}";
        private const string DescriptorKeyField = "MetaDataFieldName";
        private const string DescriptorDefaultValue = "MetaDataDefaultValue";
        private const string DescriptorValueField = "MetaDataValue";

        /// <summary>
        /// ProcessDescriptor fills this field and ParseParameters extends it. It is the same object
        /// the base class exposes as Parameters.
        /// </summary>
        private IDictionary<string, string> parameters = new Dictionary<string, string>();

        public XeroxDescriptorParser(IAuthenticationService service, IScanFlowRepository flowRepo, IDeviceRepository devRepo)
           : base(service, flowRepo, devRepo) { }

        protected override IDictionary<string, string> ParseParameters()
        {
            if (parameters.Count > 0 && parameters.ContainsKey(ParameterFile))
            {
                string paramterFilePath = ResolveParameterFile(parameters[ParameterFile]);
                IDictionary<string, string> settings = new JsonSerializer().Deserialize<IDictionary<string, string>>(new JsonTextReader(new StreamReader(paramterFilePath)));

                foreach (KeyValuePair<string, string> pair in settings)
                {
                    // Keys already read from the descriptor win, so JSON keys only fill gaps.
                    if (!parameters.ContainsKey(pair.Key))
                    {
                        parameters.Add(pair);
                    }
                }

                //Remove file name, as it is no longer necessary
                parameters.Remove(ParameterFile);
            }

            return parameters;
        }

        /// <summary>
        /// Uses the same containment check as the KM parser: a name that escapes the sessions
        /// folder after path normalisation throws.
        /// </summary>
        private static string ResolveParameterFile(string fileName)
        {
            var baseFolder = Path.GetFullPath(Path.Combine(Path.GetTempPath(), ParameterFolder));
            var path = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            var prefix = baseFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception($"Parameter file {fileName} is not located in {baseFolder}");
            }

            return path;
        }

        protected override bool FindDescriptorFile(IEnumerable<string> files)
        {
            // The comparison is done on lowercased strings, so a file ending in .XST also matches.
            var descriptorFile = files.FirstOrDefault(e => e.ToLower().EndsWith(FileName.ToLower()));
            if (descriptorFile != null)
            {
                // SkipWhile keeps the header line itself and everything after it. If the header is
                // absent, nothing is yielded and no parameters are added.
                var descriptor = File.ReadLines(descriptorFile).SkipWhile(e => !e.Equals(DescriptorHeader));
                ProcessDescriptor(descriptor);
            }
            // Returns true only if at least one entry produced a key/value pair.
            return parameters.Count > 0;
        }


        private void ProcessDescriptor(IEnumerable<string> descriptor)
        {
            bool matchingSection = false;
            string key = null, value = null;
            // The greedy match captures from the first quote to the last quote on the line. On a
            // line without quotes, Groups[1].Value is empty.
            var regex = new Regex("\"(.*)\"");

            foreach (var line in descriptor)
            {
				//remove whitespace from the beginning
                var dLine = line.TrimStart();

                //the desciptor entries we are interested in, starts with 'entry_'                
                if (dLine.StartsWith(DescriptorEntry))
                {
                    matchingSection = true;
                }
                //the section is closed with a '}' and a finline line break '\n'
                else if (dLine.StartsWith(DescriptorEndOfSection))
                {
                    if (key != null && value != null)
                    {
                        // An entry lacking a field name or any value is dropped. A repeated field
                        // name makes Dictionary.Add throw.
                        parameters.Add(key, value);
                    }
                    key = null;
                    value = null;
                    matchingSection = false;
                }
                else if (matchingSection)
                {
                    if (dLine.Contains(DescriptorKeyField))
                    {
                        // This test comes first, so a field-name line never sets the value.
                        key = regex.Match(dLine).Groups[1].Value;
                    }
                    else if (dLine.Contains(DescriptorDefaultValue) && value == null) // do not override MetaDataValue
                    {
                        value = regex.Match(dLine).Groups[1].Value;
                    }
                    else if (dLine.Contains(DescriptorValueField)) // overwrites MetaDataDefaultValue
                    {
                        // For example, default "A" followed by value "B" ends as "B", and value
                        // "B" followed by default "A" also ends as "B".
                        value = regex.Match(dLine).Groups[1].Value;
                    }
                }
            }
        }
    }
}
