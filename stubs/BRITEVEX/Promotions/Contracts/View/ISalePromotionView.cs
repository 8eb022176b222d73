// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.ISalePromotionView is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial interface ISalePromotionView
    {
        void ChangeSale(bool isSale);
        void ChangeSpecial(bool isSpecial);
        event global::System.Action PersonalOfferCompleted;
        void SetSaleBtnDefault();
        void SetSpecialBtnDefault();
    }
}
