// Stand-in for the payment page template library's doors tickets benefit data (PaymentPageTemplate.API.Model.Benefits).
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataDoorsTicketsModel
    {
        [JsonProperty("ticketsAmount")]
        public long TicketsAmount { get; set; }
    }
}
