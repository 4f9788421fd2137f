/*
 * Adapts Json.NET to Hammock's serializer interfaces so the REST client can turn response bodies
 * into the model classes. A constructor copies part of a JsonSerializerSettings object, plus its
 * converters, into one JsonSerializer kept for the instance's lifetime. Every Deserialize and
 * Serialize call reuses that serializer. Reading wraps the content string in a StringReader and a
 * JsonTextReader. Writing goes through a StringWriter fixed to the invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Hammock.Serialization;
using Newtonsoft.Json;
using System.Linq;

namespace OpenNOSClient
{
    public class OpenNOSJsonSerializer : ISerializer, IDeserializer
    {
        private readonly JsonSerializer serializer;

        /// <summary>
        /// Unknown JSON keys are skipped rather than failing, so the models can declare only the
        /// fields they use; null values are ignored.
        /// </summary>
        public OpenNOSJsonSerializer()
            : this(new JsonSerializerSettings
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include,
            })
        { }

        public OpenNOSJsonSerializer(JsonSerializerSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentException("JsonSerializerSettings is null");
            }
            // Only these six settings carry over; any other option set on the settings object has
            // no effect on this serializer.
            serializer = new JsonSerializer()
                             {
                                 ConstructorHandling = settings.ConstructorHandling,
                                 ContractResolver = settings.ContractResolver,
                                 ObjectCreationHandling = settings.ObjectCreationHandling,
                                 MissingMemberHandling = settings.MissingMemberHandling,
                                 DefaultValueHandling = settings.DefaultValueHandling,
                                 NullValueHandling = settings.NullValueHandling,
                             };
            // Each converter from the settings is added to the serializer's own list; an empty
            // list adds none.
            settings.Converters.ToList().ForEach(converter => serializer.Converters.Add(converter));
        }

        /// <summary>
        /// A fresh reader pair is built and disposed on each call, so the shared serializer keeps
        /// no state between calls.
        /// </summary>
        public T Deserialize<T>(string content)
        {
            using (var textReader = new StringReader(content))
            {
                using (var jsonReader = new JsonTextReader(textReader))
                {
                    return serializer.Deserialize<T>(jsonReader);
                }
            }
        }

        /// <summary>
        /// Same path as the generic form, for callers that hold only a runtime Type.
        /// </summary>
        public object Deserialize(string content, Type type)
        {
            using (var textReader = new StringReader(content))
            {
                using (var jsonReader = new JsonTextReader(textReader))
                {
                    return serializer.Deserialize(jsonReader, type);
                }
            }
        }

        public string Serialize(object instance, Type type)
        {
            using (var textWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var jsonWriter = new JsonTextWriter(textWriter))
                {
                    // Output is indented, with names and strings in double quotes.
                    jsonWriter.Formatting = Formatting.Indented;
                    jsonWriter.QuoteChar = '"';
                    serializer.Serialize(jsonWriter, instance);
                    return textWriter.ToString();
                }
            }
        }

        #region ISerializer Members

        /// <summary>
        /// Reported to Hammock for request bodies: UTF-8 text with the JSON content type below.
        /// </summary>
        public Encoding ContentEncoding
        {
            get { return Encoding.UTF8; }
        }

        public string ContentType
        {
            get { return "application/json"; }
        }

        #endregion
    }
}
