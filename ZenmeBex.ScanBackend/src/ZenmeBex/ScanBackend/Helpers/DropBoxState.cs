/*
 * Turns an Id, Entity and Url into one Base64 text token by encoding their JSON as UTF-8, and
 * reads them back.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace ZenmeBex.ScanBackend.Helpers
{
    public class DropBoxState
    {
        public long Id { get; set; }
        public string Entity { get; set; }
        public string Url { get; set; }

        public static string Encode(DropBoxState state)
        {
            var json = JsonConvert.SerializeObject(state);
            var bytes = Encoding.UTF8.GetBytes(json);
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Reverses Encode step by step; input that is not valid Base64 throws FormatException
        /// before any JSON is parsed.
        /// </summary>
        public static DropBoxState Decode(string input)
        {
            var bytes = System.Convert.FromBase64String(input);
            var json = Encoding.UTF8.GetString(bytes);
            var result = JsonConvert.DeserializeObject<DropBoxState>(json);
            return result;
        }
    }
}
