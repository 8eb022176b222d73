using System.Collections.Generic;
using System.Threading;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Components.Html;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The lobby arena's components in the signed-in session (each registered IArenaComponent: 125's Adventures, 107's
    /// social room, ...): when the lobby is shown each one is started at the lobby's destination, on the arena's view
    /// context, with the arena's view as the canvas of every kind it asks for and a stop token; when the lobby goes they
    /// are stopped (the token cancelled) and disposed.
    /// </summary>
    public class ArenaComponents
    {
        private readonly ILifetimeScope _session;
        private readonly IModulesOrchestrator _modulesOrchestrator;
        private readonly List<IArenaComponent> _started = new List<IArenaComponent>();
        private CancellationTokenSource _stop;

        public ArenaComponents(ILifetimeScope session, IModulesOrchestrator modulesOrchestrator)
        {
            _session = session;
            _modulesOrchestrator = modulesOrchestrator;
        }

        public void Start(IViewContext arena, ArenaDestination destination)
        {
            Stop();
            _stop = new CancellationTokenSource();
            foreach (var component in _session.Resolve<IEnumerable<IArenaComponent>>())
            {
                component.ArenaDestination = destination;
                component.ArenaStopToken = _stop.Token;
                component.Provider = new Canvases(arena.View);
                component.Controller.SetViewContext(arena);
                _started.Add(component);
                _modulesOrchestrator.AddController(component.Controller);
            }
        }

        public void Stop()
        {
            _stop?.Cancel();
            foreach (var component in _started)
                _modulesOrchestrator.RemoveController(component.Controller);
            _started.Clear();
        }

        /// <summary>The arena's canvases: its view, for every kind.</summary>
        private sealed class Canvases : ICanvasProvider
        {
            private readonly ContainerNode _view;

            public Canvases(ContainerNode view) => _view = view;

            public ContainerNode GetCanvas(CanvasType canvasType) => _view;
        }
    }

    public class ArenaComponentsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ArenaComponents>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
