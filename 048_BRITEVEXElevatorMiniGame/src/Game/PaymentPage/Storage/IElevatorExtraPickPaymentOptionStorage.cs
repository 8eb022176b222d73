/*
 * Read access to the extra pick payment model, plus a settable gems-from-offer flag.
 */
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage
{
    internal interface IElevatorExtraPickPaymentOptionStorage
    {
        PaymentPageTemplateOptionModel Model { get; }
        bool AllowPurchaseGemsFromOffer { get; set; }
    }
}
