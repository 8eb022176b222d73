using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    /// <summary>
    /// Reports how a purchase confirmation ended through two independent flags. The root controller
    /// returns both as false when it cannot find a view context.
    /// </summary>
    public class PurchaseForOptionalCurrencyResult : IFastDeserializable, IFastSerializable
    {
        public bool Cancelled;
        public bool Accepted;

        /// <summary>
        /// Each key must hold a boxed bool; a missing key throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            Cancelled = (bool) data[nameof(PurchaseForOptionalCurrencyResult.Cancelled)];
            Accepted = (bool) data[nameof(PurchaseForOptionalCurrencyResult.Accepted)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(PurchaseForOptionalCurrencyResult.Cancelled), Cancelled},
                {nameof(PurchaseForOptionalCurrencyResult.Accepted), Accepted},
            };
        }
    }
}
