/*
 * Event-bus reply payload carrying a single balance, serialized as a dictionary keyed by the field
 * name.
 */
using System.Collections.Generic;

using EventBus.Events.Data;

namespace BRITEVEX.SecondCurrency.Contracts
{
    public class CurrencyBalanceDto : IFastDeserializable, IFastSerializable
    {
        public double Balance;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The stored value must be a boxed double; a boxed int or float fails this unboxing
            // cast.
            Balance = (double)data[nameof(Balance)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Balance), Balance},
            };
        }
    }
}
