/*
 * Internal contract to ask asynchronously whether a tutorial exists and to process its step.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Interactor
{
	interface IElevatorMiniGamePlayNowPopupInteractor
	{
		Task<bool> HasTutorial();
		Task ProcessTutorialStep();
	}
}
