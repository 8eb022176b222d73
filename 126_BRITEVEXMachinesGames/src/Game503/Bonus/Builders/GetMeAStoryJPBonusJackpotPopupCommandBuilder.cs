/*
 * Turns a ShowBonusJackpotPopup event into a command that shows the jackpot popup scene for the
 * win's Id, with its total as text.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
    public class
        GetMeAStoryJPBonusJackpotPopupCommandBuilder : IShowPopupCommandBuilder
    {
        public ICommandWithResult<Task> Build(IShowPopupCommandContext context,
            IShowPopupEventInfo showPopupEventInfo)
        {
            var eventData = (ShowPopupEventData) showPopupEventInfo;
            // A missing key leaves the value null, which the nullable casts below turn into 0.
            eventData.PopupData.TryGetValue("TotalWin", out var totalWin);
            eventData.PopupData.TryGetValue("Id", out var id);

            // The Id picks the scene file; e.g. Id 2 loads
            // bonus/win/jackpot/scene_jackpot2.object, and a missing Id loads scene_jackpot0.
            var showPopupCommand = new ShowUnitPopupCommand<SimpleFloatingWithTextPopup>(context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeWithTextCommand<SimpleFloatingWithTextPopup>(
                    "bonus/win/jackpot/scene_jackpot" + ((int?) id ?? 0) + ".object",
                    context.MachineUiFactory,
                    (double?) totalWin ?? 0, showPopupEventInfo), context.StopTokenSource);
            return showPopupCommand;
        }
    }
}
