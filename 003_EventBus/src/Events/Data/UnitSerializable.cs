/*
 * Empty payload for requests and replies that carry no data: Serialize returns one shared static
 * dictionary with no entries, and Deserialize ignores whatever it is given, so the single Nothing
 * instance can serve both directions.
 */
using System.Collections.Generic;

namespace EventBus.Events.Data
{
    public class UnitSerializable : IFastSerializable, IFastDeserializable
    {
        public static readonly UnitSerializable Nothing = new UnitSerializable();

        private static readonly IDictionary<string, object> SerializedData = new Dictionary<string, object>();

        public IDictionary<string, object> Serialize()
        {
            return SerializedData;
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            
        }
    }
}
