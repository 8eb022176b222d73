/*
 * Reads the payload of a failed payment: payment type, product name, transaction id, cost and
 * error text. All five keys are required, and cost must be a boxed double, so an int or decimal
 * stored there throws InvalidCastException rather than converting.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class SlotoBucksPaymentFailedDto : IFastDeserializable
    {
        public string paymentType;
        public string mobileProductName;
        public string transactionId;
        public double cost;
        public string paymentError;

        public void Deserialize(IDictionary<string, object> data)
        {
            paymentType = (string)data["paymentType"];
            mobileProductName = (string)data["mobileProductName"];
            transactionId = (string)data["transactionId"];
            cost = (double)data["cost"];
            paymentError = (string)data["paymentError"];
        }
    }
}
