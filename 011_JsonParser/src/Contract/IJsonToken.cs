using System;
using System.Collections;
using System.Collections.Generic;
using JsonParser.Enums;

namespace JsonParser.Contract
{
    public interface IJsonToken : IEnumerable<IJsonToken>
    {
        /// <summary>
        /// A property name for objects or an integer position for arrays; null when nothing is
        /// found.
        /// </summary>
        IJsonToken this[object key] { get; }

        bool HasValues { get; }
        string Path { get; }
        JsonTokenType Type { get; }

        IJsonToken SelectToken(string path);
        object ToObject(Type objectType);
        T ToObject<T>();

        /// <summary>
        /// Converters are used for reading only, so any converter needed while writing throws.
        /// </summary>
        string ToString(Formatting formatting, params JsonConverterBase[] converters);

        /// <summary>
        /// gets the value of the specified key converted to a specific type
        /// </summary>
        T Value<T>(object key);
    }
}
