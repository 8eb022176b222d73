/*
 * Reports whether rewarding with bonuses is enabled for restoring.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Interactor
{
    public interface ISetCompletionRestoringInteractor
    {
        bool IsRewardWithBonusesEnabled();
    }
}
