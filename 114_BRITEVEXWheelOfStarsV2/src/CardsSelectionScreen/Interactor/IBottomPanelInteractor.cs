/*
 * Supplies the bottom panel with star and superstar counts, milestones, wheel ids and whether
 * choose-for-me is enabled.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    internal interface IBottomPanelInteractor
    {
        int GetTotalAvailableStarsCount();
        int GetInitialSuperStarsCount();
        int GetTargetSuperStarsCount();
        int[] GetMilestones();
        int GetWheelIdByIndex(int index);
        int GetSpecialWheelId();
        bool IsChooseForMeEnabled();
    }
}
