using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.UI;
using Core.Controllers.Infra;

namespace BRITEVEX.SocialLift.Command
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

        /// <summary>
        /// Acts only while the controller is started; in any other state it returns an
        /// already-completed task and shows nothing. The popup call receives the controller's
        /// StopToken.
        /// </summary>
        public Task Execute(ControllerBase controller)
        {
            if (controller.State != ControllerState.Started)
            {
                return Task.CompletedTask;
            }

            return controller.CreateAndShowPopup<GenericPopupResult, AbstractNode>(
                    _overlayFactory, 
                    () => _uiFactory.CreateAndInitialize<BRITEVEX.CommonViews.Popups.GenericErrorPopup>().SomethingWentWrong(),
                    controller.ViewContext,
                    SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                    controller.StopToken);
        }
    }
}
