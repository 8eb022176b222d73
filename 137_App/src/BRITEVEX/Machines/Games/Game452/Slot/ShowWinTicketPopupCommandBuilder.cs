// Written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.ShowWinTicketPopupCommandBuilder is used here but not held by this
// program: the bingo machines' (452, 490) win-ticket popup, shown from the jackpot popup scene the machine names.
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public class ShowWinTicketPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string _jackpotPath;

        public ShowWinTicketPopupCommandBuilder(string jackpotPath)
        {
            _jackpotPath = jackpotPath;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            return new ShowUnitPopupCommand<SimpleFloatingPopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<SimpleFloatingPopup>(_jackpotPath, context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource);
        }
    }
}
