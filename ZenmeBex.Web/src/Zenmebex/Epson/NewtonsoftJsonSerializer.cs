/*
 * Adapts Json.NET to RestSharp's serializer and deserializer interfaces, so request bodies and
 * response content both pass through a single JsonSerializer. The default configuration ignores
 * unknown JSON members, leaves out null properties, and keeps default values. It also reads and
 * writes enums by name.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace ZenmeBex.Epson {
    public class NewtonsoftJsonSerializer : ISerializer, IDeserializer
    {
        private readonly JsonSerializer _serializer;

        public string DateFormat { get; set; }

        public string RootElement { get; set; }

        public string Namespace { get; set; }

        public string ContentType { get; set; }

        public NewtonsoftJsonSerializer()
        {
            ContentType = "application/json";
            _serializer = new JsonSerializer
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include
            };

            // With this converter, a value such as State.done travels as the string "done" rather
            // than as its number.
            _serializer.Converters.Add(new StringEnumConverter());
        }

        /// <summary>
        /// The given serializer is used as it is: no converters or handling options are added, and
        /// only the content type is set.
        /// </summary>
        public NewtonsoftJsonSerializer(JsonSerializer serializer)
        {
            ContentType = "application/json";
            _serializer = serializer;
        }

        public string Serialize(object obj)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    _serializer.Serialize(jsonTextWriter, obj);
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// The whole response body is read from Content as one string and deserialized directly
        /// into T.
        /// </summary>
        public T Deserialize<T>(RestSharp.IRestResponse response)
        {
            using (var stringReader = new StringReader(response.Content))
            {
                using (var jsonTextReader = new JsonTextReader(stringReader))
                {
                    return _serializer.Deserialize<T>(jsonTextReader);
                }
            }
        }
    }
}
