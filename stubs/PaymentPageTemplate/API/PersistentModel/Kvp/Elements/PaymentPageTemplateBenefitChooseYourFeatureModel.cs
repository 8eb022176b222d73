// Stand-in for the payment page template library's choose-your-own-feature benefit data
// (PaymentPageTemplate.API.PersistentModel.Kvp.Elements): the free spins an option's benefit gives.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.PersistentModel.Kvp.Elements
{
    public class PaymentPageTemplateBenefitChooseYourFeatureModel
    {
        [JsonProperty("spinsAmount")]
        public long SpinsAmount { get; set; }
    }
}
