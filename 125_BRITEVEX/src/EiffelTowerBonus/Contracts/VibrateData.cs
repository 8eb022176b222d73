/*
 * Serializes a vibration request to a dictionary holding one entry, keyed by the field name
 * "VibrateType", for event-bus transport.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.EiffelTowerBonus.Contracts
{
    public class VibrateData : IFastSerializable
    {
        public int VibrateType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(VibrateType), VibrateType}
            };
        }
    }
}
