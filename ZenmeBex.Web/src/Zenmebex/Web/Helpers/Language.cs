/*
 * Describes a selectable language from its code: a two-letter code takes the culture's native
 * name, while a longer one such as de-AT is read as a region, so Icon becomes AT and Name the
 * region's native name.
 */
namespace ZenmeBex.Web.Helpers
{
    using System.Globalization;

    public class Language
    {
        public string Code { get; set; }

        public string Icon { get; set; }
        
        public string Name { get; set; }
        
        public Language(string languageCode)
        {
            Code = languageCode;
            if (languageCode.Length == 2)
            {
                var culture = CultureInfo.GetCultureInfo(languageCode);
                Name = culture.NativeName;
            }
            else
            {
                var region = new RegionInfo(languageCode);
                Icon = languageCode.Substring(3);
                Name = region.NativeName;
            }
        }
    }
}
