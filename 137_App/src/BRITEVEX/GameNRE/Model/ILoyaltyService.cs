// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ILoyaltyService is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface ILoyaltyService
    {
        global::BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus SocialStatus { get; set; }
        dynamic Update(bool forceUpdate);
    }
}
