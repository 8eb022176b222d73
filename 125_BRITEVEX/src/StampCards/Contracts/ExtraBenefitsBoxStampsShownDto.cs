/*
 * Event payload that carries the payment page type as an int; nameof makes the dictionary key
 * follow the field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.StampCards.Contracts
{
    public class ExtraBenefitsBoxStampsShownDto : IFastSerializable
    {
        public int PaymentPageType;
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(PaymentPageType), PaymentPageType }
            };
        }
    }
}
