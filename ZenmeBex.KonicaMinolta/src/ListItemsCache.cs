/*
 * ListItem holds one selectable entry whose integer id is stored as a decimal string, so 42
 * becomes "42". ListItemsCache groups such items under a key, with a mandatory flag and a default
 * value. The constructor leaves Items null, so it must be assigned before use.
 */
using System.Collections.Generic;

namespace ZenmeBex.KonicaMinolta
{
    public class ListItem
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

        public bool DefaultValue { get; set; }

        public ListItem(int id, string key, string value)
        {
            Id = id.ToString("D");
            Key = key;
            Value = value;
        }
    }
    class ListItemsCache
    {
        public long Id { get; set; }
        public string Key { get; set; }
        public bool Mandatory { get; set; }
        public string DefaultValue { get; set; }
        public IList<ListItem> Items { get; set; }
        public ListItemsCache(long id, string key, bool mandatory, string defaultValue)
        {
            Id = id;
            Key = key;
            Mandatory = mandatory;
            DefaultValue = defaultValue;
        }
    }
}
