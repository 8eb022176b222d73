/*
 * A plain shared holder for the extra-pick payment option and the one-shot flag that allows buying
 * gems through an offer.
 */
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage
{
    internal class ElevatorExtraPickPaymentOptionStorage : IElevatorExtraPickPaymentOptionStorage, IElevatorExtraPickPaymentOptionStorageMutable
    {
        public PaymentPageTemplateOptionModel Model { get; set; }
        public bool AllowPurchaseGemsFromOffer { get; set; }
    }
}
