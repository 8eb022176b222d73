/*
 * Exposes a single flag for whether rewards with bonuses are enabled during restoring.
 */
namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Interactor
{
	public interface IAlbumCompletedRestoringInteractor
	{
		bool IsRewardWithBonusesEnabled();
	}
}
