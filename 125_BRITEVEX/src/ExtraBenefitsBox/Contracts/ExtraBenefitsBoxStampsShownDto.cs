/*
 * Reads the payment page type from an event payload; the unboxing cast throws if the key is
 * missing or the value is not an int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ExtraBenefitsBox.Contracts
{
    public class ExtraBenefitsBoxStampsShownDto : IFastDeserializable
    {
        public int PaymentPageType;

        public void Deserialize(IDictionary<string, object> data)
        {
            PaymentPageType = (int)data["PaymentPageType"];
        }
    }
}
