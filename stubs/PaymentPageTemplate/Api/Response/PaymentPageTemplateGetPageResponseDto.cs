// Stand-in for the payment page library's page answer (PaymentPageTemplate.Api.Response.PaymentPageTemplateGetPageResponseDto):
// a payment page as the server sends it (its options, card holders and look), which the model builder turns into the
// page model.
using Newtonsoft.Json;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.Api.Response
{
    public class PaymentPageTemplateGetPageResponseDto
    {
        [JsonProperty("options")]
        public PaymentPageTemplateOptionModel[] Options { get; set; }

        [JsonProperty("cardHolders")]
        public PaymentPageTemplateCardHolderModel[] CardHolders { get; set; }

        [JsonProperty("dynamicUi")]
        public PaymentPageTemplateDynamicUiModel DynamicUi { get; set; }
    }
}
