// Stand-in for the framework's JSON helpers (SF.Common.Utils.JsonUtils): a config's values (a parsed JSON object) set on
// the target's public fields and properties of the same names (a name the target lacks is passed over), each value
// converted to the member's type.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace SF.Common.Utils
{
    public static class JsonUtils
    {
        private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        public static void SetFieldsFor(this object target, Dictionary<string, object> data)
        {
            if (target == null || data == null)
                return;
            var type = target.GetType();
            foreach (var pair in data)
            {
                var field = type.GetField(pair.Key, Members);
                if (field != null && !field.IsInitOnly)
                {
                    field.SetValue(target, Convert(pair.Value, field.FieldType));
                    continue;
                }

                var property = type.GetProperty(pair.Key, Members);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(target, Convert(pair.Value, property.PropertyType));
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            var token = value as JToken ?? JToken.FromObject(value);
            return token.ToObject(type);
        }
    }
}
