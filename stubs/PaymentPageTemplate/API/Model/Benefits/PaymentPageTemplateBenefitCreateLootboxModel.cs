// Stand-in for the payment page template library's loot-box benefit data (PaymentPageTemplate.API.Model.Benefits):
// the kind of box an option creates.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitCreateLootboxModel : PaymentPageTemplateBenefitDataModelBase
    {
        [JsonProperty("boxType")]
        public string BoxType { get; set; }
    }
}
