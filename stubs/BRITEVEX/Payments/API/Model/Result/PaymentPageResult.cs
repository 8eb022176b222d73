// Stand-in for the framework's payment page result (BRITEVEX.Payments.API.Model.Result.PaymentPageResult): how a
// visit to the payment page ended: whether a purchase (or an offer shown instead) was handled, and what was bought. It
// goes over the event bus as the answer of a store's opening request.
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Payments.API.Model.Result
{
    public class PaymentPageResult : IFastDeserializable, IFastSerializable
    {
        public bool IsHandled { get; set; }

        public bool IsCoinsResult { get; set; }

        public bool IsGemsResult { get; set; }

        public bool IsBoosterResult { get; set; }

        public int BoosterType { get; set; }

        public void Deserialize(IDictionary<string, object> data)
        {
            IsHandled = (bool)data[nameof(IsHandled)];
            IsCoinsResult = (bool)data[nameof(IsCoinsResult)];
            IsGemsResult = (bool)data[nameof(IsGemsResult)];
            IsBoosterResult = (bool)data[nameof(IsBoosterResult)];
            BoosterType = (int)data[nameof(BoosterType)];
        }

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { nameof(IsHandled), IsHandled },
            { nameof(IsCoinsResult), IsCoinsResult },
            { nameof(IsGemsResult), IsGemsResult },
            { nameof(IsBoosterResult), IsBoosterResult },
            { nameof(BoosterType), BoosterType }
        };
    }
}
