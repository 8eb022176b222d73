/*
 * Round-trips a jackpot wheel id through a one-entry dictionary keyed "JackpotWheelId".
 * Deserialize throws on a missing key or a non-string value, while a null value reads back as
 * null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SkuHandler.Contracts
{
    public class SagaJackpotPlayMiniGameData : IFastDeserializable, IFastSerializable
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
