/*
 * Contract for types that turn their own state into a dictionary of values keyed by string.
 */
using System.Collections.Generic;

namespace EventBus.Events.Data
{
    public interface IFastSerializable
    {
        IDictionary<string, object> Serialize();
    }
}
