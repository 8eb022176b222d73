/*
 * Event-bus payload that carries the view context id for opening the arena, converted to and from
 * a dictionary keyed by the field's name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
// ReSharper disable InconsistentNaming

namespace BRITEVEX.LevelRushRally.Contracts
{
    public class OpenLevelRushRallyArenaRequest : IFastDeserializable, IFastSerializable
    {
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Throws if the key is missing or the value is not a string, but a null value is
            // accepted.
            ViewContextId = (string)data[nameof(ViewContextId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(ViewContextId), ViewContextId }
            };
        }
    }
}
