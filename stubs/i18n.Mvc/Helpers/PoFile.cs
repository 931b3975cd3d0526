// Stand-in for the i18n library: reads the translations of a gettext .po file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace i18n.Helpers
{
    /// <summary>
    /// The translations of one .po file: msgid to msgstr. Entries marked fuzzy and entries with an
    /// empty msgstr are left out (their text shows as written); for a plural entry the singular
    /// form (msgstr[0]) is kept.
    /// </summary>
    internal static class PoFile
    {
        public static IDictionary<string, string> Read(string path)
        {
            var translations = new Dictionary<string, string>(StringComparer.Ordinal);
            var entry = new Entry();
            string field = null;
            foreach (var rawLine in File.ReadAllLines(path, Encoding.UTF8))
            {
                var line = rawLine.Trim();
                if (line.Length == 0)
                {
                    entry.AddTo(translations);
                    entry = new Entry();
                    field = null;
                }
                else if (line.StartsWith("#", StringComparison.Ordinal))
                {
                    if (entry.HasText)
                    {
                        // A comment after the strings starts the next entry.
                        entry.AddTo(translations);
                        entry = new Entry();
                        field = null;
                    }

                    if (line.StartsWith("#,", StringComparison.Ordinal) && line.Contains("fuzzy"))
                    {
                        entry.Fuzzy = true;
                    }
                }
                else if (line.StartsWith("\"", StringComparison.Ordinal))
                {
                    entry.Append(field, Unquote(line));
                }
                else
                {
                    var space = line.IndexOf(' ');
                    if (space < 0)
                    {
                        continue;
                    }

                    var keyword = line.Substring(0, space);
                    if ((keyword == "msgctxt" || keyword == "msgid") && entry.HasTranslation)
                    {
                        // Entries not parted by a blank line.
                        entry.AddTo(translations);
                        entry = new Entry();
                    }

                    field = keyword;
                    entry.Append(field, Unquote(line.Substring(space + 1).Trim()));
                }
            }

            entry.AddTo(translations);
            return translations;
        }

        private static string Unquote(string quoted)
        {
            if (quoted.Length < 2 || quoted[0] != '"' || quoted[quoted.Length - 1] != '"')
            {
                return string.Empty;
            }

            var text = new StringBuilder();
            for (var i = 1; i < quoted.Length - 1; i++)
            {
                var c = quoted[i];
                if (c == '\\' && i + 1 < quoted.Length - 1)
                {
                    c = quoted[++i];
                    switch (c)
                    {
                        case 'n': text.Append('\n'); break;
                        case 't': text.Append('\t'); break;
                        case 'r': text.Append('\r'); break;
                        default: text.Append(c); break;
                    }
                }
                else
                {
                    text.Append(c);
                }
            }

            return text.ToString();
        }

        private class Entry
        {
            private readonly Dictionary<string, StringBuilder> _fields = new Dictionary<string, StringBuilder>(StringComparer.Ordinal);

            public bool Fuzzy { get; set; }

            public bool HasText => _fields.Count > 0;

            public bool HasTranslation => _fields.ContainsKey("msgstr") || _fields.ContainsKey("msgstr[0]");

            public string Field(string name)
            {
                StringBuilder value;
                return _fields.TryGetValue(name, out value) ? value.ToString() : null;
            }

            public void Append(string field, string text)
            {
                if (field == null)
                {
                    return;
                }

                StringBuilder value;
                if (!_fields.TryGetValue(field, out value))
                {
                    _fields[field] = value = new StringBuilder();
                }

                value.Append(text);
            }

            public void AddTo(IDictionary<string, string> translations)
            {
                var id = Field("msgid");
                var text = Field("msgstr") ?? Field("msgstr[0]");
                if (!Fuzzy && !string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(text))
                {
                    translations[id] = text;
                }
            }
        }
    }
}
