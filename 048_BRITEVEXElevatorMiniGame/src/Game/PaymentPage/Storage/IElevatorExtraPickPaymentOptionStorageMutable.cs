/*
 * Writable form of the extra pick payment storage, in which the model is also settable.
 */
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage
{
    internal interface IElevatorExtraPickPaymentOptionStorageMutable
    {
        PaymentPageTemplateOptionModel Model { get; set; }
        bool AllowPurchaseGemsFromOffer { get; set; }
    }
}
