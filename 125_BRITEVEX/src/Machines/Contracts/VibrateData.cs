/*
 * Packs the integer vibrate type into a one-entry event dictionary under the key VibrateType.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class VibrateData : IFastSerializable
    {
        public int VibrateType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "VibrateType", VibrateType }
            };
        }
    }
}
