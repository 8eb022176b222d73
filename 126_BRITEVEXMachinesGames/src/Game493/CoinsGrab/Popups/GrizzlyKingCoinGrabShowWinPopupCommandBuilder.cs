/*
 * Builds the command that shows the coin-grab win popup. It reads the total win and the
 * super-coin-grab flag from the event info and wraps a popup initialize command for the win scene.
 * That command goes inside a ShowUnitPopupCommand, which uses the context's controller, loading
 * overlay factory, stop token source and default showing behavior.
 */
namespace BRITEVEX.Machines.Games.Game493.CoinsGrab.Popups
{
    using System.Threading.Tasks;

    using Slots.Games.Common.Commands.Base;
    using Slots.Games.Common.ShowPopupComponent;
    using Slots.Games.Common.ShowPopupComponent.Contracts;

    public class GrizzlyKingCoinGrabShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        public ICommandWithResult<Task> Build(
            IShowPopupCommandContext context,
            IShowPopupEventInfo showPopupEventInfo)
        {
            // Only GrizzlyKingCoinGrabWinPopupEventInfo is accepted; any other event info throws
            // InvalidCastException.
            var eventInfo = (GrizzlyKingCoinGrabWinPopupEventInfo)showPopupEventInfo;
            return new ShowUnitPopupCommand<GrizzlyKingCoinGrabWinPopup>(context.Controller, context.LoadingOverlayFactory,
                new GrizzlyKingCoinGrabWinPopupInitializeCommand(
                    "slot/popups/coinGrab/win.object", 
                    eventInfo.TotalWin, 
                    eventInfo.IsSuperCoinGrab, 
                    context.MachineUiFactory,
                    eventInfo), context.StopTokenSource, context.DefaultShowingBehavior);
        }
    }
}
