/*
 * Reads payment type, product name, cost and transaction id for a successful payment; all four
 * keys are required and cost must be a boxed double, or the unboxing cast throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class SlotoBucksPaymentSuccessDto : IFastDeserializable
    {
        public string paymentType;
        public string mobileProductName;
        public double cost;
        public string transactionId;

        public void Deserialize(IDictionary<string, object> data)
        {
            paymentType = (string)data["paymentType"];
            mobileProductName = (string)data["mobileProductName"];
            cost = (double)data["cost"];
            transactionId = (string)data["transactionId"];
        }
    }
}
