/*
 * Keeps static caches of interface languages, read from two-letter subdirectory names, and report
 * languages, read from AutomaticReport*.xlsm file names, and turns them into drop-down items. Each
 * path-taking method rescans but rebuilds its list only when the number of entries found differs
 * from the last scan, and the parameterless readers return whatever the last scan left, which is
 * empty before any scan. The remaining methods pick a keyboard language from the session or
 * browser and map a language code to a culture name.
 */
namespace ZenmeBex.Web.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public static class LanguageHelper
    {
        /// <summary>
        /// Count of all subdirectories at the last scan, including ones whose names are not two
        /// letters; it starts at zero, so an empty folder never triggers a rebuild.
        /// </summary>
        private static int _lastCount;
        private static readonly IList<Language> Languages = new List<Language>();
        private static int _lastReportCount;
        private static readonly IList<Language> ReportLanguages = new List<Language>();

        public static IList<Language> AvailableLanguages(string path)
        {
            var files = Directory.EnumerateDirectories(path).ToList();
            if (_lastCount != files.Count)
            {
                _lastCount = files.Count;
                Languages.Clear();
                // Only two-letter directory names become languages: de, en and fr-CA give de and
                // en, while _lastCount records 3.
                var dirs = files.Select(e => new DirectoryInfo(e)
                    .Name)
                    .Where(e => e.Length == 2)
                    .ToList();
                foreach (var dir in dirs)
                {
                    Languages.Add(new Language(dir));
                }
            }

            return Languages;
        }

        public static IList<Language> AvailableLanguages()
        {
            return Languages;
        }

        public static IList<Language> AvailableReportLanguages(string path)
        {
            if (Directory.Exists(path))
            {
                // Substring(Length - 7, 2) takes the two characters before .xlsm, so
                // AutomaticReport_DE.xlsm yields de after lower-casing.
                var files = Directory.GetFiles(path, "AutomaticReport*.xlsm");
                if (files.Length != _lastReportCount)
                {
                    ReportLanguages.Clear();
                    foreach (var file in files)
                    {
                        var lang = file.Substring(file.Length - 7, 2).ToLower();
                        ReportLanguages.Add(new Language(lang));
                    }

                    _lastReportCount = files.Length;
                }
            }
            // A missing folder leaves the previous list as it was.
            return ReportLanguages;
        }

        /// <summary>
        /// Builds a URL to the current controller and action, with the language passed as the code
        /// route value.
        /// </summary>
        public static string LanguageAction(this UrlHelper helper, string code)
        {
            var controller = helper.RequestContext.RouteData.Values["controller"].ToString();
            var action = helper.RequestContext.RouteData.Values["action"].ToString();

            return helper.Action(action, controller, new { code = code });
        }

        public static IEnumerable<SelectListItem> LanguageList(string language)
        {
            // The first item, Auto, has an empty value; the rest come from the cached interface
            // list, so AvailableLanguages(path) must already have run for any of them to appear.
            var list = new List<SelectListItem> {new SelectListItem { Value = string.Empty, Text = "Auto" }};
            list.AddRange(Languages.Select(lang => new SelectListItem
            {
                Selected = lang.Code == language,
                Text = lang.Name,
                Value = lang.Code
            }));
            return list;
        }

        public static IEnumerable<SelectListItem> ReportLanguageList(string language)
        {
            // Select is deferred, so the items reflect the cached list at the moment the caller
            // enumerates them.
            return ReportLanguages.Select(lang => new SelectListItem
            {
                Selected = lang.Code == language,
                Text = lang.Name,
                Value = lang.Code
            });
        }

        /// <summary>
        /// The session value wins over the browser's language; sk is mapped to cs, and any code not
        /// in the supported list, en included, falls back to en-us. A browser sending sk-SK
        /// therefore gets cs.
        /// </summary>
        public static string XeroxKeyboardLang(HttpSessionStateBase session, HttpRequestBase request)
        {
            var httpLang = (string)session["po:language"];
            if (string.IsNullOrEmpty(httpLang))
            {
                httpLang = ReadLangFromBrowser(request);

            }
            if (LanguageMapping.ContainsKey(httpLang))
            {
                httpLang = LanguageMapping[httpLang];
            }

            if (!XeroxLanguages.Contains(httpLang))
            {
                return "en-us";
            }
            return httpLang;
        }

        private static string ReadLangFromBrowser(HttpRequestBase request)
        {
            var httpLang = "en";
            var userLanguages = request.UserLanguages;
            if (userLanguages != null)
            {
                // Takes the first entry of at least two characters and keeps its first two, with
                // the case as sent; with no such entry or no header at all the result is en.
                var count = userLanguages.Count(e => e.Length >= 2);
                if (count > 0)
                {
                    httpLang = userLanguages.First(e => e.Length >= 2).Substring(0, 2);
                }
            }
            return httpLang;
        }

        /// <summary>
        /// Uses the fixed table first; other codes take the first five-character culture name that
        /// starts with the code, and First throws InvalidOperationException when none exists.
        /// </summary>
        public static string CultureInfoForLanguage(string lang)
        {
            if (!LanguageCultureMapping.ContainsKey(lang))
            {
                return DefaultCultureInfoForLanguage(lang);
            }
            return LanguageCultureMapping[lang];
        }

        private static string DefaultCultureInfoForLanguage(string lang)
        {
            var cultureList = CultureInfo.GetCultures(CultureTypes.AllCultures);
            return cultureList.First(c => c.Name.StartsWith(lang) && c.Name.Length == 5).Name;
        }

        private static readonly string[] XeroxLanguages = {
                                                     "fr", "de", "es", "it", "nl", "pt", "sv", "no",
                                                     "da", "fi", "tr", "el", "ru", "cs", "pl", "hu", "se", "ro", "ca"
                                                 };

        private static readonly IDictionary<string, string> LanguageMapping = new Dictionary<string, string> {
                                                              {"sk", "cs" }
                                                          };

        private static readonly IDictionary<string, string> LanguageCultureMapping = new Dictionary<string, string>
                                                                                     {
                                                                                         {"cs", "cs-CZ" },
                                                                                         {"en", "en-US" },
                                                                                         {"de", "de-DE" },
                                                                                         {"hu", "hu-HU" },
                                                                                         {"it", "it-IT" },
                                                                                         {"pl", "pl-PL" },
                                                                                         {"sl", "sl-SI" }
                                                                                     };
    }
}
