/*
 * Plays the ruby against pearl social bonus in a logged-in session. Each test first marks the view
 * context as in a slot and publishes SlotReady for 488. It then publishes SocialBonusStep events
 * whose spin JSON Spin builds, with the player on pearl. Every test steps round 0 and waits for
 * txt_spins to read 1, and ends with a step whose GameOver is true. The first two tests then wait
 * for both multiplier boxes, txt_spins 0 and a SocialBonusFinish with the uid rp-1; the third
 * checks the jackpot panel events. Texts are read from the observable view context's view through
 * a breadth-first id search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's team social bonus (ruby against pearl) in the signed-in program: started by its type through the social bonus
    /// host in a slot, it spins the server's 40 reels step by step and, on the last spin, counts each team's multiplier
    /// coins into its box and publishes the bonus finished.
    /// </summary>
    [Collection("App")]
    public sealed class RubyVsPearlSocialBonusGameTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "rubyvspearl-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public RubyVsPearlSocialBonusGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Plain login with no extra features requested.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheLastSpinCountsEachTeamsMultiplierCoinsAndEndsTheGame()
        {
            var bus = _session.Resolve<IEventBusService>();
            // The player's id keys the team map in Spin, putting the player on BLUE (pearl), and
            // is the single playing user in each step.
            var me = _session.Resolve<IGameSession>().UserId;
            var finished = new List<object>();
            // Collects each SocialBonusFinish's SocialBonusId, so Single later proves the bonus
            // finished exactly once.
            using var subscription = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusFinish",
                d => finished.Add(d["SocialBonusId"]));
            // The machine's slot is up and shown, as the machines host sets the screen once it is ready.
            _app.Host.Run(() =>
            {
                // In one host run, the app state is set to Slot before SlotReady is published.
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 488);
            });

            // With Spin's defaults, ruby has x2 on reel 0 and x3 on reel 1 (value p + 2 for p 0
            // and 1) and pearl has x4 on reel 10, in two spins; txt_spins 1 means one of the two
            // is left.
            Step(me, 0, Spin(me, 0), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_spins")) == "1", 30000);

            // The last of two spins: pearl's attack on reel 20 captures ruby's x3 coin, so ruby's x2 counts to 2 and pearl's
            // x4 and the captured x3 to 7.
            Step(me, 1, Spin(me, 1, trigger: "{\"position\":20,\"team\":\"BLUE\",\"type\":\"ATTACK\",\"value\":0}",
                attacks: "[{\"trigger\":20,\"targets\":[1]}]"), true);
            // TextOf returns null while a box is missing, so ?? turns that into an empty string.
            // Contains accepts the count inside longer text.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (TextOf("txt_multiplier_red") ?? "").Contains("2") &&
                (TextOf("txt_multiplier_blue") ?? "").Contains("7") && TextOf("txt_spins") == "0"), 60000);
            FeatureLogin.WaitUntil(() => finished.Count > 0, 30000);
            // rp-1 is the uid Spin writes into every spin.
            Assert.Equal("rp-1", finished.Single());
        }

        [Fact]
        public void ARetriggerAndACeaseFireAreShownAndAnUpgradeRaisesItsTeamsCoinsForTheLastCount()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var finished = new List<object>();
            using var subscription = bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusFinish",
                d => finished.Add(d["SocialBonusId"]));
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 488);
            });

            Step(me, 0, Spin(me, 0), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_spins")) == "1", 30000);

            // The second spin wins one more and brings a cease-fire: the retrigger popup tells the spin won, one spin is left
            // of three, and the cease-fire popup is shown.
            Step(me, 1, Spin(me, 1, spinsAmount: 3, extraSpins: 1, ceaseFire: true), false);
            // All three must hold in the same poll: txt_freeSpins 1, txt_spins 1 and the
            // ceasefire_popup state machine at show. The ?. chain yields null while the popup or
            // its active state is missing, so polling continues.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_freeSpins") == "1" && TextOf("txt_spins") == "1" &&
                View().BfSearch<AbstractNode>("ceasefire_popup")?.StateMachine.ActiveState?.Id == "show"), 30000);

            // The last spin: ruby's upgrade on reel 20 raises its x2 coin to x5, so ruby counts 5 and 3 to 8, pearl its x4.
            Step(me, 2, Spin(me, 2, spinsAmount: 3, trigger: "{\"position\":20,\"team\":\"RED\",\"type\":\"UPGRADE\",\"value\":0}",
                upgrades: "[{\"trigger\":20,\"targets\":[{\"position\":0,\"multiplier\":5}]}]"), true);
            // No attacks in this spin, so ruby's x3 on reel 1 stays in ruby's count and pearl
            // keeps only its x4.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (TextOf("txt_multiplier_red") ?? "").Contains("8") &&
                (TextOf("txt_multiplier_blue") ?? "").Contains("4") && TextOf("txt_spins") == "0"), 60000);
            FeatureLogin.WaitUntil(() => finished.Count > 0, 30000);
            Assert.Equal("rp-1", finished.Single());
        }

        [Fact]
        public void TheGameAddsItsPersonalJackpotPanelAtItsStartAndRemovesItAtItsEnd()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            var panel = new List<(string Name, object Data)>();
            // Both handlers add under a lock on the list, and the test reads it under the same
            // lock, since the callbacks may run off the test thread.
            using var add = bus.Subscribe<object>("BRITEVEX.SocialBonus", "PersonalJackpots.AddAdditionalPanelInfo", d => { lock (panel) panel.Add(("Add", d)); });
            using var remove = bus.Subscribe<object>("BRITEVEX.SocialBonus", "PersonalJackpots.RemoveAdditionalPanelInfo", d => { lock (panel) panel.Add(("Remove", d)); });
            _app.Host.Run(() =>
            {
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 488);
            });

            Step(me, 0, Spin(me, 0), false);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => TextOf("txt_spins")) == "1", 30000);
            // After the first step there is exactly one entry, the add. Assert.Same demands the
            // very JackpotPanelInfo instance, not an equal one.
            lock (panel) Assert.Same(BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.RubyVsPearlSocialBonusGameConstants.JackpotPanelInfo, panel.Single().Data);

            Step(me, 1, Spin(me, 1), true);
            // The game-over step must bring the second entry, the removal, whose data is a string
            // array holding only DisposeRubyVsPearlJackpotPanel.
            FeatureLogin.WaitUntil(() => { lock (panel) return panel.Count == 2; }, 60000);
            lock (panel) Assert.Equal(new[] { "DisposeRubyVsPearlJackpotPanel" }, (string[])panel.Last().Data);
        }

        /// <summary>
        /// A spin: 40 reels, ruby's multiplier coins on 0 and 1, pearl's on 10, the given trigger on 20, the rest empty; the
        /// player on pearl.
        /// </summary>
        private static string Spin(string me, int round, int spinsAmount = 2, int extraSpins = 0, string trigger = null,
            string attacks = "[]", string upgrades = "[]", bool ceaseFire = false) =>
            $"{{\"roundId\":{round},\"level\":0,\"spinsAmount\":{spinsAmount},\"extraSpins\":{extraSpins},\"ceaseFire\":{ceaseFire.ToString().ToLowerInvariant()},\"uid\":\"rp-1\"," +
            $"\"team\":{{\"{me}\":\"BLUE\"}},\"attacks\":{attacks},\"upgrades\":{upgrades},\"reels\":[" + string.Join(",", Enumerable.Range(0, 40).Select(p =>
                p == 0 || p == 1 ? $"{{\"position\":{p},\"team\":\"RED\",\"type\":\"MULTIPLIER\",\"value\":{p + 2}}}"
                : p == 10 ? $"{{\"position\":{p},\"team\":\"BLUE\",\"type\":\"MULTIPLIER\",\"value\":4}}"
                : p == 20 && trigger != null ? trigger
                : $"{{\"position\":{p},\"team\":\"RED\",\"type\":\"EMPTY\",\"value\":0}}")) + "]}";

        /// <summary>
        /// Publishes one SocialBonusStep inside the host run through SerializeAndPublish. Its
        /// payload is the type RubyVsPearl, the round, the spin JSON, the game-over flag and the
        /// one playing user.
        /// </summary>
        private void Step(string me, int round, string data, bool gameOver)
        {
            var bus = _session.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
            {
                ["Type"] = "RubyVsPearl", ["RoundId"] = round, ["Data"] = data, ["GameOver"] = gameOver, ["PlayingUsers"] = new[] { me }
            })));
        }

        /// <summary>
        /// The observable view context's current view, where every TextOf search starts.
        /// </summary>
        private ContainerNode View() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        private string TextOf(string id)
        {
            // Null when no node has the id. Otherwise it returns the node's text if the node is
            // itself a BitmapTextNode, else the text of the first BitmapTextNode beneath it, else
            // null.
            var node = View().BfSearch<AbstractNode>(id);
            return node == null ? null : (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().FirstOrDefault())?.Text;
        }

        /// <summary>
        /// Returns the given dictionary unchanged from Serialize, so a ready-made dictionary can go
        /// through SerializeAndPublish.
        /// </summary>
        private sealed class Data : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Data(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        /// <summary>
        /// Tears down in reverse of creation, the session being disposed inside the host, then
        /// clears the process-wide settings.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Nothing here creates _root, so the resulting DirectoryNotFoundException, an
            // IOException, is swallowed.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
