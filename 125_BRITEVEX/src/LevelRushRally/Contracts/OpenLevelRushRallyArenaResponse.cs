/*
 * Event-bus payload that carries one bool result, stored in a dictionary under the field's name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

// ReSharper disable InconsistentNaming

namespace BRITEVEX.LevelRushRally.Contracts
{
    public class OpenLevelRushRallyArenaResponse : IFastDeserializable, IFastSerializable
    {
        public bool Result;

        public void Deserialize(IDictionary<string, object> data)
        {
            // A missing key throws, and so does any value that is not a boxed bool, null included.
            Result = (bool)data[nameof(Result)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(Result), Result }
            };
        }
    }
}
