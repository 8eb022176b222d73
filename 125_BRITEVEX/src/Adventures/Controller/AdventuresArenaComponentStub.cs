/*
 * Stands in for the adventures arena component with no behaviour. It exposes the same properties
 * and events, every lifecycle hook is empty and Controller returns the instance itself.
 * ComponentCompleted, OnHideUi and OnShowUi start with empty handlers, and nothing in this class
 * raises any event.
 */
using System;
using System.Threading;

using SF.Common.Controllers.Infra;

using BRITEVEX.Contracts.Arena;

namespace BRITEVEX.Adventures.Controller {
    public sealed class AdventuresArenaComponentStub : ControllerBase, ISlimArenaComponent {
        public CancellationToken ArenaStopToken { get; set; }

        public ArenaDestination ArenaDestination { get; set; }

        public ICanvasProvider Provider { get; set; }

        protected override void OnInitialize() {
        }

        protected override void OnStart() {
        }

        protected override void OnStop() {
        }

        protected override void OnDispose() {
        }

        public ControllerBase Controller {
            get { return this; }
        }

        public event Action<CancellationTokenSource> OnClose;

        public AdventuresArenaComponentStub() {
        }

        public event Action ComponentCompleted = () => { };
        public event Action OnHideUi = () => { };
        public event Action OnShowUi = () => { };
    }
}
