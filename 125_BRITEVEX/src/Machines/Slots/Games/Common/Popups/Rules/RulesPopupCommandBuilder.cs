/*
 * Builds the command that shows a RulesPopup loaded from the given path. The command shows the
 * popup through the context's controller, loading overlay and stop token source. When the context
 * uses the global view context, it takes the context's default showing behavior; otherwise it uses
 * a snapshot with fade-back behavior.
 */
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.Popups.Rules
{
    public class RulesPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        public RulesPopupCommandBuilder(string popupPath)
        {
            _popupPath = popupPath;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var showingBehavior = context.IsUseGlobalViewContext
                ? context.DefaultShowingBehavior
                : ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotWithFadeBackShowingBehavior();

            var command = new ShowUnitPopupCommand<RulesPopup>(
                context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<RulesPopup>(_popupPath, context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource,
                showingBehavior);
            return command;
        }
    }
}
