using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Routing;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Command.UpdateMachines;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.UserBonuses.API;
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
    /// the bus the session is ready ("General"/"GameSessionReady", with the GameSession), shows the lobby (the screen's
    /// view on the game's root canvas, ArenaLobby), fetches the lobby's games list and reads the player's bonuses
    /// (ReadBonuses); then the post-login routers say where the player goes first, and the login's in-app messages are
    /// pulled and told shown (AfterLogin). The scope is kept until the app ends.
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
                        scope.Resolve<IModulesOrchestrator>().RootViewContext, scope.Resolve<BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder>(),
                        scope.Resolve<ArenaComponents>(), BRITEVEX.Contracts.Arena.ArenaDestination.Lobby);
                    // The lobby's games list, fetched into the games repository (machines are switched to from it).
                    var games = scope.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines",
                        new UpdateMachinesCommandParams { MachineType = MachineType.Lobby, GamesRepository = scope.Resolve<IGamesProvider>().GamesRepository });
                    games.ContinueWith(t => Log.Error($"Fetching the lobby's games failed: {t.Exception}"), TaskContinuationOptions.OnlyOnFaulted);
                    ReadBonuses(scope);
                    AfterLogin(scope, games);
                });
            }
            catch (Exception e)
            {
                Log.Error($"Opening the signed-in session failed: {e}");
            }
        }

        /// <summary>
        /// The player's bonuses, read once when the session starts, so that the features hear of those the server
        /// holds (BonusReady, OnBonusesChanged): on the game's frame, after the features' presenters that their start
        /// posted there. A failed read is logged; the task ends with the read.
        /// </summary>
        public static Task ReadBonuses(ILifetimeScope scope)
        {
            var bonuses = scope.Resolve<IUserBonusService>();
            return Task.Factory.StartNew(bonuses.Refresh, CancellationToken.None, TaskCreationOptions.None, scope.Resolve<IThreadEnvironment>().TaskScheduler).Unwrap()
                .ContinueWith(t => { if (t.IsFaulted) Log.Error($"Reading the player's bonuses failed: {t.Exception}"); });
        }

        /// <summary>
        /// Where the player goes first, then the login's in-app messages. The post-login routers are asked by priority,
        /// highest first (the tutorials, which the onboarding's router reads, are read before): a route to the lobby (the
        /// Default) leaves it to the next router, a route to a machine launches that machine from the lobby's games list
        /// once it is fetched. Then the login's messages (the BecomeActive trigger, with no value) are pulled into the
        /// player's messages, and "InApps"/"InAppsShown" tells that the login's in-apps are done (with the login flag, as
        /// the news feed and 125's game restores read it, and without data, as the promos and the rolling offer do).
        /// </summary>
        private static async void AfterLogin(ILifetimeScope scope, Task games)
        {
            try
            {
                var thread = scope.Resolve<IThreadEnvironment>();
                var bus = scope.Resolve<IEventBusService>();
                await scope.Resolve<IUpdateTutorialsDataCommand>().Execute();
                foreach (var router in scope.Resolve<IEnumerable<IPostLoginRouter>>().OrderByDescending(r => r.Priority))
                {
                    var route = await router.Execute();
                    if (route.RoutingTarget != PostLoginRoutingTarget.Machine)
                        continue;
                    await games;
                    // Ours: the launch source of a routed machine (the route gives none).
                    await thread.MarshalAsync(() => MachineLaunch.Switch(bus, scope.Resolve<IGamesProvider>().GamesRepository.GetById(route.TargetSlotId),
                        GameLaunchSource.TutorialOnboarding, "login"));
                    break;
                }
                await scope.Resolve<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(InAppEventType.BecomeActive);
                // After the pulled messages are stored (the pull stores them on the game thread).
                await thread.MarshalAsync(() =>
                {
                    bus.Publish("InApps", "InAppsShown", true);
                    bus.PublishSimple("InApps", "InAppsShown");
                });
            }
            catch (Exception e)
            {
                Log.Error($"After the login: {e}");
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
