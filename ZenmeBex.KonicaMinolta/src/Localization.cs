/*
 * Loads a translation table for each panel language once and caches it. Each table is wrapped in a
 * map whose lookup returns the key itself when no usable translation exists.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZenmeBex.KonicaMinolta
{
    using KONICAMINOLTA.OpenAPISDK.CommonLibrary.Facade;
    using DataLoader;

    public class TranslateMap : Dictionary<string, string>
    {
        public TranslateMap(IDictionary<string, string> values)
            : base(values)
        {
        }

        /// <summary>
        /// Because this indexer hides the base one, the fallback applies only when the map is
        /// accessed as TranslateMap. A missing or empty value returns the key, so an untranslated
        /// "Ok" yields "Ok".
        /// </summary>
        public new string this[string key]
        {
            get { return ContainsKey(key) && !string.IsNullOrEmpty(base[key]) ? base[key] : key; }
            set { base[key] = value; }
        }
    }

    public class Localization
    {
        private IDictionary<PanelLanguage, TranslateMap> Map { get; set; }

        private IDataProvider Loader { get; set; }

        public Localization(IDataProvider provider)
        {
            Map = new Dictionary<PanelLanguage, TranslateMap>();
            Loader = provider;
        }

        public TranslateMap Load(PanelLanguage language)
        {
            if (!Map.ContainsKey(language))
            {
                // The enum name is matched against a neutral culture's English name, falling back
                // to the current culture when nothing matches. The result is cached under the
                // requested language either way.
                var culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(e => e.EnglishName == language.ToString());

                var dictionary = Loader.Translation(culture ?? CultureInfo.CurrentCulture);

                Map[language] = new TranslateMap(dictionary);
            }

            return Map[language];
        }
    }
}
