// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.IPromotionsView is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial interface IPromotionsView
    {
        global::BRITEVEX.Promotions.Contracts.View.ILevelPromotionView LevelPromotionView { get; }
        global::BRITEVEX.Promotions.Contracts.View.ILevelRushPromotionView LevelRushPromotionView { get; }
        global::BRITEVEX.Promotions.Contracts.View.ILevelRushRallyPromotionView LevelRushRallyPromotionView { get; }
        global::BRITEVEX.Promotions.Contracts.View.ISalePromotionView SalePromotionView { get; }
    }
}
