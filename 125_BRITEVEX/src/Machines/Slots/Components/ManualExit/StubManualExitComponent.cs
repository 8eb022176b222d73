/*
 * Variant of the manual exit component in which player exits do nothing: ManualExitEvent is
 * consumed without leaving, and Cancel is empty. The CloseMachine bus subscription inherited from
 * the base OnStart still exits to the default arena.
 */
using EventBus;
using Monosyne.Threading;
using SF.Common.Navigation;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;

namespace BRITEVEX.Machines.Slots.Components.ManualExit {
    public class StubManualExitComponent: ManualExitComponent {

        public StubManualExitComponent(IEventBusService eventBusService, INavigationStack navigationStack,
            IGamesProvider gamesProvider, IThreadEnvironment gameThreadEnvironment,
            IExitPopupAssistant exitPopupAssistant = null)
            : base(eventBusService, navigationStack, gamesProvider, gameThreadEnvironment, exitPopupAssistant) {
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e) {
            // disable exit
            switch (e) {
                case ManualExitEvent _:
                    // Returns true, so the event counts as handled and is not passed on.
                    return true;
            }
            return base.HandleEvent(e);
        }

        public override void Cancel() {
        }
    }
}
