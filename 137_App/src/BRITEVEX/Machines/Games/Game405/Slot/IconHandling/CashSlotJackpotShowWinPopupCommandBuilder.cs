// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game405.Slot.IconHandling.CashSlotJackpotShowWinPopupCommandBuilder
// is used here but not held by this program: the reels-jackpot win popup, a simple popup whose scene is named by the won
// jackpot (the machine's jackpot names, by the event's jackpot index), as machine 480's grand jackpot popup finds its scene.
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game405.Slot.IconHandling
{
    public class CashSlotJackpotShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string[] _jackpotsNames;

        public CashSlotJackpotShowWinPopupCommandBuilder(string[] jackpotsNames)
        {
            _jackpotsNames = jackpotsNames;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var info = (ReelsJackpotShowPopupEventInfo)showPopupEventInfo;
            return new ShowUnitPopupCommand<SimpleFloatingPopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<SimpleFloatingPopup>($"slot/popups/jackpotWin/{_jackpotsNames[info.JackpotIndex]}.object", context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource);
        }
    }
}
