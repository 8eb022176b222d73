/*
 * Turns a popup event into a command that shows a floating text popup loaded from
 * "bonus/win/scene.object", handing it the event's total win along with the controller, loading
 * overlay factory and stop token from the context.
 */
using BRITEVEX.Machines.GetMeAStory.Bonus;
using BRITEVEX.Machines.GetMeAStory.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Cameras;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
    public class GetMeAStoryJPBonusWinPopupCommandBuilder : IShowPopupCommandBuilder
    {

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            // The event info must be a ShowPopupEventData, or the cast throws; a missing
            // "TotalWin" key leaves totalWin null.
            object totalWin;
            ((ShowPopupEventData)showPopupEventInfo).PopupData.TryGetValue("TotalWin", out totalWin);

            // The stored total win must be a boxed double, since unboxing any other numeric type
            // throws; a null value becomes 0 through GetValueOrDefault.
            return new ShowUnitPopupCommand<SimpleFloatingWithTextPopup>(context.Controller, context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeWithTextCommand<SimpleFloatingWithTextPopup>("bonus/win/scene.object", context.MachineUiFactory, ((double?)totalWin).GetValueOrDefault(), showPopupEventInfo),
                context.StopTokenSource);
        }
    }
}
