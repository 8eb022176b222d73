/*
 * Declares the object-token contract with name lookup, property listing and path selection. It
 * also declares the name and value pair that the listing yields, and the abstract converter base
 * whose Read gets an object token plus a serializer wrapper.
 */
using System;
using System.Collections.Generic;

namespace JsonParser.Contract
{
    public interface IJsonObject : IJsonToken
    {
        IJsonToken this[string propertyName] { get; }

        IJsonToken GetValue(string propertyName);

        IEnumerable<IJsonProperty> Properties();
        
        IJsonToken SelectToken(string path, bool errorWhenNoMatch);
    }

    public interface IJsonProperty
    {
        string Name { get; }

        IJsonToken Value { get; }
    }

    public abstract class JsonConverterBase
    {
        public abstract object Read(IJsonObject reader, Type objectType, object existingValue,
            IJsonSerializerWrapper serializer);

        public abstract bool CanConvert(Type objectType);

        /// <summary>
        /// Defaults to true, so a converter takes part in reading unless it overrides this.
        /// </summary>
        public virtual bool CanRead => true;
    }
}
