/*
 * Recursively turns Newtonsoft JObject and JArray values into Dictionary<string, object> and
 * object[], narrowing JSON integers to int when they fit. ConvertFromJson dispatches on the
 * runtime type. ConvertToDictionary and ConvertToArray call back into it for every member.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Chips.Net
{
    public class JsonConverter
    {
        public Dictionary<string, object> ConvertToDictionary(JObject jObject)
        {
            Dictionary<string, object> data = jObject.ToObject<Dictionary<string, object>>();
            Dictionary<string, object> resultData = new Dictionary<string, object>();

            foreach (var key in data.Keys)
            {
                resultData.Add(key, ConvertFromJson(data[key]));
            }

            return resultData;
        }

        public object ConvertFromJson(object value)
        {
            if (value is JObject)
                return ConvertToDictionary(value as JObject);
            if (value is JArray)
                return ConvertToArray(value as JArray);
            // Integers arrive as long: 5 becomes int 5, while 3000000000 exceeds int.MaxValue and
            // becomes a double.
            if (value is long)
            {
                long intValue = (long) value;
                if (intValue >= int.MinValue && intValue <= int.MaxValue)
                {
                    return System.Convert.ToInt32(value);
                }

                return System.Convert.ToDouble(value);
            }

            return value;
        }

        public object[] ConvertToArray(JArray jArray)
        {
            object[] array = new object[jArray.Count];
            for (int i = 0; i < jArray.Count; i++)
            {
                // Array elements are unwrapped from JValue first so the long check can apply to
                // them; strings, doubles and other values pass through unchanged.
                array[i] = ConvertFromJson(jArray[i] is JValue ? ((JValue) jArray[i]).Value : jArray[i]);
            }

            return array;
        }
    }
}
