using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.AceMachine.AlbumIndication.View;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.InfoScreen.View;
using BRITEVEX.AceMachine.Reel.View;
using BRITEVEX.AceMachine.WinningScreen.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's album ace machine in the started program: its module answers the bus topics "BRITEVEX.AceMachine" (as
    /// 123's album screens request them), the album's state and spins come from the machine service (the server
    /// stand-in), under the album's id.
    /// </summary>
    [Collection("App")]
    public sealed class AceMachineTests : IDisposable
    {
        private const string Topic = "BRITEVEX.AceMachine";

        /// <summary>
        /// A new folder name for each test instance, so a folder left behind by an earlier run is
        /// never reused. Dispose deletes it and everything in it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ace-machine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public AceMachineTests()
        {
            // The art's spins left texts, one a plural category.
            Directory.CreateDirectory(Path.Combine(_root, "AceMachine/MainScreen"));
            // Writes seven lines joined by "\n", one per plural category. For "few" the line is
            // ".../numSpinsLeft_plural_spin_few:Monosyne.Scene.V3.BitmapTextNode={0}", so
            // whichever category is picked, the count alone is shown.
            File.WriteAllText(Path.Combine(_root, "AceMachine/MainScreen/sceneAceMachine.object"), string.Join("\n",
                new[] { "zero", "one", "two", "few", "many", "other", "default" }.Select(category =>
                    "aceMachine/mainSceneContainer/spinLeftCon/texts/numSpinsLeft_plural_spin_" + category + ":Monosyne.Scene.V3.BitmapTextNode={0}")));
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            // A constructor cannot await, so the login is waited for synchronously.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("assets", "[]");
        }

        /// <summary>
        /// Three reels of three items each, with the user's spin count placed into the JSON.
        /// State(3) ends in "\"user\":{\"spins\":3}}". The third reel's strip starts with Gold,
        /// which the spin tests depend on.
        /// </summary>
        private static string State(int spins) =>
            "{\"configuration\":{\"reels\":[{\"items\":[\"CoinSmall\",\"Wild\",\"Gold\"]},{\"items\":[\"CoinSmall\",\"Gold\",\"Wild\"]},{\"items\":[\"Gold\",\"CoinSmall\",\"Wild\"]}]}," +
            "\"user\":{\"spins\":" + spins + "}}";

        /// <summary>
        /// Opens album 7, named "Wild West", then polls with a limit of 30000 until the game view
        /// appears under root.View, and looks it up once more to return it.
        /// </summary>
        private AceMachineGameView Open(ViewContext root, bool isCurrentAlbum = true)
        {
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenAceMachine", new AceMachineContext(root, 7, "Wild West", isCurrentAlbum)); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AceMachineGameView>(root.View)) != null, 30000);
            return _app.Host.Run(() => FeatureLogin.Find<AceMachineGameView>(root.View));
        }

        [Fact]
        public void Opens_the_albums_machine_with_its_spins_from_the_server()
        {
            _server.Store("ace/7/state", State(3));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            var view = Open(root);

            // With the "{0}" texts written by the constructor, a count of 3 reads as "3".
            Assert.Equal("3", _app.Host.Run(() => view._numSpinsLeft.TextRenderer.Text));
            Assert.False(_app.Host.Run(() => view._spinBtn.Disabled));
        }

        [Fact]
        public void A_tap_on_spin_spends_the_last_spin_on_the_server_pays_its_coins_and_shows_what_was_won()
        {
            _server.Store("ace/7/state", State(1));
            _server.Store("ace/7/spin", "{\"user\":{\"spins\":0}," +
                "\"reels\":[{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":1,\"iconId\":\"CoinSmall\"}]," +
                "\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);
            // The balance is read before the tap, so the later check can expect exactly this value
            // plus the prize of 500.
            var coins = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // PlayTheReelsAnimation always returns true. Each poll therefore moves the reels on by
            // one step before the && checks for the winning screen.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => PlayTheReelsAnimation(view) && FeatureLogin.Find<AceMachineWinningScreenView>(root.View) != null), 30000);
            // The third reel's strip Gold,CoinSmall,Wild stopped at position 1 reads
            // CoinSmall,Wild and wraps round to Gold. Skip(1).Take(3) keeps the second to fourth
            // shown items as the three rows.
            Assert.Single(_server.RequestsTo("ace/7/spin"));
            // Each reel stopped with its strip's items from the stop position on its three rows.
            Assert.Equal(new[] { "CoinSmall,Wild,Gold", "CoinSmall,Gold,Wild", "CoinSmall,Wild,Gold" },
                _app.Host.Run(() => view.ReelViews.Cast<AceMachineReelView>().Select(reel => string.Join(",", reel.ShownItems.Skip(1).Take(3))).ToArray()));
            // The spin answer's user spins of 0 replace the opening count of 1, and with nothing
            // left the spin button is disabled.
            Assert.Equal("0", _app.Host.Run(() => view._numSpinsLeft.TextRenderer.Text));
            Assert.True(_app.Host.Run(() => view._spinBtn.Disabled));
            Assert.Equal(coins + 500, _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance));
            var screen = _app.Host.Run(() => FeatureLogin.Find<AceMachineWinningScreenView>(root.View));
            Assert.Equal("500", _app.Host.Run(() => FeatureLogin.Find<AceMachineWinningScreenBigItemView>(screen)._winningAmount.TextRenderer.Text));
        }

        [Fact]
        public void The_spins_prize_is_written_on_the_win_line_in_the_arts_words()
        {
            _server.Store("ace/7/state", State(1));
            _server.Store("ace/7/spin", "{\"user\":{\"spins\":0}," +
                "\"reels\":[{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":1,\"iconId\":\"CoinSmall\"}]," +
                "\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":500,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);
            // The art's words for a prize of coins (the short panel's, as the scene holds them).
            _app.Host.Run(() => view._skuId_Unknown_pluralForm.TextRenderer.Text = "{0} COINS");

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // The win panel entering its "play" state marks the point where the prize text has
            // been written.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => PlayTheReelsAnimation(view) && view._winPanel.IsInState("play")), 30000);
            Assert.Equal("500 COINS", _app.Host.Run(() => view._numPrizeValueShort.TextRenderer.Text));
            Assert.True(_app.Host.Run(() => view._winShortStatus.IsInState("play")));
        }

        [Fact]
        public async Task Answers_the_albums_spin_balance_and_no_spins_when_the_machine_service_fails()
        {
            _server.Store("ace/7/state", State(3));
            // GetAceMachineBalance takes the album id and answers the user spins from the album's
            // state, here 3.
            Assert.Equal(3, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, int>(Topic, "GetAceMachineBalance", 7)));

            // The next state request is answered with status 400, and the command gives 0 instead
            // of failing.
            _server.Enqueue("ace/7/state", 400);
            Assert.Equal(0, await _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute<int, int>(Topic, "GetAceMachineBalance", 7)));
        }

        [Fact]
        public void An_archived_albums_machine_tells_the_album_it_belongs_to()
        {
            _server.Store("ace/7/state", State(3));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            // isCurrentAlbum false is what makes the album indication appear. Its name comes from
            // the context that Open builds.
            Open(root, isCurrentAlbum: false);

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AceMachineAlbumIndicationView>(root.View)) != null);
            Assert.Equal("Wild West", _app.Host.Run(() => FeatureLogin.Find<AceMachineAlbumIndicationView>(root.View)._albumName.TextRenderer.Text));
        }

        [Fact]
        public void The_info_button_shows_the_info_pages_turned_with_the_arrows()
        {
            _server.Store("ace/7/state", State(3));
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "infoBtn").Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AceMachineInfoScreenView>(root.View)) != null);
            var info = _app.Host.Run(() => FeatureLogin.Find<AceMachineInfoScreenView>(root.View));
            // On the first page the first dot is on, the left arrow is disabled and the right
            // arrow is "up". After two taps on the right arrow the third dot is on and the two
            // arrows have swapped states.
            Assert.Equal(new[] { "on", "off", "off", "disable", "up" }, _app.Host.Run(() => DotsAndArrows(info)));

            _app.Host.Run(() => info._arrowR.Tap());
            _app.Host.Run(() => info._arrowR.Tap());
            Assert.Equal(new[] { "off", "off", "on", "up", "disable" }, _app.Host.Run(() => DotsAndArrows(info)));

            _app.Host.Run(() => info._closeBtn.Tap());
            // Closing removes the info screen from under root.View.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AceMachineInfoScreenView>(root.View)) == null);
        }

        /// <summary>
        /// Active state ids in a fixed order: the three dots, then the left and right arrows.
        /// </summary>
        private static string[] DotsAndArrows(AceMachineInfoScreenView info) =>
            new[] { info._dot1dotItem, info._dot2dotItem, info._dot3dotItem, info._arrowL, info._arrowR }.Select(node => node.StateMachine.ActiveState.Id).ToArray();

        [Fact]
        public void A_long_tap_on_spin_auto_spins_until_the_spins_run_out_and_shows_all_that_was_won()
        {
            _server.Store("ace/7/state", State(2));
            // Two answers are queued in order: the first leaves 1 spin and pays 200, the second
            // leaves 0 and pays 300. The winning screen's total is then 200 + 300 = 500.
            _server.Enqueue("ace/7/spin", 200, "{\"user\":{\"spins\":1}," +
                "\"reels\":[{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":1,\"iconId\":\"CoinSmall\"}]," +
                "\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":200,\"skuId\":0}]}");
            _server.Enqueue("ace/7/spin", 200, "{\"user\":{\"spins\":0}," +
                "\"reels\":[{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":0,\"iconId\":\"CoinSmall\"},{\"stopPosition\":1,\"iconId\":\"CoinSmall\"}]," +
                "\"prizes\":[{\"image\":\"win_CoinSmall\",\"winLineId\":1,\"amount\":300,\"skuId\":0}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            // A long touch, unlike the Tap above, starts auto spinning.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Touch(new LongTouchEvent()));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => PlayTheReelsAnimation(view) && FeatureLogin.Find<AceMachineWinningScreenView>(root.View) != null), 30000);
            // Exactly two spin requests were sent, so auto spinning stopped once the answer
            // reported 0 spins.
            Assert.Equal(2, _server.RequestsTo("ace/7/spin").Count);
            var screen = _app.Host.Run(() => FeatureLogin.Find<AceMachineWinningScreenView>(root.View));
            Assert.Equal("500", _app.Host.Run(() => FeatureLogin.Find<AceMachineWinningScreenBigItemView>(screen)._winningAmount.TextRenderer.Text));
        }

        [Fact]
        public void A_failed_spin_shows_the_error_popup_and_fetches_the_albums_state_again()
        {
            _server.Store("ace/7/state", State(2));
            // The first spin request gets status 400.
            _server.Enqueue("ace/7/spin", 400);
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var view = Open(root);

            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "spinBtn").Tap());

            // The server's refusal reads as no answer: the connection lost popup.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ConnectionLostPopup>(root.View)) != null);
            // Two state requests: the one made on opening and the one that follows the failed
            // spin.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/7/state").Count == 2);
        }

        /// <summary>What the reel scene's spin animation raises (the art is not here): each loop round of a started reel
        /// shows its five items and ends; the end animation, once posted, ends. Always true.</summary>
        private static bool PlayTheReelsAnimation(AceMachineGameView view)
        {
            // The state is read once per reel, before any event is raised. A looping reel that
            // reaches its end animation during this call therefore gets finishedEndAnim only on
            // the next call, which the repeated polls of WaitUntil provide.
            foreach (var reel in view.ReelViews.Cast<AceMachineReelView>())
            {
                var spin = reel._spinContainer;
                var state = spin.StateMachine.ActiveState?.Id;
                if (state == "EndSpinAnimation")
                {
                    Raise(spin, "finishedEndAnim");
                    continue;
                }
                // Reels that are not spinning, or are in any other state, get no events.
                if (state != "LoopSpinAnimation" && state != "LoopSpinAnimationFast")
                    continue;
                for (var i = 0; i < 5; i++)
                    Raise(spin, "showItem_" + i);
                Raise(spin, "finishedLoopAnim");
            }
            return true;
        }

        private static void Raise(Monosyne.Scene.V3.AbstractNode node, string eventName)
        {
            // Iterates over a copy of the filters, so filters that a handler adds or removes do
            // not change this round.
            foreach (var filter in node.EventFilters.ToList())
                filter.Handle(new Monosyne.Events.Event(eventName));
        }

        public void Dispose()
        {
            // The session is disposed through Host.Run, before the app that owns the host is
            // disposed. The environment variables are cleared so that a later test starting the
            // app does not read this test's server and folder.
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
