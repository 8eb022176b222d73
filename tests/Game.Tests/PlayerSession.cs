using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;

namespace Game.Tests
{
    /// <summary>
    /// Signs a player in as the login does (the login itself is not in the build): opens the "Authenticated" scope with
    /// the player's game session (as GameSession and IGameSession), loads the player's feature flags from the server
    /// stand-in with 099's loading steps, then has the modules orchestrator start the feature modules the flags allow,
    /// on the game thread.
    /// </summary>
    internal static class PlayerSession
    {
        public static async Task<ILifetimeScope> LogIn(TestApp app, GameServerStandIn server, params string[] featureIds)
        {
            server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray(), ["featureIds"] = new JArray(featureIds) }.ToString());
            var session = new GameSession("7", "s-1");
            var scope = app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(session).AsSelf().As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
            });
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            app.Host.Run(() => scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>()));
            return scope;
        }

        /// <summary>Waits (up to 5 s) for what the program does in the background.</summary>
        public static void WaitUntil(Func<bool> condition, int timeoutMillis = 5000)
        {
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (stopwatch.ElapsedMilliseconds > timeoutMillis)
                    throw new TimeoutException("The condition was not met in time");
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
