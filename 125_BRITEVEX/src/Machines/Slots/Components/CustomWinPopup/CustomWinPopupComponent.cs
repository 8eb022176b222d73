/*
 * A mega-win popup component that sends popup display through a CustomPopupCommand, so custom
 * popup assets and WinAmountFormatter are used when they are available. The command is built once
 * in the constructor and receives the component's current Scope on every show.
 */
using Autofac;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.TextValueFormatter.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.CustomWinPopup
{
    internal class CustomWinPopupComponent : MegaWinPopupComponent
    {
        /// <summary>
        /// May stay null; the popup then formats amounts with its shared default formatter.
        /// </summary>
        public IValueFormatter WinAmountFormatter;

        private readonly CustomPopupCommand _customPopupCommand;

        public CustomWinPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory, UIFactory uiFactory):
            base(controllerFactory, loadingOverlayFactory)
        {
            _customPopupCommand = new CustomPopupCommand(this, controllerFactory, loadingOverlayFactory, uiFactory);
        }

        protected override Task ShowPopupInternal(WinType winType, double winAmount, IViewContext viewContext = null)
        {
            // An explicit view context takes precedence; otherwise the component's own ViewContext
            // is used.
            return _customPopupCommand
                .WithScope(Scope)
                    .ShowPopup(winType, winAmount, GameId, viewContext ?? ViewContext, WinAmountFormatter);
        }
    }
}
