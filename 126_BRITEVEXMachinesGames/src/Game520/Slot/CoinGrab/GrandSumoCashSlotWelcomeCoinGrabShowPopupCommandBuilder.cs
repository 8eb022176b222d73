/*
 * Builds the command that shows the coin grab welcome popup. Build wraps an initialize command for
 * the popup asset at the stored path in a unit popup command. The controller, loading overlay
 * factory, stop token source and default showing behavior all come from the supplied context.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Games.Game520.Slot.Popup;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    public class GrandSumoCashSlotWelcomeCoinGrabShowPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        /// <summary>
        /// The default points at the free spins win CoinGrab object. Pass another path to load a
        /// different asset with the same popup type.
        /// </summary>
        public GrandSumoCashSlotWelcomeCoinGrabShowPopupCommandBuilder( string popupPath = "slot/popups/freespins/win/CoinGrab.object" )
        {
            _popupPath = popupPath;
        }

        public ICommandWithResult<Task> Build( IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo )
        {
            return new ShowUnitPopupCommand<GrandSumoCoinGrabWelcomePopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<GrandSumoCoinGrabWelcomePopup>( _popupPath, context.MachineUiFactory, showPopupEventInfo ),
                context.StopTokenSource,
                context.DefaultShowingBehavior );
        }
    }
}
