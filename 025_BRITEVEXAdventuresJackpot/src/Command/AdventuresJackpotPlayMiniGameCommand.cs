/*
 * Runs one jackpot wheel mini-game by creating a play-mini-game controller as a child of the given
 * controller and awaiting its bool result. A failed game marks the prize pool repository as
 * needing restoration, which the restoring command reads later. It then shows a generic error
 * popup before returning false.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.AdventuresJackpot.Controller;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;

namespace BRITEVEX.AdventuresJackpot.Command
{
    public class AdventuresJackpotPlayMiniGameCommand : IAdventuresJackpotPlayMiniGameCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUIFactory _uiFactory;
        private readonly IPrizePoolRepository _prizePoolRepository;

        public AdventuresJackpotPlayMiniGameCommand(IControllerFactory controllerFactory, 
            IOverlayFactory overlayFactory, IUIFactory uiFactory, 
            IPrizePoolRepository prizePoolRepository)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _prizePoolRepository = prizePoolRepository;
        }

        public async Task<bool> Execute([NotNull] IControllerBase controller, string jackpotWheelId, int priority,
            LaunchSource launchSource)
        {
            var result = await controller.CreateAndAddController<AdventuresJackpotPlayMiniGameController, bool>(
                _controllerFactory,
                _overlayFactory, 
                cf => cf.CreateEx<AdventuresJackpotPlayMiniGameController>(),
                c => c.WithData(jackpotWheelId,priority,launchSource));
            
            // A cancelled controller returns false without setting the restoring flag or showing
            // the error popup, unlike a game that finishes unsuccessfully.
            if (result.IsCancelled)
            {
                return false;
            }

            var isSuccessful = result.Result;
            if (!isSuccessful)
            {
                _prizePoolRepository.SetRestoringNeeded();
                await ShowErrorPopup(controller);
            }
            return isSuccessful;
        }
        
        /// <summary>
        /// The popup is shown in the parent's view context under the parent's stop token. Execute
        /// awaits it, so the result is returned only after the popup's show task ends.
        /// </summary>
        private Task ShowErrorPopup(IControllerBase controller)
        {
            var popup = _uiFactory.CreateAndInitialize<GenericErrorPopup>();
            popup.SomethingWentWrongExitEvteriaQuest();
            return controller.ViewContext.Show(popup, controller.StopToken);
        }
    }
}
