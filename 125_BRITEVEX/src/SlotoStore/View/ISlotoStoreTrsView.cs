/*
 * Contract for showing loyalty availability, loyalty status and user level on a view.
 */
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.SlotoStore.View
{
    public interface ISlotoStoreTrsView
    {
        void SetLoyaltyAvailability(bool isAvailable);
        void SetLoyaltyStatus(LoyaltyStatus loyaltyStatus);
        void SetUserLevel(int userLevel);
    }
}
