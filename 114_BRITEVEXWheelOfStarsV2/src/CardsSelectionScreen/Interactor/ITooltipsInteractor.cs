/*
 * Supplies tooltip values: the target superstar count, the coin prize of each of three wheels, an
 * archive flag and a has-cards check.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor
{
    public interface ITooltipsInteractor
    {
        int GetTargetSuperStarsCount();
        double GetFirstWheelCoinsPrize();
        double GetSecondWheelCoinsPrize();
        double GetThirdWheelCoinsPrize();
        bool IsArchive { get; }
        bool IsHaveAnyCards();
    }
}
