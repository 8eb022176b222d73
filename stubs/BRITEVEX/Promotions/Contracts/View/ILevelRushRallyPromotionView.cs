// Stand-in written from the program's callers: BRITEVEX.Promotions.Contracts.View.ILevelRushRallyPromotionView is used here but not held by this program.

namespace BRITEVEX.Promotions.Contracts.View
{
    public partial interface ILevelRushRallyPromotionView
    {
        void HideLevelRushRallyIndication();
        event global::System.Action RushRallyIndicationClicked;
        void SetLevelRashRallyProgress(float progress);
        void SetLevelRushRallyTimer(string timerStr);
        void SetRallyProgressActivity(bool enabled);
        void ShowLevelRushRallyIndication(bool isShowAnimation);
        void UpdateLevelsToFinishRally(int levelsToFinish);
    }
}
