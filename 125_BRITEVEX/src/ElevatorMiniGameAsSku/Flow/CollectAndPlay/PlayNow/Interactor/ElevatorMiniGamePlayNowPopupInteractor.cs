/*
 * Thin interactor that passes the play-now popup's tutorial calls to the tutorial service: whether
 * the collect-and-play tutorial applies, and processing its step.
 */
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Tutorial.Service;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Interactor
{
    internal class ElevatorMiniGamePlayNowPopupInteractor : IElevatorMiniGamePlayNowPopupInteractor
    {
        private readonly IElevatorMiniGameAsSkuPlayNowPopupTutorialService _tutorialService;

        public ElevatorMiniGamePlayNowPopupInteractor(IElevatorMiniGameAsSkuPlayNowPopupTutorialService tutorialService)
        {
            _tutorialService = tutorialService;
        }

        /// <summary>
        /// Returns the service's HasCollectAndPlayTutorial result unchanged.
        /// </summary>
        public async Task<bool> HasTutorial()
        {
            return await _tutorialService.HasCollectAndPlayTutorial();
        }

        public async Task ProcessTutorialStep()
        {
            await _tutorialService.ProcessStep();
        }
    }
}
