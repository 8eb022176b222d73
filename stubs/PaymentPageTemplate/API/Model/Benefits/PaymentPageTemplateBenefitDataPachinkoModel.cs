// Stand-in for the payment page template library's pachinko benefit data (PaymentPageTemplate.API.Model.Benefits): the
// deluxe pack's sku data, handed back with its purchase, and the jackpot balls a heat pack gives (125/Pachinko reads them).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataPachinkoModel
    {
        [JsonProperty("skuData")]
        public JObject SkuData { get; set; }
    }

    public class PaymentPageTemplateBenefitDataPachinkoJackpotBallsModel
    {
        [JsonProperty("amount")]
        public int Amount { get; set; }
    }
}
