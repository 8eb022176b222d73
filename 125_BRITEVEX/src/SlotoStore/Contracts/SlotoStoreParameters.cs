/*
 * Event-bus request arguments for opening the store: two integer values, an in-app id and the id
 * of the view context to open in.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoStore.Contracts
{
    public class SlotoStoreParameters : IFastDeserializable, IFastSerializable
    {
        public int TransactionSourceTypeValue;
        public int PaymentPageTabsValue;
        public string InAppId;
        public string ViewContextId;
        
        /// <summary>
        /// Keys match the field names exactly. Any missing key throws, and both ints must be boxed
        /// as int, not long.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            TransactionSourceTypeValue = (int)data["TransactionSourceTypeValue"];
            PaymentPageTabsValue = (int)data["PaymentPageTabsValue"];
            InAppId = (string)data["InAppId"];
            // SlotoStoreRootController looks this id up through its view context provider and
            // rejects the request if the id is unknown.
            ViewContextId = (string)data["ViewContextId"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "TransactionSourceTypeValue", TransactionSourceTypeValue },
                { "PaymentPageTabsValue", PaymentPageTabsValue },
                { "InAppId", InAppId },
                { "ViewContextId", ViewContextId }
            };
        }
    }
}
