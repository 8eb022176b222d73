using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using EventBus;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 094's hero puzzle card game in the started program: the ids of a game type's unfinished games, asked on
    /// "BRITEVEX.PuzzleCardGame"/"GetPuzzleCardGameIdsToRestore", come from the bonus game server; its hero games
    /// registered with the hero games hub at the start of the session, and its hero widget given to a machine's widgets
    /// panel.
    /// </summary>
    [Collection("App")]
    public sealed class PuzzleCardGameTests : IDisposable
    {
        private const string ShinyTvHero = "{\"id\":8,\"albumId\":5,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
            "\"power\":{\"configuration\":{\"gameType\":\"ShinyTvHero\"}}}";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "puzzle-card-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public PuzzleCardGameTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.PuzzleCardGame.HeroWidget");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_unfinished_games_of_a_type_are_given_to_restore()
        {
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[{\"gameId\":\"g-7\"},{\"gameId\":\"g-9\"}]}");

            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var ids = await session.Resolve<GenericCommandProxy>()
                    .Execute<string[], string>("BRITEVEX.PuzzleCardGame", "GetPuzzleCardGameIdsToRestore", "ShinyTvHero");

                Assert.Equal(new[] { "g-7", "g-9" }, ids);
            }
        }

        [Fact]
        public async Task The_shiny_hero_games_are_registered_with_the_hero_games_hub_at_the_start()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            var updates = new ConcurrentQueue<HeroGameInfo[]>();
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGamesStateUpdate", updates.Enqueue))
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                HeroGameInfo[] heroes = null;
                FeatureLogin.WaitUntil(() => (heroes = session.Resolve<GenericCommandProxy>()
                    .ExecuteSync<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false))) != null);

                var hero = Assert.Single(heroes);
                Assert.Equal((8, "ShinyTvHero", HeroAvailability.Available), (hero.Id, hero.GameType, hero.Availability));
                Assert.Contains(updates, u => u.Any(h => h.Id == 8));
            }
        }

        [Fact]
        public async Task A_machines_widgets_panel_gets_the_widget_of_a_ready_shiny_hero()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                var registrator = new Registrator();
                var context = _app.Resolve<IModulesOrchestrator>().RootViewContext;
                var asked = DateTime.MinValue;
                FeatureLogin.WaitUntil(() =>
                {
                    if (!registrator.Registered.IsEmpty)
                        return true;
                    if (DateTime.UtcNow - asked > TimeSpan.FromSeconds(1))
                    {
                        asked = DateTime.UtcNow;
                        _app.Host.Run(() => session.Resolve<IEventBusService>().Publish("Widgets", "GetWidgetContent",
                            new GetWidgetRequest(context, registrator, new[] { WidgetType.ShinyTV }, WidgetFlow.MAIN, 42)));
                    }
                    return false;
                });

                var (view, model) = registrator.Registered.First();
                Assert.IsType<HeroWidgetView>(view);
                Assert.Equal(WidgetType.TvShiny, model.Type);
                Assert.Contains(_server.RequestsTo("user"), r => r.Method == "GET");
            }
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            public ConcurrentQueue<(object View, WidgetModelBase Model)> Registered { get; } = new ConcurrentQueue<(object, WidgetModelBase)>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue((view, model));

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
