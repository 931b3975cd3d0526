// Stand-in for the i18n library: looks texts up in the application's locale/<language>/messages.po files.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using i18n.Helpers;

namespace i18n
{
    /// <summary>
    /// The translations live in the application folder as locale/&lt;language&gt;/messages.po
    /// ("locale/cs/messages.po"). A language is available when its file exists. A text with no
    /// translation (no file, no entry, an empty or fuzzy entry) is returned as written.
    /// </summary>
    public class LocalizingService
    {
        private readonly ConcurrentDictionary<string, Translations> _files = new ConcurrentDictionary<string, Translations>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The text in the first available of the languages (then in the default language), or the
        /// text itself.
        /// </summary>
        internal string GetText(string key, IEnumerable<string> languages)
        {
            if (key == null)
            {
                return null;
            }

            var language = GetBestAvailableLanguageFrom(languages);
            if (language == null)
            {
                return key;
            }

            string text;
            return Load(language).TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Every translated text of the language (msgid to msgstr); none when it has no messages.po.
        /// </summary>
        public IDictionary<string, string> GetTexts(string language)
        {
            var available = Available(language);
            return available == null ? new Dictionary<string, string>() : Load(available);
        }

        /// <summary>
        /// The first of the languages (browser forms like "cs-CZ" or "de;q=0.8" allowed; a language
        /// with a region falls back to its two letters) that has a messages.po; else the default
        /// language when it has one; else null.
        /// </summary>
        internal string GetBestAvailableLanguageFrom(IEnumerable<string> languages)
        {
            foreach (var language in (languages ?? Enumerable.Empty<string>()).Concat(new[] { DefaultSettings.DefaultTwoLetterISOLanguageName }))
            {
                var available = Available(language);
                if (available != null)
                {
                    return available;
                }
            }

            return null;
        }

        /// <summary>
        /// The folder name under locale/ that the language resolves to, or null.
        /// </summary>
        internal string Available(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                return null;
            }

            var name = language.Split(';')[0].Trim();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains(".."))
            {
                return null;
            }

            foreach (var candidate in name.Length > 2 ? new[] { name, name.Substring(0, 2) } : new[] { name })
            {
                var folder = Path.Combine(LocaleFolder(), candidate);
                if (File.Exists(Path.Combine(folder, "messages.po")))
                {
                    return new DirectoryInfo(folder).Name;
                }
            }

            return null;
        }

        private IDictionary<string, string> Load(string language)
        {
            var file = Path.Combine(LocaleFolder(), language, "messages.po");
            var written = File.GetLastWriteTimeUtc(file);
            var translations = _files.AddOrUpdate(file,
                path => new Translations(written, PoFile.Read(path)),
                (path, old) => old.Written == written ? old : new Translations(written, PoFile.Read(path)));
            return translations.Texts;
        }

        private static string LocaleFolder()
        {
            var root = HostingEnvironment.IsHosted ? HostingEnvironment.ApplicationPhysicalPath : AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(root, "locale");
        }

        private class Translations
        {
            public Translations(DateTime written, IDictionary<string, string> texts)
            {
                Written = written;
                Texts = texts;
            }

            public DateTime Written { get; }

            public IDictionary<string, string> Texts { get; }
        }
    }
}
