/*
 * The free-fall version of the custom win popup component. It behaves like CustomWinPopupComponent
 * but extends FreeFallMegaWinPopupComponent, so it keeps that base's behaviour while sending popup
 * display through CustomPopupCommand.
 */
using Autofac;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.TextValueFormatter.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.CustomWinPopup
{
    internal class FreeFallCustomWinPopupComponent : FreeFallMegaWinPopupComponent
    {
        public IValueFormatter WinAmountFormatter;

        private readonly CustomPopupCommand _customPopupCommand;

        public FreeFallCustomWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory, UIFactory uiFactory):
            base(controllerFactory, loadingOverlayFactory)
        {
            _customPopupCommand = new CustomPopupCommand(this, controllerFactory, loadingOverlayFactory, uiFactory);
        }

        protected override Task ShowPopupInternal(WinType winType, double winAmount, IViewContext viewContext = null)
        {
            // Scope is read at show time, and the caller's view context falls back to the
            // component's ViewContext.
            return _customPopupCommand
                .WithScope(Scope)
                .ShowPopup(winType, winAmount, GameId, viewContext ?? ViewContext, WinAmountFormatter);
        }
    }
}
