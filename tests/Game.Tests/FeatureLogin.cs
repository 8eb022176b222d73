using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Arena.Login;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;

namespace Game.Tests
{
    /// <summary>
    /// Signs a player in as the login does, without going through the login screen: opens the "Authenticated" scope
    /// with the game session (as GameSession and IGameSession), loads the player's flags from the server stand-in with
    /// 099's loading steps, then has the modules orchestrator start the feature modules those flags allow, on the game
    /// thread, tells the bus the session is ready, shows the lobby (the program's ArenaLobby) and reads the player's bonuses
    /// (StartupLogin.ReadBonuses), as the program does once the flags are in. Also: waiting for the program and finding a
    /// node in a scene graph.
    /// </summary>
    internal static class FeatureLogin
    {
        public static Task<ILifetimeScope> LogIn(TestApp app, GameServerStandIn server, params GameFeatureString[] features) =>
            LogIn(app, server, LoginMode.Standalone, features);

        /// <summary>Signs in with the given login mode (a guest's, Standalone, by default).</summary>
        public static Task<ILifetimeScope> LogIn(TestApp app, GameServerStandIn server, LoginMode loginMode, params GameFeatureString[] features) =>
            LogIn(app, server, loginMode, new GameFeature[0], features);

        /// <summary>Signs in a player whose segments have the given features.</summary>
        public static async Task<ILifetimeScope> LogIn(TestApp app, GameServerStandIn server, LoginMode loginMode, GameFeature[] segments, params GameFeatureString[] features)
        {
            var scope = await SignIn(app, server, loginMode, segments, features);
            await app.Host.Run(() =>
            {
                ShowLobby(scope);
                return StartupLogin.ReadBonuses(scope);
            });
            return scope;
        }

        /// <summary>The lobby shown, as the program shows it right after the sign-in (StartupLogin) and once a machine closes.</summary>
        public static void ShowLobby(ILifetimeScope scope) =>
            BRITEVEX.Arena.ArenaLobby.Show(scope.Resolve<IEventBusService>(), scope.Resolve<SF.Common.View.Communication.ObservableViewContext>(),
                scope.Resolve<IModulesOrchestrator>().RootViewContext, scope.Resolve<BRITEVEX.Games.API.GameIcon.IGameIconViewModelBuilder>(),
                scope.Resolve<BRITEVEX.Arena.ArenaComponents>(), BRITEVEX.Contracts.Arena.ArenaDestination.Lobby);

        /// <summary>The game's root canvas as the program's own sign-in leaves it (LogIn skips it): the login screen taken
        /// down, the screen's view on the root; for a test of what the device's back key reaches.</summary>
        public static void ShowScreenOnRoot(TestApp app, ILifetimeScope scope) => app.Host.Run(() =>
        {
            app.Game.RootCanvas.RemoveChild(Find<BRITEVEX.Mobile.Login.Platforms.View.LoginScreenWithOneConnect>(app.Game.RootCanvas));
            app.Game.RootCanvas.AddChild(scope.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext.View);
        });

        /// <summary>Signs in, the lobby not shown yet: for a test of what comes before the lobby is ready (then ShowLobby).</summary>
        public static async Task<ILifetimeScope> SignIn(TestApp app, GameServerStandIn server, LoginMode loginMode, GameFeature[] segments, params GameFeatureString[] features)
        {
            var featureIds = new JArray();
            foreach (var feature in features)
                featureIds.Add(feature.Id);
            var segmentIds = new JArray();
            foreach (var segment in segments)
                segmentIds.Add((int)segment);
            server.Store("game_features/v2", new JObject { ["segmentIds"] = segmentIds, ["featureIds"] = featureIds }.ToString());

            var scope = app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(new GameSession("7", "s-1") { LoginMode = loginMode }).AsSelf().As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            app.Host.Run(() =>
            {
                scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>());
                scope.Resolve<IEventBusService>().Publish("General", "GameSessionReady", scope.Resolve<GameSession>());
            });
            return scope;
        }

        /// <summary>
        /// Waits for what the program does in the background: up to three times the time given (15 s by default), as
        /// the suite runs on a loaded machine, where the program's real-time steps take several times longer.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int timeoutMillis = 15000)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (stopwatch.ElapsedMilliseconds > 3L * timeoutMillis)
                    throw new TimeoutException("The condition was not met in time");
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Waits for the work already posted to the game thread's frame (a feature's presenters start there after its
        /// controller): the host's Run takes another queue, which can come first.
        /// </summary>
        public static void WaitForFrame(TestApp app) =>
            Monosyne.Threading.ThreadEnvironmentExtensions.MarshalAsync(app.Resolve<Monosyne.Threading.IThreadEnvironment>(), () => { }).Wait();

        /// <summary>Waits for the start-up login to sign the player in, and gives the signed-in session.</summary>
        public static GameSession WaitForSession(TestApp app)
        {
            var login = app.Resolve<StartupLogin>();
            WaitUntil(() => login.AuthenticatedScope != null);
            return login.AuthenticatedScope.Resolve<GameSession>();
        }

        /// <summary>The first node of this type (with this id, when one is given) under the node, depth first.</summary>
        public static T Find<T>(AbstractNode node, string id = null) where T : AbstractNode
        {
            if (node is T found && (id == null || found.Id == id))
                return found;
            return (node as ContainerNode)?.Children.Select(c => Find<T>(c, id)).FirstOrDefault(n => n != null);
        }
    }
}
