// Stand-in for Org.Json.JSONObject, JSONArray and JSONException (Android's org.json): JSON values over Newtonsoft's
// JObject/JArray, with Java's get (throws when missing) and opt (falls back) semantics.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Org.Json
{
    public class JSONException : System.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    public class JSONObject : Java.Lang.Object
    {
        internal readonly JObject Value;

        public JSONObject() : this(new JObject()) { }

        public JSONObject(string json) : this(JObject.Parse(json)) { }

        internal JSONObject(JObject value)
        {
            Value = value;
        }

        public JSONObject Put(string name, object value)
        {
            Value[name] = JsonValue.ToToken(value);
            return this;
        }

        public bool Has(string name) => Value.ContainsKey(name);

        /// <summary>
        /// A JSON null here throws "No value for", unlike Android's org.json, which gives the
        /// string "null".
        /// </summary>
        public string GetString(string name) => Require(name).Type == JTokenType.String ? (string)Value[name] : Value[name].ToString(Formatting.None);
        public int GetInt(string name) => Require(name).Value<int>();
        public JSONObject GetJSONObject(string name) => Require(name) is JObject o ? new JSONObject(o) : throw new JSONException($"Value at {name} is not a JSONObject.");
        public JSONArray GetJSONArray(string name) => Require(name) is JArray a ? new JSONArray(a) : throw new JSONException($"Value at {name} is not a JSONArray.");

        public string OptString(string name) => OptString(name, string.Empty);
        /// <summary>
        /// A JSON null gives the fallback in this stub, whereas Android's org.json gives "null".
        /// </summary>
        public string OptString(string name, string fallback) => Value.TryGetValue(name, out var v) && v.Type != JTokenType.Null ? (v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None)) : fallback;
        /// <summary>
        /// Only a JSON boolean counts here; Android's org.json also reads the strings "true" and
        /// "false".
        /// </summary>
        public bool OptBoolean(string name, bool fallback) => Value.TryGetValue(name, out var v) && v.Type == JTokenType.Boolean ? (bool)v : fallback;
        public JSONObject OptJSONObject(string name) => Value.TryGetValue(name, out var v) && v is JObject o ? new JSONObject(o) : null;
        public JSONArray OptJSONArray(string name) => Value.TryGetValue(name, out var v) && v is JArray a ? new JSONArray(a) : null;

        JToken Require(string name) =>
            Value.TryGetValue(name, out var v) && v.Type != JTokenType.Null ? v : throw new JSONException($"No value for {name}");

        public override string ToString() => Value.ToString(Formatting.None);
    }

    public class JSONArray : Java.Lang.Object
    {
        internal readonly JArray Value;

        public JSONArray() : this(new JArray()) { }

        internal JSONArray(JArray value)
        {
            Value = value;
        }

        public JSONArray Put(object value)
        {
            Value.Add(JsonValue.ToToken(value));
            return this;
        }

        public int Length() => Value.Count;

        public Java.Lang.Object Get(int index)
        {
            var item = index >= 0 && index < Value.Count ? Value[index] : throw new JSONException($"Index {index} out of range [0..{Value.Count})");
            // Numbers, booleans and strings come back as a Java string of their JSON text, not as
            // Android's boxed value.
            return item is JObject o ? new JSONObject(o) : item is JArray a ? (Java.Lang.Object)new JSONArray(a) : new Java.Lang.String(item.ToString(Formatting.None));
        }

        public JSONObject GetJSONObject(int index) => Get(index) as JSONObject ?? throw new JSONException($"Value at {index} is not a JSONObject.");

        public override string ToString() => Value.ToString(Formatting.None);
    }

    static class JsonValue
    {
        internal static JToken ToToken(object value) =>
            value is JSONObject o ? o.Value : value is JSONArray a ? (JToken)a.Value : value == null ? JValue.CreateNull() : JToken.FromObject(value);
    }
}
