/*
 * Contract for reading a typed value from a stream and writing any object as text.
 */
using System.IO;

namespace JsonParser.Contract
{
    public interface IJsonSerializerWrapper
    {
        T Deserialize<T>(StreamReader reader);
        void Serialize(TextWriter textWriter, object value);
    }
}
