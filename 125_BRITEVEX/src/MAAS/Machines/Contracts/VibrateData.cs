/*
 * Serializes VibrateType into a one-entry dictionary under the key VibrateType for an event
 * payload.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.MAAS.Machines.Contracts
{
    public class VibrateData : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "VibrateType", VibrateType }
            };
        }

        public int VibrateType;
    }
}
