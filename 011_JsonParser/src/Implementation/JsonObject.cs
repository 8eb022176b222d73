/*
 * Wraps Newtonsoft.Json's LINQ tokens behind the library's own contract interfaces. JsonToken
 * holds a JToken and forwards each call to it, and JsonObject and JsonArray add object and array
 * access over the same wrapped value. JsonConvert.ConvertObject picks the wrapper type for the
 * tokens returned by the indexers, enumeration and property listings. JsonConverterProxy and
 * JsonSerializerWrapper work in the other direction: they let a JsonConverterBase plug into
 * Newtonsoft deserialization by handing it wrapped objects and a wrapped serializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JsonParser.Contract;
using JsonParser.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonParser.Implementation
{
    public class JsonArray : JsonToken, IJsonArray
    {
        public JsonArray(JArray jArray) : base (jArray)
        {
        }

        /// <summary>
        /// The cast to object sends the call to the inherited object-key indexer; without it this
        /// indexer would call itself without end.
        /// </summary>
        public IJsonToken this[int index] => this[(object)index];

        /// <summary>
        /// The top level of the text must be a JSON array, or JArray.Parse throws.
        /// </summary>
        public static IJsonArray Parse(string json)
        {
            return new JsonArray(JArray.Parse(json));
        }
    }

    /// <summary>
    /// Static facade over Newtonsoft's JsonConvert; ConvertObject also works as an extension method
    /// on any object.
    /// </summary>
    public static class JsonConvert
    {
        public static string SerializeObject(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        public static T DeserializeObject<T>(string obj)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(obj);
        }

        public static object DeserializeObject(string obj, Type type)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(obj, type);
        }

        public static T DeserializeAnonymousType<T>(string value, T anonymousTypeObject)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeAnonymousType(value, anonymousTypeObject);
        }

        public static T DeserializeObject<T>(string value, JsonSerializerSettings settings)
        {
            var newtonsoftSettings = new Newtonsoft.Json.JsonSerializerSettings();
            // The null-coalescing operator binds tighter than the conditional, so a null settings
            // object counts as true and yields Include; only an explicit false gives Ignore. No
            // other Newtonsoft setting is carried over.
            newtonsoftSettings.NullValueHandling = settings?.NullValueHandling ?? true ? NullValueHandling.Include
                : NullValueHandling.Ignore;
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value, newtonsoftSettings);
        }

        public static string ToString(object value)
        {
            return Newtonsoft.Json.JsonConvert.ToString(value);
        }

        public static T ConvertObject<T>(object value) where T : IJsonToken
        {
            // Returns the wrapper only when it implements T; for example, a JArray requested as
            // IJsonObject becomes a JsonArray and so yields null.
            return ConvertObject(value) is T result ? result : default(T);
        }

        public static IJsonToken ConvertObject(this object value)
        {
            // Order matters because JObject and JArray derive from JToken, so the JToken case must
            // come last or it would catch both. Values that are already wrapped pass through
            // unchanged, and anything else, null included, gives null.
            switch (value)
            {
                case IJsonToken tok: return tok;
                case JObject jObject: return new JsonObject(jObject);
                case JArray jArray: return new JsonArray(jArray);
                case JToken jToken: return new JsonToken(jToken);
                default: return null;
            }
        }
    }

    public class JsonConverterProxy : Newtonsoft.Json.JsonConverter
    {
        /// <summary>
        /// The library-side converter that every call is delegated to.
        /// </summary>
        private readonly JsonConverterBase _replacer;

        public JsonConverterProxy(JsonConverterBase replacer)
        {
            _replacer = replacer;
        }

        public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            Newtonsoft.Json.JsonSerializer serializer)
        {
            // Loads the current JSON object from the reader into a JObject, so the converter sees
            // the whole object, plus a wrapper around the same serializer for reading nested
            // parts.
            return _replacer.Read(new JsonObject(JObject.Load(reader)), objectType, existingValue, new JsonSerializerWrapper(serializer));
        }

        public override bool CanConvert(Type objectType)
        {
            return _replacer.CanConvert(objectType);
        }

        public override bool CanRead => _replacer.CanRead;
    }
    

    public class JsonObject : JsonToken, IJsonObject
    {
        /// <summary>
        /// Kept as a JObject beside the base's JToken so object-only calls need no cast.
        /// </summary>
        private readonly JObject _jObject;
        public JsonObject(JObject jObject) : base(jObject)
        {
            _jObject = jObject;
        }

        public static IJsonObject Parse(string json)
        {
            return new JsonObject(JObject.Parse(json));
        }

        public IJsonToken SelectToken(string path, bool errorWhenNoMatch)
        {
            // Gives null when nothing matches and errorWhenNoMatch is false. A match is wrapped as
            // a plain JsonToken, so an object or array result is not an IJsonObject or IJsonArray.
            var selected = _jObject.SelectToken(path, errorWhenNoMatch);
            return selected != null ? new JsonToken(selected) : null;
        }

        public IEnumerable<IJsonProperty> Properties()
        {
            // Each value goes through ConvertObject, so nested objects and arrays arrive as
            // JsonObject and JsonArray.
            return _jObject.Properties().Select(x => new JsonProperty(x.Name, JsonConvert.ConvertObject(x.Value)));
        }

        public IJsonToken GetValue(string propertyName)
        {
            // Null for an absent name; a found value is wrapped as a plain JsonToken.
            var value = _jObject.GetValue(propertyName);
            return value != null ? new JsonToken(value) : null;
        }
        
        /// <summary>
        /// Forwards the name to the inherited object-key indexer, so found values get their
        /// specific wrapper type through ConvertObject.
        /// </summary>
        public new IJsonToken this[string propertyName] => base[propertyName];

        public static IJsonObject FromObject(object value)
        {
            // JObject.FromObject serializes the value into an object token, so ConvertObject
            // receives a JObject and returns a JsonObject.
            return JsonConvert.ConvertObject<IJsonObject>(JObject.FromObject(value));
        }
    }

    public class JsonProperty : IJsonProperty
    {
        public IJsonToken Value { get; }
        public string Name { get; set; }

        public JsonProperty(string name, IJsonToken token)
        {
            Name = name;
            Value = token;
        }
    }

    public class JsonSerializerSettings
    {
        /// <summary>
        /// True maps to Newtonsoft's Include and false to Ignore when DeserializeObject converts
        /// these settings.
        /// </summary>
        public bool NullValueHandling { get; set; } = true;
    }

    public class JsonSerializerWrapper : IJsonSerializerWrapper
    {
        private readonly Newtonsoft.Json.JsonSerializer _jsonSerializer;

        public JsonSerializerWrapper(Newtonsoft.Json.JsonSerializer jsonSerializer)
        {
            _jsonSerializer = jsonSerializer;
        }

        /// <summary>
        /// Uses Newtonsoft's default serializer, which also applies any global default settings.
        /// </summary>
        public static IJsonSerializerWrapper CreateDefault()
        {
            return new JsonSerializerWrapper(Newtonsoft.Json.JsonSerializer.CreateDefault());
        }

        public T Deserialize<T>(StreamReader reader)
        {
            // Creates a new JsonTextReader over the given stream reader on each call.
            return _jsonSerializer.Deserialize<T>(new JsonTextReader(reader));
        }

        public void Serialize(TextWriter textWriter, object value)
        {
            _jsonSerializer.Serialize(textWriter, value);
        }
    }

    public class JsonToken : IJsonToken
    {
        private readonly JToken _jToken;

        /// <summary>
        /// Internal, so code outside the assembly gets tokens through Parse, FromObject or
        /// ConvertObject.
        /// </summary>
        internal JsonToken(JToken jToken)
        {
            _jToken = jToken;
        }

        /// <summary>
        /// Both enumerators yield the children of the wrapped token, each one wrapped by
        /// ConvertObject.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => _jToken.Select(JsonConvert.ConvertObject).GetEnumerator();
        IEnumerator<IJsonToken> IEnumerable<IJsonToken>.GetEnumerator() => _jToken.Select(JsonConvert.ConvertObject).GetEnumerator();
        public T Value<T>(object key)
        {
            return _jToken.Value<T>(key);
        }

        public string ToString(Enums.Formatting formatting, params JsonConverterBase[] converters)
        {
            // The formatting is cast by number, which works because None and Indented match
            // Newtonsoft's order. Each library converter is wrapped in a proxy so Newtonsoft can
            // call it.
            return _jToken.ToString((Newtonsoft.Json.Formatting)formatting,
                converters.Select(x => new JsonConverterProxy(x)).Cast<Newtonsoft.Json.JsonConverter>().ToArray());
        }

        public override string ToString()
        {
            return _jToken.ToString();
        }

        public T ToObject<T>()
        {
            return _jToken.ToObject<T>();
        }

        public object ToObject(Type objectType)
        {
            return _jToken.ToObject(objectType);
        }

        public IJsonToken SelectToken(string path)
        {
            var selected = _jToken.SelectToken(path);
            return selected != null ? new JsonToken(selected) : null;
        }

        /// <summary>
        /// Cast by number, so JsonTokenType must keep the same member values as Newtonsoft's
        /// JTokenType.
        /// </summary>
        public JsonTokenType Type => (JsonTokenType)_jToken.Type;
        public bool HasValues => _jToken.HasValues;
        public string Path => _jToken.Path;

        /// <summary>
        /// When the wrapped token returns null for a missing key, the result is null as well,
        /// because ConvertObject maps null to null.
        /// </summary>
        public IJsonToken this[object key] => JsonConvert.ConvertObject(_jToken[key]);
    }
}
