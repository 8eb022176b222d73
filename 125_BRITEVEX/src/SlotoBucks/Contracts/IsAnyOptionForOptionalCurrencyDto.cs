/*
 * Carries the currency id for an IsAnyOptionForOptionalCurrency request, written to and read from
 * a dictionary under the key "currencyId".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class IsAnyOptionForOptionalCurrencyDto : IFastDeserializable, IFastSerializable
    {
        public int currencyId;
        
        /// <summary>
        /// The direct cast unboxes, so the stored value must be a boxed int; a missing key throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            currencyId = (int) data[nameof(IsAnyOptionForOptionalCurrencyDto.currencyId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(IsAnyOptionForOptionalCurrencyDto.currencyId), currencyId},
            };
        }
    }
}
