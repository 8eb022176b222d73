using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Cash slot 502 (126/Game502) loaded from the lobby as MachinesMoreTests.CashSlot502IsLoadedFromTheLobbyAndSpun loads it:
    /// its free spins, the progress around its spins (the map, the mission panel, the power-up) and the start of its bonus games (a game the
    /// server creates, launched postponed; the coin grab the prize wheel launches, queued on the map's channel).
    /// </summary>
    [Collection("App")]
    public sealed class CashSlot502Tests : IDisposable
    {
        private const string MessagingPath = "messaging";
        private const string ChipsUpdate = "chips.collecting.update.SweetToothFactory";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "cash-slot-502-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public CashSlot502Tests()
        {
            WriteContent();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public void ABonusGameTheServerCreatesIsLaunchedPostponedAndStartedOnTheNextSpin()
        {
            Load502();
            var bus = _app.Resolve<IEventBusService>();
            BonusGameData postponed = null, started = null;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", d => Volatile.Write(ref postponed, d)))
            // (The machine's start launches the bonus games its slot-start detector gives, by event.)
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => { if (d.LaunchMode == BonusLaunchModes.Postponed) Volatile.Write(ref started, d); }))
            {
                // The manual bonus game component hears the game's creation pushed for one of its bonus types and launches it
                // postponed; the postponed detector keeps it for the machine's next spin.
                _server.Push(MessagingPath, Frame("b1", "external-games.sweetToothFactoryFinalWheel.created", "{\"gameType\":\"SweetToothFactoryFinalWheel\",\"gameUid\":\"u-1\"}"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref postponed) != null, 30000);
                Assert.Equal(BonusLaunchModes.Postponed, postponed.LaunchMode);
                Assert.Null(Volatile.Read(ref started));
                SpinOnce();
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal("SweetToothFactoryFinalWheel", started.Type);
        }

        [Fact]
        public void ABonusGamePendingAtTheStartIsStartedByItsGuidAfterTheNextSpin()
        {
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            var bus = _app.Resolve<IEventBusService>();
            BonusGameData started = null;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGameByGuid", d => Volatile.Write(ref started, d)))
            {
                // The start's last spin holds a remote bonus game (its uid and type), which the remote detector keeps.
                Load502(signedIn: true, lastSpin: ",\"featureStates\":[{\"featureType\":\"REMOTE_BONUS_GAME\",\"values\":[" +
                    "{\"name\":\"EXTERNAL_GAME_UID\",\"value\":\"u-9\"},{\"name\":\"EXTERNAL_GAME_TYPE\",\"value\":\"SweetToothFactoryFinalWheel\"}]}]");
                SpinOnce();
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal(("u-9", "SweetToothFactoryFinalWheel"), (started.Guid, started.Type));
        }

        [Fact]
        public void ABonusGameASpinsExternalGameFeatureGivesIsStartedByItsGuidAfterThatSpin()
        {
            Load502();
            var bus = _app.Resolve<IEventBusService>();
            BonusGameData started = null;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGameByGuid", d => Volatile.Write(ref started, d)))
            {
                // The spin's answer gives a bonus game (its type and uid) by its ExternalGame feature, which the remote
                // detector reads as the request ends.
                SpinOnce("{\"winType\":\"ExternalGame\",\"triggerType\":\"CHECKPOINT\",\"values\":[{\"gameType\":\"SweetToothFactoryFinalWheel\",\"gameUid\":\"u-5\"}]}");
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal(("u-5", "SweetToothFactoryFinalWheel"), (started.Guid, started.Type));
        }

        [Fact]
        public void TheMapTakesTheCoinGrabsEndProgressOnceTheInfoBoardHasShownItsEnd()
        {
            // Mission 3 under way (the mission panel reads the chips' updates too).
            _server.Store("state/values", "{\"sweetToothFactoryCurrentMission\":{\"missionId\":3,\"spinLimit\":10,\"goalLimit\":5},\"sweetToothFactoryMissionProgress\":2}");
            // Its coins' multipliers (each coin icon's on the first reel), which the respins' coins show.
            Load502(startGame: "\"scatterBucksFeatureData\":{\"scatterBucksReelInfos\":[" +
                string.Join(",", MachinesMoreTests.SweetToothCoins.Select(i => $"{{\"iconId\":{i},\"reelId\":0,\"multipliers\":[1]}}")) + "]},");
            var bus = _app.Resolve<IEventBusService>();
            var progressUpdates = 0;
            var finished = 0;
            using (bus.Subscribe<int>("SweetToothFactoryTopic", "CoinGrabProgressUpdate", p => { if (p == 3) Interlocked.Increment(ref progressUpdates); }))
            using (EventBus.Extensions.EventBusServiceExtensions.SubscribeSimple(bus, "SweetToothCoinGrabFinishTopic", "SweetToothFinishCoinGrabEvent",
                       () => Interlocked.Exchange(ref finished, 1)))
            {
                // The coin grab's respins: a spin that starts one respin, and that respin (the map follows the respins' start).
                foreach (var count in new[] { 1, 0 })
                    _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                        "\"linesCount\":20,\"winLines\":[],\"reSpinCount\":" + count + ",\"features\":[],\"featureStates\":[" + (count > 0
                            ? "{\"featureId\":0,\"featureType\":\"RESPIN\",\"values\":[{\"name\":\"CURRENT\",\"value\":" + count + "}]}" : "") +
                        "]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => _server.RequestsTo("slots/spin").Count == 2 &&
                    _app.Host.Run(() => Node<ControlNode>("progress_cell_0").StateMachine.ActiveState?.Id == "static_CG"), 30000);
                // The chips' update at the coin grab's end: the main progression after it, told once by the map's listener
                // (the respins' start subscribes it no more).
                _server.Push(MessagingPath, Frame("e1", ChipsUpdate, "{\"sweetToothCoinGrabEnded\":[{\"id\":\"sweetToothFactoryMainProgress\",\"amount\":3}]}"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref progressUpdates) == 1, 30000);

                // The coin grab's end shows the info board (as 502's coin-grab action source asks); once shown, the board sends
                // the coin grab's finish, and the map lights its cells up to the progress after the coin grab.
                _app.Host.Run(() => bus.Publish("SweetToothFactoryTopic", "SweetToothShowInfoBoardEvent",
                    new BRITEVEX.SlotEventDispatcher.EventData.WaitActionAndData(null, new ReelsEngine.BaseGame.WaitAction { Skip = true })));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref finished) == 1, 30000);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Node<ControlNode>("progress_cell_3").StateMachine.ActiveState?.Id == "static_current"), 30000);
            }
            Assert.Equal(new[] { "static_completed", "static_completed", "default" },
                _app.Host.Run(() => new[] { 1, 2, 4 }.Select(i => Node<ControlNode>($"progress_cell_{i}").StateMachine.ActiveState?.Id).ToArray()));
        }

        [Fact]
        public void TheCoinGrabThePrizeWheelLaunchesIsStartedFromTheMapsChannelAndTheRespinsItGivesAreRewardedAtItsEnd()
        {
            Load502();
            var bus = _app.Resolve<IEventBusService>();
            BonusGameData postponed = null, started = null;
            var engineChanged = 0;
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "PostponedStartBonusGame", d => Volatile.Write(ref postponed, d)))
            // (The machine's start launches the bonus games its slot-start detector gives, by event.)
            using (bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => { if (d.LaunchMode == BonusLaunchModes.Postponed) Volatile.Write(ref started, d); }))
            using (EventBus.Extensions.EventBusServiceExtensions.SubscribeSimple(bus, "SweetToothFactoryChangeEngineTopic", "SweetToothFactoryChangeEngineEvent",
                       () => Interlocked.Exchange(ref engineChanged, 1)))
            {
                _server.Push(MessagingPath, Frame("b1", "external-games.SweetToothFactoryCoinGrab.created", "{\"gameType\":\"SweetToothFactoryCoinGrab\",\"gameUid\":\"u-2\"}"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref postponed) != null, 30000);
                // The prize wheel's last step launches the coin grab; the map queues the bonus game feature for that game.
                _app.Host.Run(() => bus.Publish<object>("BRITEVEX.BonusGame", "LaunchSweetToothFactoryCoinGrabEvent", null));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
                Assert.Equal("SweetToothFactoryCoinGrab", started.Type);

                // The coin grab's last steps, as its action builder plays them: the respins it gives (their combinations' win of
                // 500 the respins' bet), then its end (each event carries its own copy of the game's data). The machine's respins
                // reward takes them: the coin grab's engine is switched in.
                _app.Host.Run(() =>
                {
                    bus.Publish<object>("BRITEVEX.BonusGame", "BonusGameRespinsGiven", new BRITEVEX.BonusGame.Common.BonusRespinsRewardDataDto(started.Clone(), 3, 0, 500, 1));
                    bus.Publish("BRITEVEX.BonusGame", "BonusGameEnded", started.Clone());
                });
                FeatureLogin.WaitUntil(() => Volatile.Read(ref engineChanged) == 1, 30000);
            }
        }

        [Fact]
        public void TheMapTakesTheCoinGrabLookWhenItsProgressReachesTheCoinGrab()
        {
            Load502();
            var bus = _app.Resolve<IEventBusService>();
            var coinValue = 0d;
            using (bus.Subscribe<double>("SweetToothCoinValueTopic", "SweetToothCoinValueEvent", v => Volatile.Write(ref coinValue, v)))
            {
                // The chips' update of the main progression: the average bet (the coin grab's coin value) and the last cell passed.
                _server.Push(MessagingPath, Frame("p1", ChipsUpdate, "{\"sweetToothMainProgression\":[{\"id\":\"sweetToothFactoryAverageBet\",\"amount\":250}," +
                    "{\"id\":\"sweetToothFactoryMainProgress\",\"amount\":29}]}"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref coinValue) == 250 &&
                    _app.Host.Run(() => Enumerable.Range(0, 29).All(i => Node<ControlNode>($"progress_cell_{i}").StateMachine.ActiveState?.Id == "static_CG")), 30000);
            }
        }

        [Fact]
        public void TheMissionPanelShowsWhatIsLeftOfTheMissionAndFollowsItsProgress()
        {
            // Mission 3: a goal of 5, 2 done.
            _server.Store("state/values", "{\"sweetToothFactoryCurrentMission\":{\"missionId\":3,\"spinLimit\":10,\"goalLimit\":5},\"sweetToothFactoryMissionProgress\":2}");
            Load502();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Mission() == "mission3s" && Node<MultilineBitmapTextNode>("mission3s").TextRenderer.Text == "3"), 30000);

            // The chips' update of the mission's progress: one left, told in the singular.
            _server.Push(MessagingPath, Frame("p1", ChipsUpdate, "{\"sweetToothMissionProgress\":[{\"id\":\"sweetToothFactoryMissionProgress\",\"amount\":4}]}"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Mission() == "mission3" && Node<MultilineBitmapTextNode>("mission3").TextRenderer.Text == "1"), 30000);
        }

        [Fact]
        public void AMissionOutOfSpinsTellsSoAndLaunchesTheMissionWheel()
        {
            // Mission 7 (collect the wilds: a goal and a spin limit), its 5 spins used.
            _server.Store("state/values", "{\"sweetToothFactoryCurrentMission\":{\"missionId\":7,\"spinLimit\":5,\"goalLimit\":3},\"sweetToothFactoryMissionSpinsCount\":5}");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            BonusGameData started = null;
            using (_app.Resolve<IEventBusService>().Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame",
                       d => { if (d.Type == "SweetToothFactoryMissionSelectorWheel") Volatile.Write(ref started, d); }))
            {
                Load502(signedIn: true);
                // The mission's text is out, and the mission wheel its slot-start detector keeps is started from the mission's channel.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal("out", _app.Host.Run(() => Mission()));
        }

        [Fact]
        public void ThePowerUpIsInitializedForTheMachinesOwnSpins()
        {
            _server.Store("state/values", "{\"sweetToothFactoryPowerUpSpinsCount\":4}");
            IPowerUpData initialized = null;
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SweetToothFactoryPowerUp).GetAwaiter().GetResult();
            using (_app.Resolve<IEventBusService>().Subscribe<IPowerUpData>("PowerUpTopic", "Initialized", d => Volatile.Write(ref initialized, d)))
            {
                Load502(signedIn: true);
                FeatureLogin.WaitUntil(() => Volatile.Read(ref initialized) != null, 30000);
            }
            // The power-up feature read the spins left of machine 502's power-up.
            Assert.Equal(4, initialized.ProgressModel.SpinsLeft);
            Assert.Contains(_server.RequestsTo("state/values").Select(r => Uri.UnescapeDataString(r.Body)),
                body => body.Contains("sweetToothFactoryPowerUpSpinsCount") && body.Contains("\"gameId\": 502"));
        }

        [Fact]
        public void ASpinThatGrantsFreeSpinsShowsTheStartPopupPlaysThemAndEndsWithTheWinPopup()
        {
            Load502();
            // The spin that grants one free spin (a free-spins scatter), then that free spin, the last, which wins.
            foreach (var result in new[] { "\"winAmount\":0,\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":1", "\"winAmount\":250,\"freeSpins\":0" })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":1,\"freeSpinsAmount\":250," + result + "},\"features\":{\"jackpot\":{}}," +
                    "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // 502's start popup tells its free spins (the six its builder always shows); the player closes it, the free spin is
            // spun under the messenger's free-spins panel, and the win popup ends them.
            BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopup start = null;
            FeatureLogin.WaitUntil(() => (start = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopup>(screen))) != null, 30000);
            Assert.Equal("6", _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(start, "txt_freeSpins").TextLineRenderer.Text));
            _app.Host.Run(() => start.BackButton());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup>(screen)) != null, 30000);
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
            Assert.Equal("showFS", _app.Host.Run(() => Node<ControlNode>("messenger").StateMachine.ActiveState?.Id));
        }

        [Fact]
        public void AGameTheBonusGameServiceHasForOneOfTheSlotStartTypesIsStartedAtTheStart()
        {
            // The final wheel's state (as BonusGameWheelsTests gives it): the grab and sectors 1-8 pay 2 and 1-8 times the seed.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"seed\":1000},\"items\":[],\"combinations\":[" + string.Join(",", Enumerable.Range(0, 9).Select(i =>
                $"{{\"combinationId\":{i},\"features\":[],\"rewards\":[{{\"type\":\"COINS_MULTIPLIER\",\"value\":{(i == 0 ? 2 : i)}}}]}}")) + "]}");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            BonusGameData started = null;
            using (_app.Resolve<IEventBusService>().Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameStarted", d => Volatile.Write(ref started, d)))
            {
                // The service has a final wheel for the player when 502 starts: its slot-start detector's type is started with it.
                Load502(signedIn: true, withGame: "SweetToothFactoryFinalWheel");
                // The wheel is shown from its state.
                var view = _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null && _server.RequestsTo("bonusgame/game/g-1").Count > 0 &&
                    _app.Host.Run(() => FeatureLogin.Find<AbstractNode>(view, "btn_spin")) != null, 30000);
            }
            Assert.Equal(("g-1", "SweetToothFactoryFinalWheel", BonusLaunchModes.Event), (started.Guid, started.Type, started.LaunchMode));
        }

        /// <summary>Signs in (unless signed in) and loads 502 from the lobby until it is ready for a spin (its last spin's and start's other fields given).</summary>
        private void Load502(bool signedIn = false, string lastSpin = "", string startGame = "", string withGame = null)
        {
            if (!signedIn)
                _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            // A machine of the lobby's (its slot-start bonus games are looked up by its game in the games repository).
            _server.Store("lobby", "[{\"id\":502,\"name\":\"m502\",\"resourceId\":502,\"isV3\":true}]");
            // The bonus game service has no game of the four types its slot-start detector asks at the start (a failing service
            // would send the player back to the lobby), but the one of the type given.
            foreach (var type in new[] { "SweetToothFactoryMissionSelectorWheel", "SweetToothFactoryFinalWheel", "SweetToothFactoryCoinGrab", "SweetToothFactoryLastCoinGrab" })
                _server.Store("bonusgame/games/" + type, type == withGame ? "{\"games\":[{\"gameId\":\"g-1\",\"type\":\"" + type + "\",\"info\":{}}]}" : "{\"games\":[]}");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task).Wait(30000);
            Machine15.Load(_app, _server, _session, game: _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository.GetById(502), id: 502, lastSpin: lastSpin, startGame: startGame);
        }

        /// <summary>Spins the loaded machine once (its answer's feature triggers given): the reels stop and the answer's win of 250 on a bet of 100 is credited.</summary>
        private void SpinOnce(string features = "")
        {
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[" + features + "],\"featureStates\":[]},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            var stopped = 0;
            using (EventBus.Extensions.EventBusServiceExtensions.SubscribeSimple(bus, "BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
        }

        /// <summary>The mission text's state: the form of the text shown.</summary>
        private string Mission() => Node<ControlNode>("missionTXT").StateMachine.ActiveState?.Id;

        private T Node<T>(string id) where T : Monosyne.Scene.V3.AbstractNode =>
            FeatureLogin.Find<T>(((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View, id);

        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        /// <summary>
        /// 502's content as MachinesMoreTests writes it (the nodes its components walk to on their start), with the map's
        /// cells, the mission texts of mission 3 and the mission panel's background.
        /// </summary>
        private void WriteContent()
        {
            Machine15.WriteContent(_root, 502, MachinesMoreTests.FieldNodes + MachinesMoreTests.SweetToothNodes + "\nmissionPanel/missionBG2" +
                "\nmissionPanel/missionTXT/mission3:Monosyne.Scene.V3.MultilineBitmapTextNode\nmissionPanel/missionTXT/mission3s:Monosyne.Scene.V3.MultilineBitmapTextNode");
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "popups/LockProgressBar/scene:WidgetNode", "popups/tooltip/scene",
                         "panels/jackpotpanel/scene", "popups/lastIconInRowAnticipation/scene", "popups/freespins/win",
                         "popups/freespins/start:Monosyne.Scene.V3.ControlNode\npop/txt_freeSpins:Monosyne.Scene.V3.BitmapTextNode\npop/txt_freeSpins_coins:Monosyne.Scene.V3.BitmapTextNode",
                         "popups/progressBar/scene:Monosyne.Scene.V3.ControlNode\nbar/progress_bar:ProgressBarNode\nbar/txt_collect:Monosyne.Scene.V3.BitmapTextNode\nitems\nsplash_after_fly\nstartAnim\ncollect" })
            {
                var file = Path.Combine(_root, "game502/slot", scene.Split(':')[0] + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Contains(':') ? scene.Substring(scene.IndexOf(':')) : "");
            }
            // The final wheel's scenes (as BonusGameWheelsTests writes them).
            foreach (var (path, nodes) in new[] { ("sceneEnd", ""), ("scene@", "main/btn_spin:ButtonNode\nmain/btn_grab:ButtonNode") })
            {
                Directory.CreateDirectory(Path.Combine(_root, "WheelGameModule/SweetToothPrizeWheel/game"));
                File.WriteAllText(Path.Combine(_root, "WheelGameModule/SweetToothPrizeWheel/game", path + ".object"), nodes);
            }
            // Its coins show their value on a text of theirs (the respins write them).
            File.WriteAllText(Path.Combine(_root, "game502/slot/icons/icons.object"), string.Join("\n", MachinesMoreTests.SweetToothCoins.Select(i => $"icon_{i}/value:Monosyne.Scene.V3.BitmapTextNode")));
            // Its coin-grab info board (its back-to-game button, jackpot frames, average bet's text and chips).
            Directory.CreateDirectory(Path.Combine(_root, "game502/slot/popups/InfoBoard"));
            File.WriteAllText(Path.Combine(_root, "game502/slot/popups/InfoBoard/scene.object"), "board/btn_backToGame:ButtonNode\nboard/minor\nboard/major0" +
                "\nboard/major1\nboard/grand\nboard/txt_avgBet:Monosyne.Scene.V3.BitmapTextNode" + string.Concat(Enumerable.Range(1, 15).Select(i => $"\nboard/reelsChips/Chip_{i}")));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
