/*
 * Tests jackpot features in the started, signed-in app. The constructor writes machine 15's
 * content to a temporary root, points the app at it and at _server, and logs in. Tests store a
 * "jackpots" answer built by Jackpots or EligibilityJackpots, then start the requestor with a
 * command on Topic through StartRequestor, which returns once machine 15's jackpot info is loaded.
 * They then either ask for eligibility through the API proxy, or load machine 15 with
 * LoadMachine15WithItsJackpot and drive its popups on the host through Shown and Tap. Spin and
 * mini-game answers are queued or stored on _server before the spin that uses them.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Jackpot.View;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using SF.Common.View;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/Jackpot in the started program's signed-in session (JackpotModule): the jackpot requestor started and stopped on
    /// "BRITEVEX.Jackpots" as the slot and the jackpot starter ask it, the jackpot eligibility the slot asks for, and the
    /// jackpot level-up reward shown and credited.
    /// </summary>
    [Collection("App")]
    public sealed class JackpotTests : IDisposable
    {
        /// <summary>
        /// This topic carries the requestor command, the eligibility request, the ticker updates
        /// and the jackpot announcement.
        /// </summary>
        private const string Topic = "BRITEVEX.Jackpots";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "jackpot-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public JackpotTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Builds jackpot 5, a SuperJackpot with a Minor pool (prize 1000, minimum bet 10) and a
        /// Super pool (prize 90000, minimum bet 500), tied to machine 15. The progression JSON is
        /// spliced in raw and defaults to the literal null.
        /// </summary>
        private static string Jackpots(string progression = "null") =>
            "{\"enabled\":true,\"jackpots\":[{\"id\":5,\"kind\":\"SuperJackpot\",\"pools\":[{\"type\":\"Minor\",\"prize\":1000,\"min_bet_amount\":10}," +
            "{\"type\":\"Super\",\"prize\":90000,\"min_bet_amount\":500}]}],\"games\":[{\"machine_id\":15,\"jackpot_id\":5}],\"progression\":" + progression + "}";

        /// <summary>Machine 15's super jackpot with its eligibility screen (the bets 100, 200 and 500 on it).</summary>
        private static string EligibilityJackpots(string progression = "null") =>
            "{\"enabled\":true,\"jackpots\":[{\"id\":5,\"kind\":\"SuperJackpot\",\"eligibility_screen\":true,\"pools\":[" +
            "{\"type\":\"Eligibility\",\"prize\":0,\"min_bet_amount\":100},{\"type\":\"Minor\",\"prize\":1000,\"min_bet_amount\":100}," +
            "{\"type\":\"Major\",\"prize\":5000,\"min_bet_amount\":200},{\"type\":\"Grand\",\"prize\":20000,\"min_bet_amount\":200}," +
            "{\"type\":\"Super\",\"prize\":90000,\"min_bet_amount\":500}]}],\"games\":[{\"machine_id\":15,\"jackpot_id\":5,\"eligibility_screens\":[{\"bets\":[100,200,500]}]}]," +
            "\"progression\":" + progression + "}";

        /// <summary>
        /// Builds a V3 machine's game model for any id; only ids with a jackpot in the stored
        /// answer take part in it.
        /// </summary>
        private static GameModel Machine(int id) =>
            new GameModel(new MachineModel(new MachineDto { id = id, name = "m" + id, resourceId = id, isV3 = true }), "regular");

        /// <summary>
        /// Callers must store "jackpots" first. The wait ends only once machine 15's jackpot info
        /// exists, so an answer without machine 15 would keep this method waiting.
        /// </summary>
        private JackpotRepository StartRequestor()
        {
            var repository = _session.Resolve<JackpotRepository>();
            // The command runs on the host, with 1000f passed as it stands.
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute(Topic, "StartJackpotRequestor", 1000f); });
            FeatureLogin.WaitUntil(() => repository.Jackpots.GetJackpotGameInfo(15) != null);
            return repository;
        }

        [Fact]
        public void TheSlotsRequestorPollsTheJackpotsUntilTheStarterStopsItOnTheWayBackToTheLobby()
        {
            _server.Store("jackpots", Jackpots());
            JackpotCollection ticker = null;
            // The handler runs only while this using block lasts, so later ticker updates no
            // longer reach ticker.
            using (_app.Resolve<IEventBusService>().Subscribe<JackpotCollection>(Topic, "JackpotTickerUpdated", c => ticker = c))
            {
                var repository = StartRequestor();

                // Two or more requests show that the requestor asks again and again rather than
                // once.
                FeatureLogin.WaitUntil(() => _server.RequestsTo("jackpots").Count >= 2);
                Assert.NotNull(ticker);
                var game = repository.Jackpots.GetJackpotGameInfo(15);
                Assert.Equal((5, JackpotKind.SuperJackpot), (game.Jackpot.Id, game.Jackpot.JackpotKind));
                // With a bet of 100, Minor (minimum 10) is open and Super (minimum 500) is not, so
                // the only eligible pool is Minor.
                Assert.Equal(new[] { JackpotPoolType.Minor }, game.EligiblePoolTypes(100));
            }

            // Going back to the lobby is what should make the jackpot starter stop the requestor.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("General", "BackToLobby", 0));

            var manager = _session.Resolve<JackpotRequestorManager>();
            // After the manager drops its requestor, two counts 2.5 s apart must match; a request
            // in between would mean polling went on.
            FeatureLogin.WaitUntil(() => manager.Current == null);
            Thread.Sleep(2500);
            var asked = _server.RequestsTo("jackpots").Count;
            Thread.Sleep(2500);
            Assert.Equal(asked, _server.RequestsTo("jackpots").Count);
        }

        [Fact]
        public async Task AGameWithoutAJackpotIsExcludedAndOneInABonusWaitsWithItsBet()
        {
            _server.Store("jackpots", Jackpots());
            StartRequestor();
            var proxy = _session.Resolve<GetJackpotEligibilityApiProxy>();

            // Machine 16 has no jackpot in the stored games list, so the answer is Excluded with
            // id -1 and no total bet.
            var excluded = await _app.Host.Run(() => proxy.Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(16), 1000, 50, false, false, false, false)));
            // The same request for machine 15 with its last flag set comes back Pending, carrying
            // jackpot 5 and the bet of 50 it was given.
            var pending = await _app.Host.Run(() => proxy.Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(15), 1000, 50, false, false, false, true)));

            Assert.Equal((-1, EligibilityStatus.Excluded), ((int)excluded.JackpotId, excluded.Status));
            Assert.Null(excluded.TotalBet);
            Assert.Equal((5, EligibilityStatus.Pending, 50d), ((int)pending.JackpotId, pending.Status, (double)pending.TotalBet));
        }

        [Fact]
        public async Task AJackpotTheServerTurnsOffExcludesItsGames()
        {
            _server.Store("jackpots", Jackpots());
            var repository = StartRequestor();
            // Replacing the stored answer makes the next poll report the feature as off; the wait
            // below relies on that poll.
            _server.Store("jackpots", "{\"enabled\":false}");
            FeatureLogin.WaitUntil(() => !repository.Feature.IsEnabled);

            var answer = await _app.Host.Run(() => _session.Resolve<GetJackpotEligibilityApiProxy>().Execute(Topic, "GetJackpotEligibility",
                new JackpotEligibilityScreenModel(Machine(15), 1000, 50, false, false, false, true)));

            // Machine 15 is now excluded, although it was tied to jackpot 5 before.
            Assert.Equal((-1, EligibilityStatus.Excluded), ((int)answer.JackpotId, answer.Status));
        }

        /// <summary>Machine 15 entered with its super jackpot (its second bet picked on its eligibility screen) after the server
        /// raised the player's jackpot level from 2 to 4: its panel shows the level-up popup (SuperJackpotPanelController.PreparePanel).</summary>
        private SuperJackpotLevelUpPopup EnterWithALevelUp()
        {
            // The first answer puts the player at level 2 with a level reward of 5000; the wait
            // confirms the service has read it.
            _server.Store("jackpots", Jackpots("{\"level\":2,\"levelReward\":5000,\"progress\":10}"));
            StartRequestor();
            var progression = _session.Resolve<IJackpotProgressionService>();
            FeatureLogin.WaitUntil(() => progression.CurrentJakpotProgressionInfo.Level == 2);
            // Raising the level to 4 must make the progression service hold a reward.
            _server.Store("jackpots", Jackpots("{\"level\":4,\"levelReward\":8000,\"progress\":0}"));
            FeatureLogin.WaitUntil(() => progression.HasReward);
            // The same progression is passed to the load, so the poll after the machine is entered
            // does not change the level. The load is not awaited yet because it waits for the
            // eligibility screen to be answered.
            var loaded = LoadMachine15WithItsJackpot(EligibilityJackpots("{\"level\":4,\"levelReward\":8000,\"progress\":0}"));
            var screen = Shown<SuperJackpotEligibilityScreenPopup>();
            _app.Host.Run(() => screen._betButton2BetButton.Tap());
            loaded.GetAwaiter().GetResult();
            var popup = Shown<SuperJackpotLevelUpPopup>();
            // Showing the popup takes the pending reward out of the service.
            Assert.False(progression.HasReward);
            return popup;
        }

        [Fact]
        public void AJackpotLevelUpShowsItsRewardWhenItsMachineIsEnteredAndCreditsItWhenCollected()
        {
            var popup = EnterWithALevelUp();
            // Balance values are read on the host; the starting coins are kept for the comparison
            // below.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var coins = _app.Host.Run(() => balance.RealBalance);

            // The popup shows "8,000", the latest answer's level reward, as the next reward.
            Assert.Equal("8,000", _app.Host.Run(() => popup._nextRewardTxt.TextLineRenderer.Text));
            _app.Host.Run(() => popup._collectBtn.Tap());

            // Collecting credits 5000, the reward from the level-2 answer, not the 8000 on show.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == coins + 5000);
        }

        [Fact]
        public void AJackpotLevelUpCollectedWithItsShareBoxTickedIsShared()
        {
            var shared = new System.Collections.Concurrent.ConcurrentQueue<BRITEVEX.Sharing.API.Command.ShareParams>();
            // The Share request's payload is unwrapped down to its share parameters.
            using var subscription = _app.Resolve<IEventBusService>().Subscribe<EventBus.Extensions.RemoteApi.GuidableObject<EventBus.Extensions.RemoteApi.PayloadWithFactory>>(
                "BRITEVEX.Sharing", "Share", r => shared.Enqueue((BRITEVEX.Sharing.API.Command.ShareParams)r.Payload.PayLoad));
            var popup = EnterWithALevelUp();
            _app.Host.Run(() =>
            {
                // The share box is ticked before collecting, in the same host call.
                popup._checkBox.Tap();
                popup._collectBtn.Tap();
            });

            // The level reached and its reward are shared.
            FeatureLogin.WaitUntil(() => !shared.IsEmpty);
            var sharing = Assert.IsAssignableFrom<BRITEVEX.Sharing.API.Model.Social.ISocialSharingContentProvider>(Assert.Single(shared).Sharing);
            // The shared URL parameters carry the level reached, "4".
            Assert.Equal("4", sharing.AsSocialSharing().UrlParameters["level"]);
        }

        /// <summary>Loads machine 15 of the lobby's games, playing for the jackpot of the jackpots the server gives (known before, as
        /// the lobby leaves them); without waiting for the load when the test has to answer the machine's eligibility screen.</summary>
        private Task<ILifetimeScope> LoadMachine15WithItsJackpot(string jackpots = null)
        {
            // With no answer given, the plain super jackpot answer from Jackpots is used.
            _server.Store("jackpots", jackpots ?? Jackpots());
            // Spin requests go to _server under "slots/", which is where EnqueueJackpotSpin queues
            // its answers on "slots/spin".
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // An empty message list is stored for the user messages trigger.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var games = _app.Resolve<IGamesProvider>().GamesRepository;
            // The lobby's list is replaced with machine 15 alone, marked SuperJackpot, so
            // GetById(15) below finds it.
            games.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 15, name = "m15", resourceId = 15, isV3 = true, jackpotKind = JackpotKind.SuperJackpot }) }, "lobby");
            StartRequestor();
            // The load runs on a worker thread, so the caller can answer the eligibility screen
            // while the load is still going.
            return Task.Run(() => Machine15.Load(_app, _server, _session, game: games.GetById(15)));
        }

        /// <summary>The server's answer to a spin of machine 15 that wins a jackpot: the answer carries the win's token.</summary>
        private void EnqueueJackpotSpin(string token, int balance) =>
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"winAmount\":0," +
                "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{\"tokenId\":\"" + token + "\"}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + balance + "}}");

        /// <summary>
        /// The root view of the orchestrator's root view context; Shown searches it for popups.
        /// </summary>
        private ContainerNode Screen => ((ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private T Shown<T>() where T : AbstractNode
        {
            // The node is looked for on the host, up to the 30000 given to WaitUntil, and then
            // fetched again, since the value found inside the wait is not kept.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<T>(Screen)) != null, 30000);
            return _app.Host.Run(() => FeatureLogin.Find<T>(Screen));
        }

        [Fact]
        public void AJackpotMachinesEligibilityScreenGivesTheBetPickedAndItsPanelShowsThePools()
        {
            JackpotStartGameParams given = null;
            // The machine's jackpot start parameters are captured from the "JackpotResponse" event
            // on "StartStopSlot".
            using var heard = _app.Resolve<IEventBusService>().Subscribe<JackpotStartGameParams>("StartStopSlot", "JackpotResponse", p => given = p);
            // Machine 15's super jackpot asks for its eligibility screen, with the bets 100, 200 and 500 on it.
            var loaded = LoadMachine15WithItsJackpot(EligibilityJackpots());

            // The player picks the second bet.
            var screen = Shown<SuperJackpotEligibilityScreenPopup>();
            // The screen's bets are 100, 200 and 500, so the second button reads "200".
            Assert.Equal("200", _app.Host.Run(() => screen._betButton2BetButtonBlueBtnTxt.TextLineRenderer.Text));
            _app.Host.Run(() => screen._betButton2BetButton.Tap());
            loaded.GetAwaiter().GetResult();
            // The screen must close once the load has finished with the picked bet.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SuperJackpotEligibilityScreenPopup>(Screen)) == null);

            // The machine is given the bet picked for its jackpot, and its panel shows the jackpot's pools.
            Assert.Equal((5, 200d, EligibilityStatus.Eligible), ((int)given.JackpotId, (double)given.TotalBet, given.Status));
            var panel = Shown<SuperJackpotPanel>();
            // The panel's super text shows the Super pool's prize of 90000 as "90,000".
            Assert.Equal("90,000", _app.Host.Run(() => panel._superTxt.TextLineRenderer.Text));
        }

        [Fact]
        public void BackingOutOfTheEligibilityScreenGivesItsHighestAllowedBetWithThatBetsStatus()
        {
            JackpotStartGameParams given = null;
            using var heard = _app.Resolve<IEventBusService>().Subscribe<JackpotStartGameParams>("StartStopSlot", "JackpotResponse", p => given = p);
            // The screen's bets are 100, 200 and 600 and the jackpot needs 300, while machine 15's highest total bet is 500.
            var loaded = LoadMachine15WithItsJackpot(
                "{\"enabled\":true,\"jackpots\":[{\"id\":5,\"kind\":\"SuperJackpot\",\"eligibility_screen\":true,\"pools\":[" +
                "{\"type\":\"Eligibility\",\"prize\":0,\"min_bet_amount\":300},{\"type\":\"Minor\",\"prize\":1000,\"min_bet_amount\":300}," +
                "{\"type\":\"Major\",\"prize\":5000,\"min_bet_amount\":300},{\"type\":\"Grand\",\"prize\":20000,\"min_bet_amount\":300}," +
                "{\"type\":\"Super\",\"prize\":90000,\"min_bet_amount\":600}]}],\"games\":[{\"machine_id\":15,\"jackpot_id\":5,\"eligibility_screens\":[{\"bets\":[100,200,600]}]}]," +
                "\"progression\":null}");

            // The player backs out: the highest bet allowed, 200, is below the jackpot's minimum.
            var screen = Shown<SuperJackpotEligibilityScreenPopup>();
            // The back action is called directly on the popup, not through a tap.
            _app.Host.Run(() => screen.BackButton());
            loaded.GetAwaiter().GetResult();

            FeatureLogin.WaitUntil(() => given != null);
            // Of the bets 100, 200 and 600, only 100 and 200 are within machine 15's top total bet
            // of 500, so 200 is given. Since 200 is below the Minor pool's minimum of 300, the
            // status is NotEligibleForMinor.
            Assert.Equal((200d, EligibilityStatus.NotEligibleForMinor), ((double)given.TotalBet, given.Status));
        }

        [Fact]
        public void ASuperJackpotWonInASpinPlaysItsMiniGameAndTheSlotGoesOn()
        {
            // The mini-game answer has id 9 and no steps, and playing it wins 90000.
            _server.Store("minigames/create", "{\"mini_game_id\":9,\"mini_game\":{\"version\":2,\"steps\":[]}}");
            _server.Store("minigames/play", "{\"win_amount\":90000}");
            LoadMachine15WithItsJackpot().GetAwaiter().GetResult();
            // The spin carries token t-1 and leaves the player with 90900 coins.
            EnqueueJackpotSpin("t-1", 90900);
            var bus = _app.Resolve<IEventBusService>();
            var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Each event's name is queued as it is heard, so their order can be checked after the
            // announcement.
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Unloaded", () => heard.Enqueue("Unloaded")))
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Loaded", () => heard.Enqueue("Loaded")))
            using (bus.SubscribeSimple("StartStopSlot", "TopPanelStart", () => heard.Enqueue("TopPanelStart")))
            using (bus.SubscribeSimple(Topic, "ShowJackpotAnnouncement", () => heard.Enqueue("Started")))
            {
                // A spin is asked for with the argument false.
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => heard.Contains("Started"), 30000);
            }
            // The mini-game is made with the win's token and played while the slot is unloaded; then the slot is loaded and
            // started again ("Start"), and spins.
            Assert.Contains("token=t-1", _server.RequestsTo("minigames/create").Single().Body);
            // The play request names the id from the create answer, 9.
            Assert.Contains("miniGameId=9", _server.RequestsTo("minigames/play").Single().Body);
            // The slot is unloaded for the mini-game, loaded again, and its top panel is started
            // before the jackpot announcement.
            Assert.Equal(new[] { "Unloaded", "Loaded", "TopPanelStart", "Started" }, heard);
            // The second spin's jackpot feature has no token, so it triggers no mini-game.
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                "\"linesCount\":20,\"winLines\":[],\"features\":[],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":90800}}");
            // The flag is set by the handler and read by the wait, hence Interlocked.Exchange and
            // Volatile.Read.
            var stopped = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            // Both spins, the jackpot one and the one after it, reached the server.
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
        }

        [Fact]
        public void ACashLinkJackpotWonInASpinShowsItsWinPopupAndCreditsTheWinWhenClosed()
        {
            // The CashLink mini-game answer has id 7 and one step with one option, and playing it
            // wins 75000.
            _server.Store("minigames/create", "{\"mini_game_id\":7,\"mini_game\":{\"version\":1,\"steps\":[{\"options\":[{\"value\":2}]}]}}");
            _server.Store("minigames/play", "{\"win_amount\":75000}");
            LoadMachine15WithItsJackpot().GetAwaiter().GetResult();
            // Machine 15's jackpot turns into a CashLink one once it is up (at the load, a CashLink jackpot's eligibility screen
            // waits for the CashLink panel of the machines that have one; 15 has none).
            _server.Store("jackpots", Jackpots().Replace("SuperJackpot", "CashLink"));
            // The test waits until the repository's next poll has turned machine 15's jackpot into
            // CashLink before spinning.
            var repository = _session.Resolve<JackpotRepository>();
            FeatureLogin.WaitUntil(() => repository.Jackpots.GetJackpotGameInfo(15).Jackpot.JackpotKind == JackpotKind.CashLink);
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            // The spin carries token t-2 and sets the player's coins to 900.
            EnqueueJackpotSpin("t-2", 900);

            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // The CashLink mini-game is made with the win's token and played on the server; its popup shows the super win.
            var popup = Shown<CashLinkWinPopup>();
            // The popup's super text shows the played win of 75000.
            Assert.Equal("75,000", _app.Host.Run(() => popup._txt_super.TextLineRenderer.Text));
            Assert.Contains("token=t-2", _server.RequestsTo("minigames/create").Single().Body);
            // The balance first becomes the spin answer's 900; the 75000 is added only after the
            // popup is closed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) == 900);
            // Closed (its close button works once its show is over), the win is credited.
            FeatureLogin.WaitUntil(() => { _app.Host.Run(() => popup._close.Tap()); return _app.Host.Run(() => balance.RealBalance) == 75900; });
        }

        public void Dispose()
        {
            // The session is disposed on the host before the app, then the server, the variables
            // and the folder follow.
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
