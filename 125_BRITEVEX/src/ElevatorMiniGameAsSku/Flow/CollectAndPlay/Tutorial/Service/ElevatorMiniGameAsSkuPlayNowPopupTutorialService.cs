/*
 * Wraps the tutorial service proxy for one tutorial key, held in CollectAndPlayTutorialType. One
 * method asks whether that tutorial is pending. The other advances it by a step and logs the
 * proxy's result.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;
using XLog;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Tutorial.Service
{
    internal class ElevatorMiniGameAsSkuPlayNowPopupTutorialService : IElevatorMiniGameAsSkuPlayNowPopupTutorialService
    {
        private const string CollectAndPlayTutorialType = "elevator_play_ask_popup";
        private readonly ITutorialServiceProxy _tutorialServiceProxy;

        public ElevatorMiniGameAsSkuPlayNowPopupTutorialService(ITutorialServiceProxy tutorialServiceProxy)
        {
            _tutorialServiceProxy = tutorialServiceProxy;
        }

        public async Task<bool> HasCollectAndPlayTutorial()
        {
            return await _tutorialServiceProxy.HasTutorial(CollectAndPlayTutorialType, false);
        }

        public async Task ProcessStep()
        {
            bool wasProcessed = await _tutorialServiceProxy.ProcessStep(CollectAndPlayTutorialType);
            // The proxy's result is only logged. A false result neither throws nor reaches the
            // caller, so callers cannot tell whether the step was processed.
            Log.Info($"Tutorial step was processed with result '{wasProcessed}'.");
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameAsSkuPlayNowPopupTutorialService));
    }
}
