// Stand-in for the payment page template library's calendar-event benefit data (PaymentPageTemplate.API.Model.Benefits):
// how many days of the event an option gives.
using Newtonsoft.Json;

namespace PaymentPageTemplate.API.Model.Benefits
{
    public class PaymentPageTemplateBenefitDataCalendarEventModel : PaymentPageTemplateBenefitDataModelBase
    {
        [JsonProperty("amount")]
        public int Amount { get; set; }
    }
}
