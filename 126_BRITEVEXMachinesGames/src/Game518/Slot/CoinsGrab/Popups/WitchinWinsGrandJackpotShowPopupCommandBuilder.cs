/*
 * Builds the command that shows the grand-jackpot popup. It reuses the shared floating-text
 * initializer with the configured grand-jackpot path and the prize pool amount from the event
 * info. Controller, loading overlay, stop token and showing behavior all come from the context, as
 * in the coin-grab win builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups
{
    public class WitchinWinsGrandJackpotShowPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly ISlotComponents518Configuration _configuration;

        public WitchinWinsGrandJackpotShowPopupCommandBuilder(
            ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            // The cast throws InvalidCastException for any other event info type, so whatever
            // raises this popup must pass a reels-jackpot event info.
            var grandJackpotPopupEventInfo = (ReelsJackpotShowPopupEventInfo)showPopupEventInfo;

            return new ShowUnitPopupCommand<SimpleFloatingWithTextPopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeWithTextCommand<SimpleFloatingWithTextPopup>(
                    _configuration.GrandJackpotPopupPath,
                    context.MachineUiFactory,
                    grandJackpotPopupEventInfo.PrizePool,
                    grandJackpotPopupEventInfo),
                context.StopTokenSource,
                context.DefaultShowingBehavior);
        }
    }
}
