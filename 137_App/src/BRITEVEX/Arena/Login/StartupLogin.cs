using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using Monosyne.Threading;
using SF.Common.Utils.TaskResultNode;
using SM.Login.API.Controller;
using SM.Login.API.Model;
using XLog;

namespace BRITEVEX.Arena.Login
{
    /// <summary>
    /// The program's start-up login: once the game has launched it runs the login controller on the game's root canvas;
    /// a run that ends with the player's choice (RequiresSilentLoginToUserServiceLoginResult) is followed by a new run
    /// that takes the choice over; a signed-in run opens the "Authenticated" scope with the game session, loads the
    /// player's feature flags and has the modules orchestrator start the feature modules on the game thread, then tells
    /// the bus the session is ready ("General"/"GameSessionReady", with the GameSession), shows the lobby (the screen's view on the game's root canvas, ArenaLobby)
    /// and fetches the lobby's games list. The scope
    /// is kept until the app ends.
    /// </summary>
    public class StartupLogin : IDisposable
    {
        public const string AuthenticatedScopeTag = "Authenticated";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StartupLogin));

        private readonly ILifetimeScope _scope;
        private readonly SlotomaniaGame _game;

        public StartupLogin(ILifetimeScope scope, SlotomaniaGame game)
        {
            _scope = scope;
            _game = game;
            _game.EventAggregator.Launched.Subscribe(OnLaunched);
            // The signed-in session ends first when the program's container ends, while the services its own
            // services hold on to (the messenger, the event bus) are still there.
            _scope.CurrentScopeEnding += (sender, e) => AuthenticatedScope?.Dispose();
        }

        /// <summary>The signed-in session's scope, once the login has signed the player in.</summary>
        public ILifetimeScope AuthenticatedScope { get; private set; }

        private void OnLaunched()
        {
            _game.EventAggregator.Launched.Unsubscribe(OnLaunched);
            RunLogin(null);
        }

        private async void RunLogin(RequiresSilentLoginToUserServiceLoginResult previous)
        {
            LoginBaseController controller = null;
            LoginResult result;
            try
            {
                controller = _scope.Resolve<LoginBaseController>();
                if (previous != null)
                    controller.ContinueWith(previous);
                controller.SetCanvas(_game.RootCanvas);
                controller.Start();
                result = await controller.Result;
            }
            catch (Exception e)
            {
                Log.Error($"Login failed: {e}");
                return;
            }
            finally
            {
                controller?.Dispose();
            }
            switch (result)
            {
                case RequiresSilentLoginToUserServiceLoginResult relogin:
                    RunLogin(relogin);
                    break;
                case LoggedInLoginResult loggedIn:
                    await OpenSession(loggedIn.Session);
                    break;
            }
        }

        private async Task OpenSession(GameSession session)
        {
            try
            {
                var scope = _scope.BeginLifetimeScope(AuthenticatedScopeTag, b =>
                {
                    b.RegisterInstance(session).AsSelf().As<IGameSession>();
                    b.RegisterType<GetGameFeaturesExtender>();
                    b.RegisterType<SaveGameFeaturesExtender>();
                });
                AuthenticatedScope = scope;
                await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
                scope.Resolve<IThreadEnvironment>().Post(() =>
                {
                    scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>());
                    // The session is ready: the feature controllers that wait for it (125's second currency) go on.
                    scope.Resolve<IEventBusService>().Publish("General", "GameSessionReady", session);
                    // The lobby is shown: the screen's view on the game's root canvas, the screen's state, on which the features start their lobby parts, and its arena.
                    var view = scope.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext.View;
                    _game.RootCanvas.AddChild(view);
                    // It leaves with the session (a restarted game's next session puts its own there).
                    scope.CurrentScopeEnding += (sender, e) => _game.RootCanvas.RemoveChild(view);
                    ArenaLobby.Show(scope.Resolve<IEventBusService>(), scope.Resolve<SF.Common.View.Communication.ObservableViewContext>(),
                        scope.Resolve<IModulesOrchestrator>().RootViewContext, scope.Resolve<BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder>());
                    // The lobby's games list, fetched into the games repository (machines are switched to from it).
                    scope.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                            new UpdateMachinesCommandParams { MachineType = MachineType.Lobby, GamesRepository = scope.Resolve<IGamesProvider>().GamesRepository })
                        .ContinueWith(t => Log.Error($"Fetching the lobby's games failed: {t.Exception}"), TaskContinuationOptions.OnlyOnFaulted);
                });
            }
            catch (Exception e)
            {
                Log.Error($"Opening the signed-in session failed: {e}");
            }
        }

        public void Dispose()
        {
            _game.EventAggregator.Launched.Unsubscribe(OnLaunched);
            AuthenticatedScope?.Dispose();
        }
    }

    public class StartupLoginModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StartupLogin>().AsSelf().SingleInstance().AutoActivate();
        }
    }
}
