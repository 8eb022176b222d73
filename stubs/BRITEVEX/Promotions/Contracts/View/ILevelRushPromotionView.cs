// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.ILevelRushPromotionView is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial interface ILevelRushPromotionView
    {
        void HideLevelRushIndication();
        event global::System.Action RushIndicationClicked;
        void ShowLevelRushIndication(bool isShowAnimation);
        void UpdateLevelsToFinish(int levelsToFinish);
        void UpdateTimeLeft(string timeLeft);
    }
}
