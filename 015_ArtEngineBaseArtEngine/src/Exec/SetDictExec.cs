/*
 * Holds the settings for a dictionary edit on the shared data builder: target name, key, path,
 * value, and an action that defaults to "new". GetJToken reads one child from a parsed JSON
 * container, by property name for an object or by index for an array.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using Newtonsoft.Json.Linq;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SetDictExec : BaseExec
    {
        private string _name;
        private string _key;
        private readonly IDataBuilder _builder;
        private readonly string _condition;
        private readonly string _action;
        private readonly string _value;
        private readonly string _path;
        private readonly bool _isDebug;

        public SetDictExec(string condition, string name, string action,
            string value, string key, string path,
            IDataBuilder builder, ExecInitContext initContext, bool isDebug = false)
            : base(initContext)
        {
            _condition = condition;
            _name = name;
            // Only an empty action string becomes "new"; a null action stays null.
            _action = action == string.Empty ? "new" : action;
            _value = value;
            _key = key;
            _path = path;
            _builder = builder;
            _isDebug = isDebug;
        }

        private static JToken GetJToken(object obj, string path)
        {
            var jObject = obj as JObject;
            if (jObject != null)
                return jObject.Value<JToken>(path);

            var jArray = obj as JArray;
            if (jArray != null)
                return jArray.Value<JToken>(path.Int());

            // Any other type, such as a plain JValue, throws here; a null obj throws a
            // NullReferenceException from GetType instead.
            throw new Exception($"No such case for {obj.GetType()}");
        }

        public override string ToString()
        {
            return
                $"SetDictExec _name:{_name}, _key:{_key}, condition:{_condition}, _action:{_action}, _value:{_value}, _path:{_path}, _isDebug:{_isDebug}";
        }
    }
}
