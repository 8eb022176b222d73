// Stand-in for the payment page library's card presenters contract (PaymentPageTemplate.Presenter): the card of a card
// holder shown on its view (ViewContainer); the player buys one of its options, opens its benefits or scrolls them.
using System;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.Presenter
{
    public interface IPaymentPageTemplateCardPresentersGroup
    {
        event Action<PaymentPageTemplateCardModel, PaymentPageTemplateOptionModel> BuyClicked;

        event Action BenefitsScrolling;

        event Action<PaymentPageTemplateCardModel> BenefitsOpened;

        ContainerNode ViewContainer { get; }

        /// <summary>Shows the holder's card (its first one) with its first option.</summary>
        void SetData(PaymentPageTemplateCardHolderModel holder);
    }
}
