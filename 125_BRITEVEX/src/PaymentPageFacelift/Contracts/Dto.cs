/*
 * Data objects exchanged over the event bus, each converting itself to and from a string-keyed
 * dictionary whose keys are the field names from nameof. Serialize and Deserialize must list the
 * same fields. Deserialize indexes and casts each value directly, so a missing key throws
 * KeyNotFoundException and a value of another boxed type throws InvalidCastException.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PaymentPageFacelift.Contracts
{
    public class IsAnyOptionForOptionalCurrencyDto : IFastDeserializable, IFastSerializable
    {
        public int currencyId;
        public void Deserialize(IDictionary<string, object> data)
        {
            // The unboxing cast needs the stored value to be exactly an int. A boxed long, for
            // example, would fail here.
            currencyId = (int)data[nameof(currencyId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {nameof(currencyId), currencyId}
            };
        }
    }

    /// <summary>
    /// Carries the answer together with minimum price and cost values and a view context
    /// identifier. All four keys must be present when deserializing.
    /// </summary>
    public class IsAnyOptionForOptionalCurrencyResult : IFastDeserializable, IFastSerializable
    {
        public bool Result;
        public double MinPrice;
        public string viewContextId;
        public double MinCost;

        public void Deserialize(IDictionary<string, object> data)
        {
            Result = (bool)data[nameof(Result)];
            MinPrice = (double)data[nameof(MinPrice)];
            viewContextId = (string)data[nameof(viewContextId)];
            MinCost = (double)data[nameof(MinCost)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { nameof(Result), Result },
                { nameof(MinPrice), MinPrice },
                { nameof(viewContextId), viewContextId },
                { nameof(MinCost), MinCost }
            };
        }
    }

    /// <summary>
    /// Enum-like values travel as plain ints here. Renaming any field changes its dictionary key
    /// and breaks whichever side still uses the old name.
    /// </summary>
    public class SlotoStoreParameters : IFastDeserializable, IFastSerializable
    {
        public int TransactionSourceTypeValue;
        public int PaymentPageTabsValue;
        public string InAppId;
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            TransactionSourceTypeValue = (int)data[nameof(TransactionSourceTypeValue)];
            PaymentPageTabsValue = (int)data[nameof(PaymentPageTabsValue)];
            InAppId = (string)data[nameof(InAppId)];
            ViewContextId = (string)data[nameof(ViewContextId)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { nameof(TransactionSourceTypeValue), TransactionSourceTypeValue },
                { nameof(PaymentPageTabsValue), PaymentPageTabsValue },
                { nameof(InAppId), InAppId },
                { nameof(ViewContextId), ViewContextId },
            };
        }
    }
}
