/*
 * Reads payment type, product name and cost for a started payment; cost must be a boxed double,
 * because an unboxing cast does not convert a stored int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class SlotoBucksPaymentStartedDto : IFastDeserializable
    {
        public string paymentType;
        public string mobileProductName;
        public double cost;

        public void Deserialize(IDictionary<string, object> data)
        {
            paymentType = (string)data["paymentType"];
            mobileProductName = (string)data["mobileProductName"];
            cost = (double)data["cost"];
        }
    }
}
