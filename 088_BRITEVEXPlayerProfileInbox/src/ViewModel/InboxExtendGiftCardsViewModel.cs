/*
 * Turns one payment-page option into the three values the extend-gift-cards offer shows: its cost,
 * the number of extra gift cards taken from its first additional-gift-card main benefit, and its
 * payment page id.
 */
using System.Linq;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.PlayerProfile.Inbox.ViewModel
{
    public class InboxExtendGiftCardsViewModel
    {
        public double Price { get; }
        public int AdditionalCardsAmount { get; }
        public int PaymentPageId { get; }

        public InboxExtendGiftCardsViewModel(PaymentPageTemplateOptionModel model)
        {
            Price = model.Cost;
            AdditionalCardsAmount = GetAdditionalCardsAmount(model);
            PaymentPageId = model.PaymentPageId;
        }

        /// <summary>
        /// Takes the first main benefit of type PaymentPageTemplateAdditionalGiftCardModel and
        /// returns its Delta as the number of extra cards.
        /// </summary>
        private static int GetAdditionalCardsAmount(PaymentPageTemplateOptionModel optionModel)
        {
            var additionalBenefit =
                optionModel.GetMainBenefits<PaymentPageTemplateAdditionalGiftCardModel>().FirstOrDefault();

            return additionalBenefit.Delta;
        }
    }
}
