/*
 * Holds the answer to an optional-currency option query: a flag, minimum price and cost values and
 * a view context id, each stored under its own field name. The root controller shows the balance
 * when Result is true or the balance reaches half of MinCost.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class IsAnyOptionForOptionalCurrencyResult : IFastDeserializable, IFastSerializable
    {
        public bool Result;
        public double MinPrice;
        public string viewContextId;
        public double MinCost;

        /// <summary>
        /// Each cast unboxes to an exact type, so a value boxed as another type throws. For
        /// example, MinCost stored as a boxed int 100 would fail the double cast even though the
        /// number fits.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            Result = (bool) data[nameof(IsAnyOptionForOptionalCurrencyResult.Result)];
            MinPrice = (double) data[nameof(IsAnyOptionForOptionalCurrencyResult.MinPrice)];
            viewContextId = (string) data[nameof(IsAnyOptionForOptionalCurrencyResult.viewContextId)];
            MinCost = (double) data[nameof(IsAnyOptionForOptionalCurrencyResult.MinCost)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(IsAnyOptionForOptionalCurrencyResult.Result), Result},
                {nameof(IsAnyOptionForOptionalCurrencyResult.MinPrice), MinPrice},
                {nameof(IsAnyOptionForOptionalCurrencyResult.viewContextId), viewContextId},
                {nameof(IsAnyOptionForOptionalCurrencyResult.MinCost), MinCost},
            };
        }
    }
}
