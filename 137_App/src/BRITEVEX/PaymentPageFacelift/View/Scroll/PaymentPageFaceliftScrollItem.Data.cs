using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    public partial class PaymentPageFaceliftScrollItem
    {
        /// <summary>Shows the card holder's card (the item's Id is its position's).</summary>
        public void SetData(PaymentPageTemplateCardHolderModel model, int role)
        {
            _cardHolder = model;
            Id = string.Format(IdFormat, model.PositionId);
            _singleCardPresenters.SetData(model);
        }
    }
}
