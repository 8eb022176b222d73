/*
 * Wraps Newtonsoft.Json's JsonConvert behind IDtoFormatter. Each method calls JsonConvert with
 * default settings and rethrows any failure as a DtoFormatterException that keeps the original as
 * its inner exception, so callers need to catch only one exception type.
 */
using System;
using Newtonsoft.Json;

namespace IXTALOR.Serialization.NewtonsoftJson
{
    public class JsonDtoFormatter : IDtoFormatter
    {
        public string Serialize(object value)
        {
            try
            {
                return JsonConvert.SerializeObject(value);
            }
            catch (Exception ex)
            {
                throw new DtoFormatterException("Failed to encode", ex);
            }
        }

        public T Deserialize<T>(string value)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(value);
            }
            catch (Exception ex)
            {
                // The message embeds the full input text and the target type, and the Type-based
                // overload below builds the same message.
                throw new DtoFormatterException($"Failed to deserialize string '{value}' to type {typeof(T)}", ex);
            }
        }

        public object Deserialize(Type type, string value)
        {
            try
            {
                return JsonConvert.DeserializeObject(value, type);
            }
            catch (Exception ex)
            {
                throw new DtoFormatterException($"Failed to deserialize string '{value}' to type {type}", ex);
            }
        }
    }
}
