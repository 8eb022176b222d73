/*
 * Turns the mega-win popup off: spin responses are ignored, no event subscription is made, and the
 * popup step completes at once without creating a controller.
 */
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.Events.EventsData;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
	public class MegaWinNoPopupComponent : MegaWinPopupComponent
	{
        public MegaWinNoPopupComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory) : base(controllerFactory, loadingOverlayFactory)
        {
        }

        public override Task HandleEvent(SpinResponseEx current, SpinResponseEx previous) => Task.CompletedTask;

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// The base ShowPopup still dispatches MegaWinShownEvent when the controller is alive, so
        /// listeners get the event even though nothing was displayed.
        /// </summary>
        protected override Task ShowPopupInternal(WinType winType, double winAmount, SF.Common.UI.IViewContext viewContext = null)
        {
            return Task.FromResult(new Core.OperationResult<Monosyne.Unit>(Monosyne.Unit.Nothing));
        }
    }
}
