using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's boss social bonus in the signed-in program: started by its type through the social bonus host in a slot, it
    /// lays out the server's vaults and multipliers, lets the player whose turn it is pick a vault (sent to the social
    /// room), and on the step that ends the game shows the summary and publishes the bonus finished.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoBossSocialBonusTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotoboss-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoBossSocialBonusTests()
        {
            var scene = Path.Combine(_root, "SocialLiftModule/Bonus/game/game_2/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            // The vaults (0-23) and the offer's buttons (24-28) are the game's items; the sound button is found by its type.
            File.WriteAllText(scene, string.Join("\n", Enumerable.Range(0, 29).Select(i => $"game/item_{i}:ButtonNode")) + "\ngame/sound_btn:ButtonNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void ThePlayerPicksAVaultOnTheirTurnAndTheLastStepEndsTheGame()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var picked = new List<object>();
            var finished = new List<(object, string)>();
            using var pick = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialLift", "UserSelectedItem", d => picked.Add(d["ItemId"]));
            // The summary is read as the bonus finishes (the game's scene goes with it).
            using var finish = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusFinish",
                d => finished.Add((d["SocialBonusId"], TextOf("summary_pop_up"))));
            _server.Store("state/valuesByName", "{\"amount\":25000}");
            // The machine's slot is up and shown, as the machines host sets the screen once it is ready.
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 515);
            });

            // Level 1 starts with the player to pick first: the machine's prize pool and the multipliers are laid out, the
            // picker's timer counts the step's ten seconds down and the closed vaults can be tapped.
            Step(me, 0, Boss(me, 0, false, 1), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (TextOf("prize_txt") ?? "").Contains("25") && TextOf("multiplier_2") == "x5" &&
                int.TryParse(TextOf("auto_picker_items_timer_txt"), out var left) && left > 0 && left <= 10 &&
                Lobby().BfSearch<WidgetNode>("item_5")?.Disabled == false), 30000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_5")?.Tap());
                return picked.Count > 0;
            }, 10000);
            Assert.Equal(5, Convert.ToInt32(picked.Single()));

            // The level's picks are done: the boss offers x3 and the player takes it.
            Step(me, 1, Boss(me, 1, false, 1, offer: 3), false);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_24")?.Tap());
                return picked.Count > 1;
            }, 30000);
            Assert.Equal(24, Convert.ToInt32(picked.Last()));

            // The game's last step: the summary shows the player's final multiplier before the bonus is finished.
            Step(me, 2, Boss(me, 2, true, 7), true);
            FeatureLogin.WaitUntil(() => finished.Count > 0, 30000);
            Assert.Equal(("sb-1", "x7"), finished.Single());
        }

        [Fact]
        public void OnTheLastLevelThePlayerKeepsTheirVaultWhichIsRevealedWithBothVaultsMultipliersAsTheGameEnds()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var picked = new List<object>();
            var finished = new List<(string, string, string, string)>();
            using var pick = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialLift", "UserSelectedItem", d => picked.Add(d["ItemId"]));
            // The reveal is read as the bonus finishes (the game's scene goes with it).
            using var finish = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusFinish",
                d => finished.Add((TextOf("safe_left_multiplier_win_txt"), TextOf("safe_right_multiplier_win_txt"),
                    Lobby().BfSearch<AbstractNode>("safe_right")?.StateMachine.ActiveState?.Id, TextOf("summary_pop_up"))));
            _server.Store("state/valuesByName", "{\"amount\":25000}");
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 515);
            });

            // The last level starts: the trade popup sets the player's first picked vault (4) against the first closed
            // one (1), and the keep and trade buttons can be tapped.
            Step(me, 0, LastLevel(me, 0, false, null, 1), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("safe_left_multiplier_txt") == "4" &&
                TextOf("safe_right_multiplier_txt") == "1" && Lobby().BfSearch<WidgetNode>("item_26")?.Disabled == false), 30000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_26")?.Tap());
                return picked.Count > 0;
            }, 10000);
            Assert.Equal(26, Convert.ToInt32(picked.Single()));

            // The game ends with the vault kept: both vaults' multipliers are shown, the traded one hides as the kept one
            // (the player's x9) wins, and the summary shows it.
            Step(me, 1, LastLevel(me, 1, true, 26, 9), true);
            FeatureLogin.WaitUntil(() => finished.Count > 0, 30000);
            Assert.Equal(("x9", "x2", "safe_hide_anim", "x9"), finished.Single());
        }

        [Fact]
        public void TheBossOfferImprovedByABoosterShowsTheBoostedMultipliersAndOfferBeforeItIsTaken()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var picked = new List<object>();
            using var pick = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialLift", "UserSelectedItem", d => picked.Add(d["ItemId"]));
            _server.Store("state/valuesByName", "{\"amount\":25000}");
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 515);
            });

            // The level's offer round, a double booster not yet applied: the improve popup shows the boss's x3 and the
            // booster's red diamond.
            Step(me, 0, Boss(me, 0, false, 1, offer: 3, boosters: "[{\"itemId\":5,\"type\":\"DOUBLE\",\"applied\":false}]"), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextAt("offer_pop_up/booster_offer_txt") == "x3" &&
                Lobby().FindById<AbstractNode>("offer_pop_up/red_diamond", '/')?.StateMachine.ActiveState?.Id == "red_show"), 30000);

            // The booster applied: the multiplier it doubled shows x10 and the offer the boss then makes, x6; the player
            // takes it.
            Step(me, 1, Boss(me, 1, false, 1, offer: 6, boosters: "[{\"itemId\":5,\"type\":\"DOUBLE\",\"applied\":true}]",
                boosterApplied: "DOUBLE", modifiedMultipliers: "[{\"id\":2,\"value\":10,\"active\":true}]"), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("multiplier_2") == "x10" && TextAt("boosters_anim/booster_offer_txt") == "x6"), 30000);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_24")?.Tap());
                return picked.Count > 0;
            }, 30000);
            Assert.Equal(24, Convert.ToInt32(picked.Single()));
        }

        [Fact]
        public void TheBossOfferLeftByThePlayerShowsTheirLeaveItWonAndTheBossRightChoice()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var picked = new List<object>();
            using var pick = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialLift", "UserSelectedItem", d => picked.Add(d["ItemId"]));
            _server.Store("state/valuesByName", "{\"amount\":25000}");
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 515);
            });

            // The level's offer round: the player leaves the boss's x3 offer, and the next step tells of it.
            Step(me, 0, Boss(me, 0, false, 1, offer: 3), false);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("item_25")?.Tap());
                return picked.Count > 0;
            }, 30000);
            Assert.Equal(25, Convert.ToInt32(picked.Single()));
            Step(me, 1, Boss(me, 1, false, 1, offer: 3, item: 25), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("item_25")?.StateMachine.ActiveState?.Id == "win"), 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().BfSearch<AbstractNode>("wolf_boss")?.StateMachine.ActiveState?.Id == "right_choice2"), 30000);
        }

        /// <summary>
        /// A step of the last level (6): vault 3 picked first, the others closed, the keep (x9) and trade (x2) vaults' values,
        /// the player (with the item chosen and multiplier given, no offer taken) and one other player.
        /// </summary>
        private static string LastLevel(string me, int round, bool gameOver, int? item, int multiplier)
        {
            var ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return $"{{\"roundId\":{round},\"levelStarted\":{(round == 0).ToString().ToLowerInvariant()},\"offerRound\":false,\"level\":6,\"picksLeft\":0," +
                "\"multiplierInfos\":[{\"id\":0,\"value\":2,\"active\":true},{\"id\":1,\"value\":9,\"active\":true}]," +
                "\"firstPickedId\":3,\"selectedItems\":[{\"id\":3,\"multiplier\":9,\"multiplierId\":1,\"levelId\":1}]," +
                $"\"offer\":0,\"keepMultiplier\":9,\"tradeMultiplier\":2,\"gameOver\":{gameOver.ToString().ToLowerInvariant()},\"uid\":\"sb-1\",\"wait\":10," +
                $"\"autoClick\":false,\"offerHistory\":[3],\"timerStartedTs\":{ts},\"eventTs\":{ts},\"boosters\":[],\"boosterApplied\":\"EMPTY\",\"players\":[" +
                $"{{\"slotId\":0,\"userId\":\"{me}\",\"userName\":\"Me\",\"multiplier\":{multiplier}" + (item == null ? "" : $",\"itemInfo\":{{\"id\":{item}}}") + "}," +
                "{\"slotId\":1,\"userId\":\"u-2\",\"userName\":\"Ann\",\"multiplier\":1,\"offeredLevelId\":2}]}";
        }

        /// <summary>
        /// A step of level 1: three multipliers, no vault opened yet, the player next to pick (with the given multiplier and item chosen) and
        /// one other player; with an offer, the level's offer round (no picks left).
        /// </summary>
        private static string Boss(string me, int round, bool gameOver, int multiplier, int offer = 0, string boosters = "[]",
            string boosterApplied = "EMPTY", string modifiedMultipliers = "[]", int? item = null)
        {
            var ts = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return $"{{\"roundId\":{round},\"levelStarted\":{(round == 0).ToString().ToLowerInvariant()},\"offerRound\":{(offer > 0).ToString().ToLowerInvariant()}," +
                $"\"level\":1,\"picksLeft\":{(offer > 0 ? 0 : 3)}," +
                "\"multiplierInfos\":[{\"id\":0,\"value\":1,\"active\":true},{\"id\":1,\"value\":2,\"active\":true},{\"id\":2,\"value\":5,\"active\":true}]," +
                $"\"firstPickedId\":-1,\"offer\":{offer},\"gameOver\":{gameOver.ToString().ToLowerInvariant()},\"uid\":\"sb-1\",\"selectedItems\":[],\"wait\":10," +
                $"\"autoClick\":false,\"offerHistory\":[],\"timerStartedTs\":{ts},\"eventTs\":{ts},\"boosters\":{boosters},\"boosterApplied\":\"{boosterApplied}\"," +
                $"\"modifiedMultiplierInfos\":{modifiedMultipliers},\"players\":[" +
                $"{{\"slotId\":0,\"userId\":\"{me}\",\"userName\":\"Me\",\"next\":true,\"multiplier\":{multiplier}" + (item == null ? "" : $",\"itemInfo\":{{\"id\":{item}}}") + "}," +
                "{\"slotId\":1,\"userId\":\"u-2\",\"userName\":\"Ann\",\"multiplier\":1}]}";
        }

        private void Step(string me, int round, string data, bool gameOver)
        {
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
            {
                ["Type"] = "sloto-boss", ["RoundId"] = round, ["Data"] = data, ["GameOver"] = gameOver, ["PlayingUsers"] = new[] { me }
            })));
        }

        private string TextOf(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>The text of the node at that path of ids (where the id alone is used by more than one node).</summary>
        private string TextAt(string path)
        {
            var node = Lobby().FindById<AbstractNode>(path, '/');
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        private sealed class Data : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Data(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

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
