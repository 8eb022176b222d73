/*
 * Internal contract with the same two async calls as the play-now interactor: a tutorial check and
 * step processing.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Tutorial.Service
{
	interface IElevatorMiniGameAsSkuPlayNowPopupTutorialService
	{
		Task<bool> HasCollectAndPlayTutorial();
		Task ProcessStep();
	}
}
