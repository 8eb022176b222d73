/*
 * Shows a generic one-button error popup, with the standard oops title and a something-went-wrong
 * message, on the given controller's view context. The popup is disposed after the awaited show
 * task completes.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public class ShowSimpleErrorPopupCommand
    {
        #region Fields

        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;

        #endregion Fields

        #region Construction

        public ShowSimpleErrorPopupCommand(IOverlayFactory overlayFactory, UIFactory uiFactory)
        {
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
        }

        #endregion Construction

        public async Task Execute(ControllerBase controller)
        {
            // The popup is built before it is shown, so the factory lambda below returns this same
            // instance rather than creating a new one.
            var popup = _uiFactory.CreateAndInitialize<GenericPopup>().WithOneButton(AppResources.Popups_btnName_Ok, 
                AppResources.Popups_title_OopsEMark, AppResources.SomethingWentWrong);
            await controller.CreateAndShowPopup<GenericPopupResult, Monosyne.Scene.V3.AbstractNode>(_overlayFactory, () => popup, controller.ViewContext);
            // Disposal runs only after the awaited show task has completed.
            popup.DisposeIfNotNull();
        }
    }
}
