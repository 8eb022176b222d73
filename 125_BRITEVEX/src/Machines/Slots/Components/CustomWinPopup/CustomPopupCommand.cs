/*
 * Shows the mega-win controller with a custom popup factory for a win popup component. WithScope
 * should be called before ShowPopup so the controller is created in the caller's current lifetime
 * scope. The returned task comes from the owner's CreateAndAddControllerWithScope. The controller
 * is set up with the win type, amount and game id, and given a CustomWinPopupFactory built from
 * the owner's MachinesUIFactory, the UI factory and the supplied amount formatter.
 */
using Autofac;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.TextValueFormatter.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.CustomWinPopup
{
    internal class CustomPopupCommand
    {
        private readonly MegaWinPopupComponent _owner;
        private readonly ControllerFactory _controllerFactory;
        private readonly InvisibleOverlayFactory _loadingOverlayFactory;
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Replaced by every WithScope call, so ShowPopup uses whichever scope was set last.
        /// </summary>
        private ILifetimeScope _scope;

        public CustomPopupCommand(MegaWinPopupComponent owner, ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory, UIFactory uiFactory)
        {
            _owner = owner;
            _controllerFactory = controllerFactory;
            _loadingOverlayFactory = loadingOverlayFactory;
            _uiFactory = uiFactory;
        }

        public CustomPopupCommand WithScope(ILifetimeScope scope)
        {
            _scope = scope;
            return this;
        }

        public Task ShowPopup(WinType winType, double winAmount, int gameId, IViewContext viewContext, IValueFormatter winAmountFormatter)
        {
            return _owner.CreateAndAddControllerWithScope<Controllers.Popups.MegaWin.MegaWinController, Unit>(_controllerFactory,
                _loadingOverlayFactory,
                _scope,
                c =>
                {
                    c.WinType = winType;
                    c.Amount = winAmount;
                    c.GameId = gameId;
                    // A new factory is built for each popup, so the formatter passed to this call
                    // is the one that takes effect.
                    c.PopupFactory = new CustomWinPopupFactory(_owner.MachinesUIFactory, _uiFactory, winAmountFormatter);
                },
                null,
                viewContext
            );
        }
    }
}
