/*
 * Shows the generic "something went wrong" error popup on a controller that is still starting or
 * running. Controllers in any other state get an already completed task and no popup. The popup is
 * built lazily by the UI factory and shown in the controller's view context with snapshot-back
 * showing behavior under its stop token.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;


namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenOopsPopupCommand
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;

        public OpenOopsPopupCommand(IOverlayFactory overlayFactory, UIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        public Task Execute(ControllerBase controller)
        {
            // Only the Starting and Started states let the popup open.
            if (controller.State != ControllerState.Starting && controller.State != ControllerState.Started)
                return Task.CompletedTask;

            return controller.CreateAndShowPopup(_overlayFactory,
                () => _uiFactory.CreateAndInitialize<GenericErrorPopup>().SomethingWentWrong(), controller.ViewContext,
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(), controller.StopToken);
        }
    }
}
