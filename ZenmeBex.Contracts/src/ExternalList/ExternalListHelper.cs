/*
 * Loads key/value lookup tables from CSV, JSON or XML files, or from a SharePoint list. ReloadFile
 * picks the file loader from the scan parameter type, and each loader builds a new dictionary from
 * the whole source. ReloadSharepoint is called separately and reads a list's items only when the
 * list has changed since the configuration's LastModification. A duplicate key makes the XML and
 * CSV loaders throw instead of keeping one entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Client;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts.ExternalList
{
    public class ExternalListHelper
    {
        public static IDictionary<string, string> ReloadFile(ScanParameterType type, string path, ExternalListConfiguration conf)
        {
            switch(type)
            {
                case ScanParameterType.CsvList:
                    return ReloadCsvFile(path);
                case ScanParameterType.JsonList:
                    return ReloadJsonFile(path);
                case ScanParameterType.XmlList:
                    // For XmlList, conf must be an XmlListConfiguration, because the cast throws
                    // for any other subtype.
                    return ReloadXmlFile(path, (XmlListConfiguration)conf);
                default:
                    // Any other parameter type gives an empty dictionary, not an error.
                    return new Dictionary<string, string>();
            }
        }

        private static IDictionary<string, string> ReloadXmlFile(string path, XmlListConfiguration conf)
        {
            var xml = XElement.Load(path);
            var items = new Dictionary<string, string>();

            // Descendants finds item elements at any depth, not only direct children of the root.
            foreach(var item in xml.Descendants(conf.Item))
            {
                string key=null;
                string val=null;
                // Attribute mode is used only when the element really has attributes. A missing
                // attribute casts to a null string, so that pair is skipped below.
                if(conf.Attribute && item.HasAttributes)
                {
                    key = (string)item.Attribute(conf.Key);
                    val = (string)item.Attribute(conf.Value);
                }
                else if(item.HasElements)
                {

                    var element = item.Element(conf.Key);
                    if (element != null)
                        key = element.Value;
                    else
                        NLog.LogManager.GetCurrentClassLogger().Warn("Key element with name {0} doesn't exists!", conf.Key);

                    element = item.Element(conf.Value);
                    if (element != null)
                        val = element.Value;
                    else
                        NLog.LogManager.GetCurrentClassLogger().Warn("Value element with name {0} doesn't exists!", conf.Value);
                        
                }
                // Pairs with an empty key or an empty value are dropped. A repeated key makes Add
                // throw ArgumentException.
                if(!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(val))
                    items.Add(key, val);
            }

            return items;
        }

        private static IDictionary<string, string> ReloadJsonFile(string path)
        {
            var items = new Dictionary<string, string>();
            var jobj = JObject.Parse(System.IO.File.ReadAllText(path));

            // Each top-level property becomes one entry. A string value comes out as its text, and
            // a nested object or array comes out as its JSON text.
            foreach(var item in jobj)
                items.Add(item.Key, item.Value.ToString());

            return items;
        }

        private static IDictionary<string, string> ReloadCsvFile(string path)
        {
            // The first comma-separated field is the key and the second is the value; later fields
            // are ignored. A line with one field maps to itself, so "A" gives A→A, and a repeated
            // first field makes ToDictionary throw.
            return System.IO.File.ReadAllLines(path).Select(line => line.Split(',')).ToDictionary(segments => segments[0],
                                                segments => segments.Length == 1
                                                ? segments[0]
                                                : segments[1]);
        }

        public static IDictionary<string, string> ReloadSharepoint(SharepointListConfiguration conf)
        {
            var items = new Dictionary<string, string>();

            // Url and Web are joined with no separator, so any slash between them has to be part
            // of one of the values.
            var ctx = new ClientContext(string.Format("{0}{1}", conf.Url, conf.Web ?? string.Empty));
            ctx.Credentials = conf.Credentials;
            
            var list = ctx.Web.Lists.GetByTitle(conf.Path);
            ctx.Load(list);
            // This first round trip loads only the list's metadata, to compare dates before any
            // items are fetched.
            ctx.ExecuteQuery();

            // Deletions count as changes, so the later of the last-deleted and last-modified dates
            // is compared.
            var modDate = list.LastItemDeletedDate > list.LastItemModifiedDate ? list.LastItemDeletedDate : list.LastItemModifiedDate;

            // An unchanged list gives an empty dictionary. conf.LastModification is only read
            // here, never updated.
            if (conf.LastModification < modDate)
            {
                var items_collection = list.GetItems(CamlQuery.CreateAllItemsQuery());
                // Both fields are loaded in the same batch as the items, so their InternalName is
                // available after the next ExecuteQuery. Items are indexed by internal name, not
                // by title.
                ctx.Load(list.Fields.GetByTitle(conf.ValueField));
                ctx.Load(list.Fields.GetByTitle(conf.DisplayField));
                ctx.Load(items_collection);

                ctx.ExecuteQuery();

                foreach (var item in items_collection)
                {
                    // The ValueField column supplies the key and DisplayField supplies the value.
                    // A repeated ValueField value makes Add throw.
                    items.Add(item[list.Fields.GetByTitle(conf.ValueField).InternalName].ToString(),
                              item[list.Fields.GetByTitle(conf.DisplayField).InternalName].ToString());
                }
            }

            return items;
        }
    }
}
