/*
 * Carries one jackpot wheel id through the event bus as a dictionary keyed by the field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.Contracts
{
    public class SagaJackpotPlayMiniGameData : IFastSerializable, IFastDeserializable
    {
        public string JackpotWheelId;

        public void Deserialize(IDictionary<string, object> data)
        {
            JackpotWheelId = (string)data[nameof(JackpotWheelId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(JackpotWheelId), JackpotWheelId}
            };
        }
    }
}
