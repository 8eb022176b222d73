// The program's own class, written from its callers (the show-popup component's default jackpot builder, machines 364, 430,
// 443): shows the reels-jackpot win popup with the won prize pool, formatted by the formatter given (the popup's own
// simple range format when none), from the scene GetPopupPath names (by default the won jackpot's own scene).
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;

namespace BRITEVEX.TextValueFormatter.Contracts
{
    public class JackpotShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly IValueFormatter _formatter;

        public JackpotShowWinPopupCommandBuilder(IValueFormatter formatter = null)
        {
            _formatter = formatter;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var info = (ReelsJackpotShowPopupEventInfo)showPopupEventInfo;
            return new ShowUnitPopupCommand<ReelsJackpotWinPopupBase>(context.Controller, context.LoadingOverlayFactory,
                new ReelsJackpotInitializeWinPopupCommand<ReelsJackpotWinPopupBase>(GetPopupPath(info), context.MachineUiFactory,
                    info.PrizePool, _formatter),
                context.StopTokenSource);
        }

        protected virtual string GetPopupPath(ReelsJackpotShowPopupEventInfo info)
        {
            return string.Format("slot/popups/jackpot{0}/scene.object", info.JackpotIndex);
        }
    }
}
