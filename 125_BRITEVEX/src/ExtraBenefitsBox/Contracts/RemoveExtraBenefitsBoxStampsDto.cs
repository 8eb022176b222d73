/*
 * Builds a one-key payload naming the payment page whose stamps to remove, using the
 * "PaymentPageType" key that ExtraBenefitsBoxStampsShownDto reads.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ExtraBenefitsBox.Contracts
{
    public class RemoveExtraBenefitsBoxStampsDto : IFastSerializable
    {
        public int PaymentPageType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "PaymentPageType", PaymentPageType },
            };
        }
    }
}
