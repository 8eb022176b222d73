/*
 * Builds the command that shows the coin-grab welcome popup as a floating popup loaded from a
 * configurable object path.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Popups
{
    public class HappyLionCrackItWelcomeCoinGrabShowPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        public HappyLionCrackItWelcomeCoinGrabShowPopupCommandBuilder(
            string popupPath = "slot/popups/freespins/win/CoinGrab.object"
        ) {
            _popupPath = popupPath;
        }
        /// <summary>
        /// Wraps an initialize command for the popup path in a show command; controller, loading
        /// overlay, UI factory, stop token and showing behavior all come from the supplied context.
        /// </summary>
        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            return new BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ShowUnitPopupCommand<SimpleFloatingPopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<SimpleFloatingPopup>(
                    _popupPath,
                    context.MachineUiFactory,
                    showPopupEventInfo
                ),
                context.StopTokenSource,
                context.DefaultShowingBehavior
            );
        }
    }
}
