/*
 * Contract for types that fill their own state from a dictionary of values keyed by string.
 */
using System.Collections.Generic;

namespace EventBus.Events.Data
{
    public interface IFastDeserializable
    {
        void Deserialize(IDictionary<string, object> data);
    }
}
