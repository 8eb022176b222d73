/*
 * Plays one jackpot wheel mini-game by running its controller in the caller's view context. Any
 * view result other than Error counts as success. On Error it marks restoring as needed in the
 * repository, then awaits the error popup controller before returning false.
 */
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.SagaJackpot.Controller;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.PrizePools;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using System.Threading.Tasks;

namespace BRITEVEX.SagaJackpot.Command
{
    public class SagaJackpotPlayMiniGameCommand
    {
        private readonly IControllerRunner _controllerRunner;
        private readonly IPrizePoolRepository _prizePoolRepository;

        public SagaJackpotPlayMiniGameCommand(IControllerRunner controllerRunner, IPrizePoolRepository prizePoolRepository)
        {
            _controllerRunner = controllerRunner;
            _prizePoolRepository = prizePoolRepository;
        }

        public async Task<bool> Execute(IControllerBase controller, string jackpotWheelId)
        {
            SagaJackpotViewResult result = await _controllerRunner.Run<SagaJackpotPlayMiniGameController, SagaJackpotPlayMiniGameControllerParameters, SagaJackpotViewResult>(
                controller,
                new SagaJackpotPlayMiniGameControllerParameters(jackpotWheelId),
                null,
                null,
                controller.ViewContext);

            // Only Error counts as failure; every other result value is treated as success.
            var isSuccessful = result != SagaJackpotViewResult.Error;

            if (!isSuccessful)
            {
                _prizePoolRepository.SetRestoringNeeded();

                // Awaited so the caller, such as the restoring loop, waits until the error popup
                // finishes; the popup's own result is ignored.
                await ShowErrorPopup(controller, controller.ViewContext);
            }

            return isSuccessful;
        }

        private Task<SagaJackpotViewResult> ShowErrorPopup(IControllerBase controller, IViewContext context)
        {
            return _controllerRunner.Run<SagaJackpotErrorPopupController, SagaJackpotViewResult>(
                controller,
                null,
                null,
                context);
        }
    }
}
