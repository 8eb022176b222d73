/*
 * Holds the stamp card and payment page type handed to the free stamps tutorial controller, which
 * copies both into its own fields.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.StampCards.Model;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsFreeStampsTutorialControllerParameters
    {
        public readonly StampCardModel CardModel;
        public readonly PaymentPageType PaymentPageType;

        public StampCardsFreeStampsTutorialControllerParameters(
            StampCardModel cardModel,
            PaymentPageType paymentPageType)
        {
            CardModel = cardModel;
            PaymentPageType = paymentPageType;
        }
    }
}
