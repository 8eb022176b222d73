/*
 * Converts a loosely typed value into T. Null gives default(T), and a JObject is converted
 * directly. Anything else is turned to text with ToString and parsed as JSON, so a string holding
 * JSON converts.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.BonusGame.Common
{
    public static class BonusGameExtensions
    {
        public static T ToObject<T>(this object info)
        {
            if (info == null)
                return default(T);

            var jObject = info as JObject;
            if (jObject != null)
                return jObject.ToObject<T>();

            return JsonConvert.DeserializeObject<T>(info.ToString());
        }
    }
}
