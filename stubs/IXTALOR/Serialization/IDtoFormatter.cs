// Stand-in for the real-time library's (IXTALOR) DTO formatter contract: DTOs to and from text.
using System;

namespace IXTALOR.Serialization
{
    /// <summary>Errors are thrown as DtoFormatterException.</summary>
    public interface IDtoFormatter
    {
        string Serialize(object value);

        T Deserialize<T>(string value);

        object Deserialize(Type type, string value);
    }
}
