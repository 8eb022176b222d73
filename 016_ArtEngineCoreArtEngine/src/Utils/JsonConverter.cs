using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ArtEngine.Core.ArtEngine.Utils
{
    /// <summary>
    /// Turns Newtonsoft JSON into plain dictionaries, arrays and primitives.
    /// </summary>
    public class JsonConverter
    {
        public Dictionary<string, object> ConvertToDictionary(JObject jObject)
        {
            var dictionary = jObject.ToObject<Dictionary<string, object>>();
            var result = new Dictionary<string, object>();
            foreach (var key in dictionary.Keys)
            {
                result.Add(key, ConvertFromJson(dictionary[key]));
            }
            return result;
        }

        public object ConvertFromJson(object value)
        {

            var jObject = value as JObject;
            if (jObject != null)
            {
                return ConvertToDictionary(jObject);
            }

            var jArray = value as JArray;
            if (jArray != null)
            {
                return ConvertToArray(jArray);
            }

            var jValue = value as JValue;
            if (jValue != null)
            {
                return jValue.Value;
            }

            // Plain long values become double; JValue contents are returned as they are.
            if (value is long)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }

            return value;
        }

        public object[] ConvertToArray(JArray jArray)
        {
            var list = new List<object>();

            for (int i = 0; i < jArray.Count; i++)
            {
                list.Add(ConvertFromJson(jArray[i]));
            }

            // A null item is recorded as object, so the list stays object[].
            var types = new List<Type>();

            types.AddRange(list.Select(item => item == null ? typeof(object) : item.GetType()).ToList());  //add all types contained from the array to the types list

            var distinct = types.Distinct().ToList();                  //eliminate duplicate types
            // When every item has one type listed in _arrayConverters, a typed array such as
            // string[] is returned; mixed lists stay object[].
            if (distinct.Count == 1)                                       //if there is only one type in the types list (i.e. all items in the array are the same type) 
            {
                var type = distinct[0];
                Func<object[], object> converter;
                if (_arrayConverters.TryGetValue(type, out converter))
                {
                    // The object[] cast works for string[] through array covariance, but int[],
                    // bool[] and other value-type arrays are not object[], so those lists
                    // stay object[].
                    return converter(list.ToArray()) as object[] ?? list.ToArray();         //convert the container array items to an array of the contained type
                }
            }
            return list.ToArray();
        }

        readonly Dictionary<Type, Func<object[], object>> _arrayConverters = new Dictionary<Type, Func<object[], object>>
        {
            {typeof(string), ConvertTo<string>},
            {typeof(int), ConvertTo<int>},
            {typeof(long), ConvertTo<long>},
            {typeof(bool), ConvertTo<bool>},
            {typeof(double), ConvertTo<double>},
            {typeof(float), ConvertTo<float>}
        };

        static T[] ConvertTo<T>(object[] arg)
        {
            return arg.OfType<T>().ToArray();         //convert the container array to an array of type Ts using the linq extension method 'OfType'
        }
    }
}
