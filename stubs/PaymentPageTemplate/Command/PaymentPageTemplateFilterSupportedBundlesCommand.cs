// Stand-in for the payment page library's bundle filter (PaymentPageTemplate.Command): the page without the cards whose
// bundle kind the client does not support (holders left with no card go too); the Empty page stays Empty.
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.Command
{
    public class PaymentPageTemplateFilterSupportedBundlesCommand
    {
        public PaymentPageTemplateModel Execute(PaymentPageTemplateModel model, IReadOnlyCollection<PaymentPageTemplateCardType> supportedBundles)
        {
            if (model == null || model == PaymentPageTemplateModel.Empty)
                return PaymentPageTemplateModel.Empty;
            if (model.CardHolders == null)
                return model;
            model.CardHolders = model.CardHolders
                .Select(holder => new PaymentPageTemplateCardHolderModel
                {
                    PositionId = holder.PositionId,
                    Cards = holder.Cards.Where(card => supportedBundles.Contains(card.Type)).ToArray()
                })
                .Where(holder => holder.Cards.Length > 0)
                .ToArray();
            return model;
        }
    }
}
