/*
 * Carries a currency id over the event bus as a one-entry dictionary. Deserialize and Serialize
 * use the same key, "currencyId".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoStore.Contracts
{
    public class IsAnyOptionForOptionalCurrencyDto : IFastDeserializable, IFastSerializable
    {
        public int currencyId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            // Throws if the key is missing or if the boxed value is not exactly an int.
            currencyId = (int)data["currencyId"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "currencyId", currencyId }
            };
        }
    }
}
