// Stand-in for the framework's machine view context (SF.Common.View.ObservableMachineViewContext): the machine screen's
// view context, over a node of the game that the machine's views are shown on (the machine screen is not in the build,
// so it is one node for the program).
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Scene.V3;

namespace SF.Common.View
{
    public class ObservableMachineViewContext : IObservableMachineViewContext, BRITEVEX.Machines.Slots.Components.IObservableMachineViewContextMutator
    {
        public ObservableMachineViewContext(Monosyne.Game game)
        {
            var canvas = new ContainerNode(game) { Id = "MachineView" };
            canvas.Initialize();
            ViewContext = new ViewContext(canvas, "MachineViewContext");
        }

        public ViewContext ViewContext { get; }

        /// <summary>The running machine's game view context (set by its view context component while it runs; none in the
        /// lobby). Held only: nothing in the build reads it back.</summary>
        public SF.Common.UI.IViewContext GameViewContext { get; private set; }

        public void SetViewContext(SF.Common.UI.IViewContext gameViewContext) => GameViewContext = gameViewContext;

        public void ResetViewContext() => GameViewContext = null;
    }

    public class ObservableMachineViewContextModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Its view context is found by its id as the other view contexts are (125's saga jackpot panel request).
            builder.RegisterType<ObservableMachineViewContext>().As<IObservableMachineViewContext>()
                .As<BRITEVEX.Machines.Slots.Components.IObservableMachineViewContextMutator>().SingleInstance()
                .OnActivated(e => e.Context.Resolve<SF.Common.UI.ViewContext.ViewContextProvider>().Add(e.Instance.ViewContext));
        }
    }
}
