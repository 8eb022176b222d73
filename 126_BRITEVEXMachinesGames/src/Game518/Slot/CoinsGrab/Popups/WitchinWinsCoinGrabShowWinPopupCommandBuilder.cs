/*
 * Builds the command that shows the coin-grab total-win popup. The event info supplies the amount,
 * and the configuration supplies the popup's resource path. The context supplies the controller,
 * loading overlay factory, stop token and default showing behavior.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups
{
    public class WitchinWinsCoinGrabShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly ISlotComponents518Configuration _configuration;

        public WitchinWinsCoinGrabShowWinPopupCommandBuilder(
            ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            // The cast throws InvalidCastException unless the event was raised with the coin-grab
            // win event info, so whatever raises this popup must pass that type.
            var eventInfo = (WitchinWinsCoinGrabWinPopupEventInfo)showPopupEventInfo;

            return new ShowUnitPopupCommand<SimpleFloatingWithTextPopup>(context.Controller,
                context.LoadingOverlayFactory,
                new WitchinWinsCoinGrabWinPopupInitializeCommand(
                    _configuration.WinCoinGrabPopupPath,
                    eventInfo.TotalWin, 
                    context.MachineUiFactory,
                    eventInfo),
                context.StopTokenSource,
                context.DefaultShowingBehavior);
        }
    }
}
