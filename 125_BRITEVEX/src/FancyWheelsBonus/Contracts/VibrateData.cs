/*
 * Event payload holding one vibration type, serialized as a single dictionary entry keyed
 * "VibrateType".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.FancyWheelsBonus.Contracts
{
    public class VibrateData : IFastSerializable
    {
        public int VibrateType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>() { { nameof(VibrateType), VibrateType } };
        }
    }
}
