// Stand-in for the framework's current view context (SF.Common.View.Communication.ObservableViewContext): the screen on
// top is the machine screen's view context (the lobby is not in the build); views may be shown on it unless the
// screen says otherwise (CanViewContextShow is set false while it cannot show, e.g. during loading); the screen's state
// is set by the screens (the lobby after sign-in by StartupLogin, a machine ready or closed by the machines host), and its
// change raised.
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

        private SF.Common.GameState.ApplicationState _state = SF.Common.GameState.ApplicationState.Attached;

        /// <summary>The machine screen's view context is attached to its game; the screen sets its state (a machine
        /// ready, closed), and a change is told to ViewContextChanged.</summary>
        public SF.Common.GameState.ApplicationState ViewContextApplicationState
        {
            get => _state;
            set
            {
                if (_state == value)
                    return;
                _state = value;
                ViewContextChanged();
            }
        }

        /// <summary>The machine screen stays on top; its state changed.</summary>
        public event System.Action ViewContextChanged = () => { };
    }

    public class ObservableViewContextModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ObservableViewContext>().AsSelf().As<IObservableViewContext>().SingleInstance();
        }
    }
}
