// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.ILevelPromotionView is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial interface ILevelPromotionView
    {
        event global::System.Action LevelBoomBoostMeClicked;
        void ShowLevelBoomBadge();
        void UpdateLevelBoomBadge(string text);
    }
}
