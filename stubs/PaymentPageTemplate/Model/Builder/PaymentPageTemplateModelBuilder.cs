// Stand-in for the payment page library's model builder (PaymentPageTemplate.Model.Builder): the page model of a server's
// page answer: its options (those of its cards when it lists none apart), card holders by position and look; no answer
// is the Empty page.
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Api.Response;

namespace PaymentPageTemplate.Model.Builder
{
    public class PaymentPageTemplateModelBuilder : IPaymentPageTemplateModelBuilder
    {
        public PaymentPageTemplateModel Build(PaymentPageTemplateGetPageResponseDto dto)
        {
            if (dto == null)
                return PaymentPageTemplateModel.Empty;
            var holders = (dto.CardHolders ?? new PaymentPageTemplateCardHolderModel[0]).OrderBy(holder => holder.PositionId).ToArray();
            var options = dto.Options != null && dto.Options.Length > 0
                ? dto.Options
                : holders.SelectMany(holder => holder.Cards).SelectMany(card => card.Options).ToArray();
            return new PaymentPageTemplateModel
            {
                Options = options.ToList(),
                CardHolders = holders,
                DynamicUi = dto.DynamicUi ?? new PaymentPageTemplateDynamicUiModel()
            };
        }
    }
}
