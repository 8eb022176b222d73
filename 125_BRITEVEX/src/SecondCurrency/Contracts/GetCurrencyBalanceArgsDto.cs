/*
 * Event-bus request payload naming the currency whose balance is wanted, as an integer id
 * serialized under its field name.
 */
using System.Collections.Generic;

using EventBus.Events.Data;

namespace BRITEVEX.SecondCurrency.Contracts
{
    public class GetCurrencyBalanceArgsDto : IFastDeserializable, IFastSerializable
    {
        public int CurrencyId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Unboxing requires a boxed int exactly; a boxed long or other numeric type throws
            // InvalidCastException.
            CurrencyId = (int)data[nameof(CurrencyId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(CurrencyId), CurrencyId},
            };
        }
    }
}
