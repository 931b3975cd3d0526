/*
 * Expands barcode placeholders in a text template. ToString splits the template at each '[' and
 * rebuilds it: "[barcode]" inserts the whole barcode, while a "[barcode;...]" segment goes to
 * ParseBarcode, which cuts a substring or a separator-delimited part out of the barcode. An
 * optional fourth argument sends that result through FindValue, which translates it with a list
 * parameter read from the repository. File-backed and SharePoint list entries are cached in the
 * parameter's configuration JSON and written back through the repository when they are reloaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.ExternalList;

namespace ZenmeBex.Contracts.Utils
{
    public class BarcodeString
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private bool _json;

        private string Input { get; set; }
        private string Barcode { get; set; }
        /// <summary>
        /// Only the four-argument placeholder form uses the repository; the two-argument
        /// constructor leaves it null.
        /// </summary>
        private IScanParameterRepository Repository { get; set; }
        
        public BarcodeString(string input, string barcode)
        {
            Input = input ?? String.Empty;
            Barcode = barcode ?? String.Empty;
        }

        public BarcodeString(string input, string barcode, IScanParameterRepository repository, bool json=false)
            : this(input, barcode)
        {
            Repository = repository;
            _json = json;
        }

        public override string ToString()
        {
            String result = Input;

            if (Input.IndexOf("[barcode", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var vars = Input.Split('[');
                var sb = new StringBuilder();
                bool first = false;
                foreach (var key in vars)
                {
                    if (key.StartsWith("barcode]", StringComparison.OrdinalIgnoreCase))
                    {
                        // The placeholder name is matched in any letter case, so "[Barcode]" is
                        // replaced as well.
                        sb.Append(Barcode).Append(key.Substring("barcode]".Length));
                    }
                    else if (key.StartsWith("barcode;", StringComparison.OrdinalIgnoreCase))
                    {
                        sb.Append(ParseBarcode(key));
                    }
                    else
                    {
                        // Split drops the '[' separators, so one is restored before every segment
                        // except the first, which is the text before the first '['. A segment that
                        // is not a placeholder, such as "x]" from "[x]", comes back as "[x]".
                        if (first)
                        {
                            sb.Append('[');
                        }
                        sb.Append(key);
                    }
                    first = true;
                }
                result = sb.ToString();
            }
            
            return result;
        }

        /// <summary>
        /// input is a segment without its leading '[', for example "barcode;4;2]rest". The part
        /// before ']' is split on ';' into at most four pieces, the first being the word barcode,
        /// and the text after ']' is appended to the result. With no ']' the segment is logged and
        /// returned without its '['.
        /// </summary>
        private String ParseBarcode(string input)
        {
            String result = input;

            var pos = input.IndexOf(']');
            if (pos > 0)
            {
                var exprs = input.Substring(0, pos).Split(new[] { ';' }, 4);

                int res;
                if (exprs.Length == 2)
                {
                    // Two pieces mean a 1-based start, with values below 1 treated as 1. For
                    // barcode "ABC12345", "barcode;4" gives "12345"; a start past the end gives an
                    // empty string, and a non-number gives the whole barcode.
                    if (Int32.TryParse(exprs[1], out res))
                    {
                        res = Math.Max(res - 1, 0);
                        result = (Barcode.Length > res) ? Barcode.Substring(res) : string.Empty;
                    }
                    else
                    {
                        _log.Warn("Invalid barcode index {0}!", exprs[1]);
                        result = Barcode;
                    }
                }
                else if (exprs.Length > 2)
                {
                    if (Int32.TryParse(exprs[1], out res))
                    {
                        int len;
                        // Start and length: "barcode;4;2" on "ABC12345" gives index 3 and length
                        // min(2, 5) = 2, so the result is "12". A length of 0 means the rest, here
                        // "12345". A start past the end makes len negative, but the Barcode.Length
                        // check returns an empty string before Substring runs.
                        if (Int32.TryParse(exprs[2], out len))
                        {
                            res = Math.Max(res - 1, 0);
                            len = (len == 0) ? Barcode.Length - res : Math.Min(len, Barcode.Length - res);
                            result = (Barcode.Length > res) ? Barcode.Substring(res, len) : string.Empty;
                        }
                        else
                        {
                            _log.Warn("Invalid barcode length {0}!", exprs[2]);
                            result = Barcode.Substring(res);
                        }
                    }
                    else
                    {
                        // A non-numeric second piece is a separator, and the third piece is a
                        // 1-based part number. So "barcode;-;2" on "A-B-C" gives "B", and a number
                        // above the part count gives an empty string.
                        var sel = StringUtils.ReplaceEscaping(exprs[1], _json);
                        var parts = Barcode.Split(new[] {sel}, StringSplitOptions.None);
                        if (Int32.TryParse(exprs[2], out res))
                        {
                            result = (res <= parts.Length) ? parts[res - 1] : string.Empty;
                        }
                        else
                        {
                            _log.Warn("Invalid barcode part index {0}!", exprs[2]);
                            result = string.Empty;
                        }
                    }

                    // The fourth piece keeps any further ';' and names the list parameter that
                    // translates the extracted value.
                    if (exprs.Length == 4)
                    {
                        result = FindValue(exprs[3], result);
                    }
                }

                result += input.Substring(pos + 1);
            }
            else
            {
                _log.Warn("Invalid barcode parameter {0}!", input);
            }

            return result;
        }

        /// <summary>
        /// Returns key unchanged if either argument is empty, the parameter is missing or not a
        /// list, its type has no case here, or the key is absent from the loaded object. A plain
        /// List keeps its JSON object directly in Configuration; the other types keep settings
        /// whose Cache holds the entries.
        /// </summary>
        private String FindValue(string parameter, string key)
        {
            String result = key;

            if (!String.IsNullOrEmpty(parameter) && !String.IsNullOrEmpty(key))
            {
                var par = Repository.Get(parameter);
                if (par != null && par.IsList())
                {
                    Newtonsoft.Json.Linq.JObject list = null;

                    switch (par.Type)
                    {
                        case ScanParameterType.List:
                            list = Newtonsoft.Json.Linq.JObject.Parse(par.Configuration);
                            break;
                        case ScanParameterType.CsvList:
                        case ScanParameterType.JsonList:
                            var ec = Newtonsoft.Json.JsonConvert.DeserializeObject<ExternalListConfiguration>(par.Configuration);
                            list = UpdateCache(par, ec);
                            break;
                        case ScanParameterType.XmlList:
                            var xc = Newtonsoft.Json.JsonConvert.DeserializeObject<XmlListConfiguration>(par.Configuration);
                            list = UpdateCache(par, xc);
                            break;
                        case ScanParameterType.SharepointList:
                            var sc = Newtonsoft.Json.JsonConvert.DeserializeObject<SharepointListConfiguration>(par.Configuration);
                            list = UpdateSharepointCache(par, sc);
                            break;
                        
                    }
                
                    if (list != null)
                    {
                        Newtonsoft.Json.Linq.JToken jresult;
                        // The key must match a property name exactly; on a match the token's text
                        // replaces it.
                        if (list.TryGetValue(key, out jresult))
                        {
                            result = jresult.ToString();
                        }
                    }
                }
                else
                {
                    _log.Warn("Parameter {0} wasn't found or is not a list parameter.", parameter);
                }
            }

            return result;
        }

        private Newtonsoft.Json.Linq.JObject UpdateSharepointCache(ScanParameter par, SharepointListConfiguration conf)
        {
            // SharePoint data is reloaded only after RefreshPeriod hours have passed since
            // Timestamp. The new entries and time are serialized back into the parameter and
            // saved, so later calls read the cache.
            if (DateTime.Now > conf.Timestamp.AddHours(conf.RefreshPeriod))
            {
                var dict = ExternalListHelper.ReloadSharepoint(conf);

                conf.Timestamp = DateTime.Now;
                conf.Cache = Newtonsoft.Json.JsonConvert.SerializeObject(dict);

                par.Configuration = Newtonsoft.Json.JsonConvert.SerializeObject(conf);
                Repository.Update(par);
            }

            return Newtonsoft.Json.Linq.JObject.Parse(conf.Cache);
        }

        private Newtonsoft.Json.Linq.JObject UpdateCache(ScanParameter par, ExternalListConfiguration conf)
        {
            FileInfo fi = new FileInfo(conf.Path);
            // A file list is reloaded when the file's last write time differs from the stored
            // Timestamp by more than one second in either direction. If the file is missing, the
            // stored cache is used as it is.
            if (fi.Exists)
            {
                if (Math.Abs((fi.LastWriteTime - conf.Timestamp).TotalSeconds) > 1)
                {
                    var dict = ExternalListHelper.ReloadFile(par.Type, conf.Path, conf);

                    conf.Timestamp = fi.LastWriteTime;
                    conf.Cache = Newtonsoft.Json.JsonConvert.SerializeObject(dict);

                    par.Configuration = Newtonsoft.Json.JsonConvert.SerializeObject(conf);
                    Repository.Update(par);
                }
            }

            return Newtonsoft.Json.Linq.JObject.Parse(conf.Cache);
        }
    }
}
