/*
 * An event-bus result holding a flag, two price values and a view context id. It round-trips
 * through a dictionary keyed by the field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoStore.Contracts
{
    public class IsAnyOptionForOptionalCurrencyResult : IFastDeserializable, IFastSerializable
    {
        public bool Result;
        public double MinPrice;
        public string viewContextId;
        public double MinCost;

        /// <summary>
        /// Every key must be present with exactly its boxed type. MinPrice and MinCost must be
        /// boxed doubles, because a boxed int or float throws on unboxing. viewContextId may be
        /// null.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            Result = (bool)data["Result"];
            MinPrice = (double)data["MinPrice"];
            viewContextId = (string)data["viewContextId"];
            MinCost = (double)data["MinCost"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Result", Result },
                { "MinPrice", MinPrice },
                { "viewContextId", viewContextId },
                { "MinCost", MinCost }
            };
        }
    }
}
