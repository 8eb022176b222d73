// Stand-in for the framework's current view context (SF.Common.View.Communication.ObservableViewContext): the screen on
// top is the machine screen's view context (the lobby is not in the build); views may be shown on it unless the
// screen says otherwise (CanViewContextShow is set false while it cannot show, e.g. during loading).
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.UI;

namespace SF.Common.View.Communication
{
    public class ObservableViewContext : IObservableViewContext
    {
        public ObservableViewContext(IObservableMachineViewContext machineViewContext)
        {
            ViewContext = machineViewContext.ViewContext;
        }

        public IViewContext ViewContext { get; }

        public bool CanViewContextShow { get; set; } = true;

        /// <summary>The machine screen's view context is attached to its game.</summary>
        public SF.Common.GameState.ApplicationState ViewContextApplicationState { get; set; } =
            SF.Common.GameState.ApplicationState.Attached;

        /// <summary>The machine screen stays on top, so its view context does not change.</summary>
        public event System.Action ViewContextChanged
        {
            add { }
            remove { }
        }
    }

    public class ObservableViewContextModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ObservableViewContext>().AsSelf().As<IObservableViewContext>().SingleInstance();
        }
    }
}
