/*
 * Reads the payment page type from an event dictionary; a missing key or a boxed value that is not
 * an int throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.StampCards.Contracts
{
    public class RemoveExtraBenefitsBoxStampsDto : IFastDeserializable
    {
        public int PaymentPageType;

        public void Deserialize(IDictionary<string,object> data)
        {
            PaymentPageType = (int)data[nameof(PaymentPageType)];
        }
    }
}
