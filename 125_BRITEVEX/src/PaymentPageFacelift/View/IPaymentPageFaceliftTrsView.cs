/*
 * Trs view setters for loyalty availability, a LoyaltyStatus and an int user level.
 */
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageFaceliftTrsView
    {
        void SetLoyaltyAvailability(bool isAvailable);

        void SetLoyaltyStatus(LoyaltyStatus loyaltyStatus);

        void SetUserLevel(int userLevel);
    }
}
