/*
 * Carries a request to buy with an optional currency: which currency, the cost and the view
 * context to show UI in. The root controller uses viewContextId to find the parent context for its
 * confirmation controller.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class PurchaseForOptionalCurrencyDto : IFastDeserializable, IFastSerializable
    {
        public int currencyId;
        public double cost;
        public string viewContextId;

        /// <summary>
        /// Keys are the field names; currencyId must be a boxed int and cost a boxed double, or the
        /// unboxing casts throw.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            currencyId = (int) data[nameof(PurchaseForOptionalCurrencyDto.currencyId)];
            cost = (double) data[nameof(PurchaseForOptionalCurrencyDto.cost)];
            viewContextId = (string) data[nameof(PurchaseForOptionalCurrencyDto.viewContextId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(PurchaseForOptionalCurrencyDto.currencyId), currencyId},
                {nameof(PurchaseForOptionalCurrencyDto.cost), cost},
                {nameof(PurchaseForOptionalCurrencyDto.viewContextId), viewContextId},
            };
        }
    }
}
