/*
 * Parses text as a JSON object; arrays or invalid JSON throw.
 */
using Newtonsoft.Json.Linq;

namespace ZenmeBex.Contracts.Utils
{
    public class JsonUtils
    {
        public static JObject Parse(string input)
        {
            return JObject.Parse(input);
        }
    }
}
