using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's story booster bonus in the signed-in program, started as a bonus game by its type: the booster wheel spun
    /// by the player, then a box picked on the selection screen, each pick sent to the bonus game service, and the
    /// booster the server gave handed on when the game is over.
    /// </summary>
    [Collection("App")]
    public sealed class BoosterBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "booster-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public BoosterBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheWheelThenABoxGiveTheServersBooster()
        {
            var (events, reward, _) = Play("GetMeAStoryBooster1", "b-1");

            Assert.Equal(new[] { "started GetMeAStoryBooster1", "ended GetMeAStoryBooster1" }, events);
            Assert.Equal((250.0, 7, 20.0, 4), (reward.TotalBet, reward.MachineId, reward.SpinLimit, reward.BoosterId));
            Assert.Contains("isFree=true", _server.RequestsTo("bonusgame/game/b-1/17").Single().Body);
        }

        /// <summary>The fourth booster (its own configuration and action builder): the same wheel and box, its outer
        /// wheel's multipliers and the boxes' booster values shown with an "x", and the server's booster handed on.</summary>
        [Fact]
        public void TheFourthBoosterShowsItsValuesWithAnXAndGivesTheServersBooster()
        {
            var (events, reward, shown) = Play("GetMeAStoryBooster4", "b-4");

            Assert.Equal(new[] { "started GetMeAStoryBooster4", "ended GetMeAStoryBooster4" }, events);
            Assert.Equal((250.0, 7, 20.0, 4), (reward.TotalBet, reward.MachineId, reward.SpinLimit, reward.BoosterId));
            Assert.Equal(new[] { "x2", "x2", "x3" }, shown);
        }

        /// <summary>Starts the booster game of the type by the bus, spins its wheel, picks the second box and waits for the
        /// game's end; gives the games started and ended, the booster handed on, and the texts of the outer wheel's first
        /// sector and of the first two boxes' booster values, read on the selection screen.</summary>
        private (List<string>, BoosterRewardDto, string[]) Play(string type, string gameId)
        {
            _server.Store("bonusgame/games/" + type, "{\"games\":[{\"gameId\":\"" + gameId + "\",\"type\":\"" + type + "\"}]}");
            _server.Store("bonusgame/game/" + gameId, "{\"info\":{\"roundId\":0,\"picksLeft\":1},\"items\":[" + Items(true) + "],\"combinations\":[" + Combinations + "]}");
            _server.Store("bonusgame/game/" + gameId + "/0", "{\"roundId\":0,\"gameOver\":false,\"selectedItems\":[" +
                Item(3, 0, 1, true) + "," + Item(13, 1, 2, true) + "," + Item(16, 2, 3, false) + "," + Item(17, 2, 4, false) + "],\"combinations\":[" + Combinations + "]}");
            _server.Store("bonusgame/game/" + gameId + "/17", "{\"roundId\":1,\"gameOver\":true,\"selectedItems\":[" + Item(17, 2, 4, true) + "],\"combinations\":[" + Combinations + "]}");
            var bus = _session.Resolve<IEventBusService>();
            var events = new List<string>();
            BoosterRewardDto reward = null;
            string[] shown;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameStarted", d => events.Add("started " + d.Type)))
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", d => events.Add("ended " + d.Type)))
            using (bus.Subscribe<object>("BRITEVEX.BonusGame", "BoosterBonusRewardGiven", r => reward = (BoosterRewardDto)r))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame",
                    new BonusGameData(string.Empty, 0, type, BonusLaunchModes.Mfe)));
                FeatureLogin.WaitUntil(() => events.Count == 1);

                // The game's (placeholder) scene is up once it waits for the player's spin; its boxes are on the
                // selection screen.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ContainerNode>("selection") != null));
                _app.Host.Run(() =>
                {
                    var selection = Lobby().BfSearch<ContainerNode>("selection");
                    selection.BfSearch<WidgetNode>("btn_box_0");
                    selection.BfSearch<WidgetNode>("btn_box_1");
                });
                Tap("btn_start");
                // The wheels stop on the server's sectors, then the selection screen shows the boxes; the player taps
                // the second box once the boxes take taps.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<ControlNode>("selection").StateMachine.ActiveState?.Id == "show"), 15000);
                shown = _app.Host.Run(() => new[] { Text("wheel_anim_0"), Text("txt_extra_0"), Text("txt_extra_1") });
                FeatureLogin.WaitUntil(() =>
                {
                    Tap("btn_box_1");
                    return _server.RequestsTo("bonusgame/game/" + gameId + "/17").Count == 1;
                });
                FeatureLogin.WaitUntil(() => events.Count == 2, 15000);
            }

            return (events, reward, shown);
        }

        private static string Items(bool withSelection) =>
            string.Join(",", Enumerable.Range(0, 8).Select(i => Item(i, 0, 1, i == 3))
                .Concat(Enumerable.Range(8, 8).Select(i => Item(i, 1, 2, i == 13)))
                .Concat(withSelection ? new[] { Item(16, 2, 3, false), Item(17, 2, 4, false) } : new string[0]));

        private static string Item(int id, int group, int feature, bool selected) =>
            $"{{\"itemId\":{id},\"info\":{{\"groupId\":{group},\"feature\":{feature},\"selected\":{selected.ToString().ToLowerInvariant()}}}}}";

        private const string Combinations =
            "{\"combinationId\":1,\"features\":[{\"id\":1}],\"rewards\":[{\"type\":\"VALUE_MODIFIER\",\"value\":2}]}," +
            "{\"combinationId\":2,\"features\":[{\"id\":2}],\"rewards\":[{\"type\":\"VALUE_MODIFIER\",\"value\":10}]}," +
            "{\"combinationId\":3,\"features\":[{\"id\":3}],\"rewards\":[{\"type\":\"GOODS\",\"info\":{\"totalBet\":100,\"machineId\":7,\"spinLimit\":10,\"featureModeInfo\":{\"boosterId\":3,\"boosterValue\":2}}}]}," +
            "{\"combinationId\":4,\"features\":[{\"id\":4}],\"rewards\":[{\"type\":\"GOODS\",\"info\":{\"totalBet\":250,\"machineId\":7,\"spinLimit\":20,\"featureModeInfo\":{\"boosterId\":4,\"boosterValue\":3}}}]}";

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        /// <summary>The text a node of the game shows: its first text node's (as the engine's text helper sets it).</summary>
        private string Text(string id) => Lobby().BfSearch<AbstractNode>(id).FindByType<BitmapTextNode>().FirstOrDefault()?.TextRenderer.Text;

        private void Tap(string id) => _app.Host.Run(() => Lobby().BfSearch<WidgetNode>(id).Tap());

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
