// Written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.PopupCommandBuilderWithShowingBehavior is used here but not held by
// this program: the bingo machines' (452, 490) bonus popups: a popup of the given type from the given scene, shown with the given showing
// behavior.
using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public class PopupCommandBuilderWithShowingBehavior<T> : IShowPopupCommandBuilder
        where T : SF.Common.UI.PopupV3<Monosyne.Unit>, IStartable
    {
        private readonly string _pathSuffix;
        private readonly IShowingBehavior<AbstractNode> _behavior;

        public PopupCommandBuilderWithShowingBehavior(string pathSuffix, IShowingBehavior<AbstractNode> behavior)
        {
            _pathSuffix = pathSuffix;
            _behavior = behavior;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            return new ShowUnitPopupCommand<T>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<T>(_pathSuffix, context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource,
                _behavior);
        }
    }
}
