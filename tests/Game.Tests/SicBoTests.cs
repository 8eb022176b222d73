/*
 * Signs into the app with a single sic bo feature per test, against the test's server whose
 * replies each test stores or queues. It drives the dice bonus through event bus messages and taps
 * on nodes found on screen. Tests open games by guid, through recovery or through a gifted bonus,
 * play rounds, read chips and close the wrapper. They then check the server's received requests,
 * the shown texts, the balance and the TaskCompletionSource handed to the game. LogIn has to run
 * first in every test because it creates the app and session, and Dispose copes with either being
 * absent.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Recovery.Api.EventBusParams;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's sic bo (dice) bonus in the signed-in program: a game opened by its guid (as the adventures' reward opens it)
    /// is read from the sic bo service, shown, played with the player's bets and its win credited on close; and the sic
    /// bo wrapper started for its segment.
    /// </summary>
    [Collection("App")]
    public sealed class SicBoTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance; LogIn writes a file under this root and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sicbo-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// Null until LogIn, which each test calls with its own feature.
        /// </summary>
        private TestApp _app;
        private ILifetimeScope _session;

        /// <summary>
        /// Writes the content file, sets the settings, then starts the app and logs in with only
        /// the given feature, so the file and settings are in place when TestApp.Start runs.
        /// </summary>
        private void LogIn(GameFeature feature)
        {
            // An empty scene file. Its folder is created first because File.WriteAllText does not
            // create directories. The same 437 is published with SicBoButtonPressed in the chips
            // test.
            var scene = Path.Combine(_root, "SicBoModule/SicBoService_437/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            File.WriteAllText(scene, "");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A standalone login with a one-element feature array; GetResult blocks until the
            // session scope is ready.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { feature }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Resolved from the session on each use, so it can only be used between LogIn and Dispose.
        /// </summary>
        private IEventBusService Bus => _session.Resolve<IEventBusService>();

        /// <summary>
        /// Read anew each time, since the views the game opens appear under the current view root.
        /// </summary>
        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext.View;

        /// <summary>
        /// Searches on the host thread. The tests rely on a null result when no node has the id,
        /// both in their waits and in Assert.Null.
        /// </summary>
        private T Find<T>(string id) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        [Fact]
        public void ADiceGameOpenedByItsGuidIsPlayedAtTheServiceAndItsWinCreditedOnClose()
        {
            LogIn(GameFeature.SicBo);
            // The instance reply carries the published guid. fullConfig lists the big and small
            // rules, and play answers dice 4, 5, 6 with a total win of 300.
            _server.Store("client/game/instance", "{\"gameGuid\":\"sb-1\",\"gameType\":\"dice\"}");
            _server.Store("client/fullConfig", "{\"rules\":[{\"id\":\"big\"},{\"id\":\"small\"}]}");
            _server.Store("client/game/play", "{\"dice\":[4,5,6],\"totalWin\":300}");
            // The balance before the round, read on the host thread; closing must raise it by
            // exactly the 300 won.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var coins = _app.Host.Run(() => balance.RealBalance);
            // Handed to the game with the open request; the test waits on its task for the game's
            // end.
            var over = new TaskCompletionSource();

            // Opened with the source "adventures". The single instance request checked next must
            // carry the guid sb-1.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("sb-1", "adventures", over)));
            FeatureLogin.WaitUntil(() => Find<ButtonNode>("bet_big") != null);
            Assert.Contains("sb-1", Assert.Single(_server.RequestsTo("client/game/instance")).Query);

            _app.Host.Run(() =>
            {
                Find<ButtonNode>("bet_big").Tap();
                Find<ButtonNode>("bet_big").Tap();
                Find<ButtonNode>("btn_play").Tap();
            });
            // Waiting for "300" also waits until the play reply has been applied to the view.
            FeatureLogin.WaitUntil(() => Find<BitmapTextNode>("txt_win")?.Text == "300");
            // The request body is URL-encoded, so it is unescaped before checking that it names
            // the guid and the big bet.
            var play = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("client/game/play")).Body);
            Assert.Contains("sb-1", play);
            Assert.Contains("big", play);
            // The expected 6 is the third value of the returned dice [4,5,6].
            Assert.Equal("6", Find<BitmapTextNode>("txt_dice_2").Text);

            _app.Host.Run(() => Find<ButtonNode>("btn_close").Tap());
            // The close completes the TaskCompletionSource. After that the balance is coins + 300
            // and the play button is gone.
            FeatureLogin.WaitUntil(() => over.Task.IsCompleted);
            Assert.Equal(coins + 300, _app.Host.Run(() => balance.RealBalance));
            Assert.Null(Find<ButtonNode>("btn_play"));
        }

        [Fact]
        public void ARoundTheServiceFailsShowsTheErrorPopupWhoseOkEndsTheGameWithNothingCredited()
        {
            LogIn(GameFeature.SicBo);
            _server.Store("client/game/instance", "{\"gameGuid\":\"sb-5\",\"gameType\":\"dice\"}");
            _server.Store("client/fullConfig", "{\"rules\":[{\"id\":\"big\"}]}");
            // The next play request is answered with status 500, which makes this round fail.
            _server.Enqueue("client/game/play", 500);
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var coins = _app.Host.Run(() => balance.RealBalance);
            var over = new TaskCompletionSource();
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("sb-5", "adventures", over)));
            FeatureLogin.WaitUntil(() => Find<ButtonNode>("bet_big") != null);

            _app.Host.Run(() =>
            {
                Find<ButtonNode>("bet_big").Tap();
                Find<ButtonNode>("btn_play").Tap();
            });

            GenericErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = Find<GenericErrorPopup>(null)) != null);
            // While the error popup is up, the game has not ended; the popup's OK button ends it.
            Assert.False(over.Task.IsCompleted);
            _app.Host.Run(() => error.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => over.Task.IsCompleted);
            Assert.Null(Find<ButtonNode>("btn_play"));
            // With the round failed, nothing is credited and the balance equals the starting
            // coins.
            Assert.Equal(coins, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void AnUnfinishedDiceGameTheRecoveryNamesIsReadAndShown()
        {
            LogIn(GameFeature.SicBo);
            // The user's games list names sb-2, which the recovery path then reads by guid from
            // the instance endpoint.
            _server.Store("client/game/user", "[\"sb-2\"]");
            _server.Store("client/game/instance", "{\"gameGuid\":\"sb-2\",\"gameType\":\"dice\"}");
            _server.Store("client/fullConfig", "{\"rules\":[{\"id\":\"big\"}]}");

            // The recoverable types, as 125/Recovery publishes them.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Recovery", "PublishRecoverableTypes", new RecoverableTypesParams { RecoverableTypes = { "SicBo" } }));

            FeatureLogin.WaitUntil(() => Find<ButtonNode>("bet_big") != null);
            // The games-list request has to carry gameOwner=gcp in its query; only the first such
            // request is checked.
            Assert.Contains("gameOwner=gcp", Uri.UnescapeDataString(_server.RequestsTo("client/game/user")[0].Query));
            Assert.Contains("sb-2", Assert.Single(_server.RequestsTo("client/game/instance")).Query);
        }

        [Fact]
        public void AGiftedSicBoBonusOpensItsGameAndOtherSkusAreNotPlayed()
        {
            LogIn(GameFeature.SicBo);
            _server.Store("client/game/instance", "{\"gameGuid\":\"sb-3\",\"gameType\":\"dice\"}");
            _server.Store("client/fullConfig", "{\"rules\":[{\"id\":\"big\"}]}");

            // Two collected bonuses are published. The assertion below expects a single instance
            // request, for the sb-3 of SKU 115, and none for SKU 7's "other".
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected",
                new[] { new BonusCollectedItemParams { SkuId = 7, Result = "other" }, new BonusCollectedItemParams { SkuId = 115, Result = "sb-3" } }));

            FeatureLogin.WaitUntil(() => Find<ButtonNode>("bet_big") != null);
            Assert.Contains("sb-3", Assert.Single(_server.RequestsTo("client/game/instance")).Query);
        }

        [Fact]
        public void ChipsWonWhileTheGameIsOpenAreAddedToTheTableWhenItOpensWithAdditionalChips()
        {
            LogIn(GameFeature.SicBo);
            _server.Store("client/game/instance", "{\"gameGuid\":\"sb-4\",\"gameType\":\"dice\"}");
            _server.Store("client/fullConfig", "{\"rules\":[{\"id\":\"big\"}]}");
            // The expected chip value 100 equals the stored averageBet 20 times the multiplier 5,
            // while chipsAmount 4 is the shown chip count.
            _server.Store("client/config", "{\"multiplier\":5}");
            _server.Store("state/valuesByName", "{\"chipsAmount\":4,\"averageBet\":20}");
            // Set by the wrapper's SicBoAdditionalChipsShowed event, which is asserted at the end.
            var shown = false;
            using var subscription = Bus.SubscribeSimple("BRITEVEX.SicBoWrapper", "SicBoAdditionalChipsShowed", () => shown = true);
            // A throwaway TaskCompletionSource, because this test never waits for the game to end.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("sb-4", "gcp", new TaskCompletionSource())));
            FeatureLogin.WaitUntil(() => Find<ButtonNode>("bet_big") != null);

            // The table's info button, as the machine's panel sends it: the chips and their value are read.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "SicBoButtonPressed", 437));
            FeatureLogin.WaitUntil(() => Find<BitmapTextNode>("txt_chips_value")?.Text == "100");
            Assert.Equal("4", Find<BitmapTextNode>("txt_chips").Text);

            // Two chips more, pushed by the chips service; then the machine opens the game with them.
            var chips = _session.Resolve<IChipsService>();
            _server.Push("messaging", "{\"id\":\"c1\",\"type\":\"chips.collecting.update.additionalChips\",\"payload\":{\"additionalChips\":2}}");
            // Waits until the chips service has taken the pushed message, so the bonus is opened
            // with those chips.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => chips.HasNewData()));
            _app.Host.Run(() => Bus.PublishSimple("BRITEVEX.SicBoBonus", "SicBoOpenBonusWithAdditionalChips"));

            // The 4 stored chips plus the 2 pushed make 6. This is read right after the publish,
            // with no wait.
            Assert.Equal("6", Find<BitmapTextNode>("txt_chips").Text);
            Assert.True(shown);
        }

        [Fact]
        public void TheWrapperStartedForItsSegmentTellsTheMachineThatTheSicBoClosed()
        {
            // Only the wrapper feature is enabled in this test.
            LogIn(GameFeature.SicBoWrapper);
            var closed = false;
            using var subscription = Bus.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo", () => closed = true);

            // The test passes when the wrapper's CloseSicBo reaches the machines' slot activities
            // channel and sets closed.
            _app.Host.Run(() => Bus.PublishSimple("BRITEVEX.SicBoWrapper", "CloseSicBo"));

            FeatureLogin.WaitUntil(() => closed);
        }

        public void Dispose()
        {
            // TestApp.Start or the login may have failed, leaving _app or _session null.
            if (_app != null)
            {
                // The session is disposed on the host thread, before the app that owns that
                // thread.
                _app.Host.Run(() => _session?.Dispose());
                _app.Dispose();
            }
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // DirectoryNotFoundException is an IOException, so a missing root is ignored too.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
