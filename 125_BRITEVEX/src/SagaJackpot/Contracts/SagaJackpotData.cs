/*
 * Carries one jackpot instance id through the event bus as a dictionary keyed by the field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.Contracts
{
    public class SagaJackpotData : IFastSerializable, IFastDeserializable
    {
        public string JackpotInstanceId;

        public void Deserialize(IDictionary<string, object> data)
        {
            JackpotInstanceId = (string)data[nameof(JackpotInstanceId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(JackpotInstanceId), JackpotInstanceId},
            };
        }
    }
}
