// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.ControllerWithNotifierBase is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class ControllerWithNotifierBase
    {
        public virtual void AddController(dynamic controller) { }
        public virtual global::Monosyne.Scene.V3.ContainerNode Canvas { get; set; }
        public virtual void DispatchDivingEvent(dynamic @default) { }
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        public virtual bool IsControllerAlive { get; set; }
        protected virtual void OnDisposeEx() { }
        protected virtual void OnInitializeEx() { }
        protected virtual global::System.Threading.Tasks.Task OnStartAsync() => default;
        protected virtual global::System.Threading.Tasks.Task OnStopAsync() => default;
        public virtual global::Autofac.ILifetimeScope Scope { get; set; }
        public virtual global::System.Threading.CancellationToken StopToken { get; set; }
    }
}
