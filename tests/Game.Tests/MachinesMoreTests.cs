using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArtEngine.Base.ArtEngine.Loader;
using System.Threading;
using Autofac;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Composition;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// More machines of the machine tables loaded from the lobby's "BRITEVEX.Shared:Games"/"SwitchGame" and spun, as
    /// MachineSpinTests does with machine 15: machine 40 (a single-engine line slot with a scatter mini-game); machines whose
    /// composition threw (as MachineTablesTests builds a machine by its number).
    /// </summary>
    [Collection("App")]
    public sealed class MachinesMoreTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machines-more-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public MachinesMoreTests()
        {
            // Machine 40's scatter mini-game panel (three picks, each a button) and its free spins' sound.
            Machine15.WriteContent(_root, 40, "\nscatter/scatter_0/btn:ButtonNode\nscatter/scatter_1/btn:ButtonNode\nscatter/scatter_2/btn:ButtonNode\nreels_free_spin");
            Machine15.WriteContent(_root, 17);
            foreach (var popup in new[] { "start_freespins", "freespins" })
            {
                Directory.CreateDirectory(Path.Combine(_root, "game40/slot/popups", popup));
                File.WriteAllText(Path.Combine(_root, "game40/slot/popups", popup, "scene.object"), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        /// <summary>Spins the loaded machine once: the reels stop and the answer's win of 250 on a bet of 100 is credited (the answer's other result fields
        /// and its feature triggers given).</summary>
        private void SpinOnce(string result = "", string features = "", string viewReels = "[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]]") =>
            SpinOnce(_app, _server, _session, result, features, viewReels);

        internal static void SpinOnce(TestApp app, GameServerStandIn server, ILifetimeScope session, string result = "", string features = "",
            string viewReels = "[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]]")
        {
            var balance = app.Host.Run(() => session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":" + viewReels + ",\"totalBet\":100,\"winAmount\":250," +
                "\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":250,\"icons\":[1,1,1,1,1]}],\"features\":[" + features + "],\"featureStates\":[]" + result + "},\"features\":{\"jackpot\":{}}," +
                "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            var bus = app.Resolve<IEventBusService>();
            var stopped = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            {
                app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref stopped) == 1, 30000);
            }
            FeatureLogin.WaitUntil(() => app.Host.Run(() => session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 150, 30000);
        }

        [Fact]
        public void Machine40WithItsScatterMiniGameIsLoadedAndSpun()
        {
            Machine15.Load(_app, _server, _session, id: 40);
            SpinOnce();
        }

        [Fact]
        public void Machine40sFreeSpinsCountDownOnItsIndicator()
        {
            Machine15.Load(_app, _server, _session, id: 40);
            // The spin that grants two free spins (a free-spins scatter), then the two free spins.
            foreach (var result in new[] { "\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":2", "\"freeSpins\":1", "\"freeSpins\":0" })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"winAmount\":0,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":2," + result + "},\"features\":{\"jackpot\":{}}," +
                    "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var bus = _app.Resolve<IEventBusService>();
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            var shown = new HashSet<string>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // The free spins play at once (the machine has no start popup); each free spin's answer tells the spins left on
            // the machine's free-spins indicator, until the end popup.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
            {
                var spins = FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(screen, "txt_spin");
                if (spins != null && !spins.Hidden)
                    shown.Add(spins.TextLineRenderer.Text);
                return FeatureLogin.Find<BRITEVEX.Machines.UI.Popups.EndFreeSpinPopup>(screen) != null;
            }), 30000);
            Assert.Contains("1", shown);
        }

        /// <summary>The level service's answer for a player at the level, with the progress to the next one.</summary>
        internal static string Level(int level, int percent) =>
            $"{{\"level\":{level},\"experience\":\"{level * 100}\",\"progress\":{{\"percent\":{percent},\"xpLeft\":\"50\"}},\"nextRewards\":[]}}";

        [Fact]
        public void AGameLaunchedThroughTheMachinesActivityIsLoaded()
        {
            // As a playlist's, a profile's or a wheel's machine is launched (the launch proxy): the lobby's machines host loads it.
            System.Threading.Tasks.Task<object> sent = null;
            GameModel launched = null;
            Machine15.Load(_app, _server, _session, id: 40, launch: game => sent = _session.Resolve<LaunchGameProxy>().Execute("BRITEVEX.Machines:MachinesActivity",
                "LaunchGame", new LaunchGameParams { GameIconViewModel = new GameIconViewModel { GameModel = launched = game }, LaunchSource = GameLaunchSource.Push }));
            Assert.True(sent.Wait(30000));
            Assert.Equal(GameLaunchSource.Push, launched.LaunchSource.Source);
        }

        [Fact]
        public void APlainDefaultMachineOtherThan15IsLoadedFromTheLobby()
        {
            // Machine 17's set stands in as the plain default set, whose own bottom panel is abstract.
            Machine15.Load(_app, _server, _session, id: 17);
        }

        [Fact]
        public void AMachineLaunchedByItsAdventuresRoomIdIsLoadedAsItsNumbersMachineAndSpun()
        {
            // Machine 40 in the adventures room (11000 + 40), with 40's package: the tables give it 40's set.
            Machine15.Load(_app, _server, _session, id: 11040,
                game: new GameModel(new MachineModel(new MachineDto { id = 11040, name = "m40", resourceId = 40, isV3 = true }), "regular"));
            SpinOnce();
        }

        [Fact]
        public void AMachineWhosePackageIsAZipIsLoadedFromIt()
        {
            // Machine 17's content as its package game17.zip (not a V3 game): its folder is only in the zip.
            System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(_root, "game17"), Path.Combine(_root, "game17.zip"));
            Directory.Delete(Path.Combine(_root, "game17"), true);
            Machine15.Load(_app, _server, _session, id: 17,
                game: new GameModel(new MachineModel(new MachineDto { id = 17, name = "m17", resourceId = 17 }), "regular"));
        }

        [Fact]
        public void A125sOwnTableMachineIsLoadedFromTheLobbyAndSpun()
        {
            // Machine 1, of 125's shared table (the default set with its own bottom panel and wild action plan).
            Machine15.WriteContent(_root, 1, "\nreels_free_spin");
            Machine15.Load(_app, _server, _session, id: 1);
            SpinOnce();
        }

        [Fact]
        public void Machine329sRegularReelsKeepIcon1ThatItsFreeSpinReelsReplace()
        {
            // Its start answer's reels (1, 2, 3, 4 each): its free-spin reels replace icon 1, its regular reels keep it.
            Machine15.WriteContent(_root, 329, "\nreels_free_spin\nwelcome_sound\nmultip_container/size\nback_low_icons");
            foreach (var scene in new[] { "icons", "sounds" })
            {
                Directory.CreateDirectory(Path.Combine(_root, "game329/slot", scene));
                File.WriteAllText(Path.Combine(_root, "game329/slot", scene, scene + ".object"), "");
            }
            var machine = Machine15.Load(_app, _server, _session, id: 329);
            _app.Host.Run(() => Assert.All(machine.Resolve<BRITEVEX.Machines.Slots.Components.ReelEngineComponent>().GameEnvironment.IconEnumerator
                .GetSpinedReels(), reel => Assert.Equal(1, reel.First())));
        }

        [Fact]
        public void MachinesWhoseCompositionThrewAreComposedByTheirNumbers()
        {
            using (var machine = _session.BeginLifetimeScope(b =>
                   {
                       b.RegisterType<ComponentFactory>();
                       b.RegisterType<SlotContextInitializer>().As<ISlotContextInitializer>();
                       b.RegisterType<ConfigLoader>();
                   }))
            {
                var machines = new CompositePririTix(machine.ResolveNamed<IEnumerable<IPririTix>>("PririTix"));
                // Each replaced the stub bet range, which the data-driven set did not have, so each threw while composed.
                foreach (var id in new[] { 407, 424, 488 })
                    Assert.Contains(machines.GetSlotData(id).ComponentsTypes, c => c.Type == typeof(BetRangeComponent) && c.AliasTypes.Contains(typeof(IBetRange)));
                // 408 replaces the reel actions' data builder with its anticipating one, which was no data builder.
                Assert.Contains(machines.GetSlotData(408).ComponentsTypes, c => c.Type == typeof(BRITEVEX.Machines.Games.Game408.Slot.AnticipatingReelsActionDataBuilderComponent));
            }
        }

        [Fact]
        public void Machine400IsComposedWithTheEmotionSoundsItReplacesAndTheJackpotItsFeaturesTake()
        {
            var components = ComposedByTheMachineTables(400);
            // It replaces the postponed emotion sounds, which its data-driven set lacked (it threw), and its feature builder
            // takes the slot's IJackpot (no set gave one).
            Assert.Contains(components, c => c.Type == typeof(BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds.PostponedCustomEmotionSoundsComponent));
            Assert.Contains(components, c => c.Type == typeof(BRITEVEX.Machines.Networking.Components.JackpotComponent) &&
                                             c.BaseType == typeof(BRITEVEX.Machines.Networking.Interfaces.IJackpot));
        }

        [Fact]
        public void MachinesPuttingARebasedComponentInAnothersPlaceAreComposed()
        {
            // Each threw in Replace (or SetAliases): the component written from its callers was no kind of the one it replaces
            // (by name: some are internal, as their bases are).
            foreach (var (id, component) in new[]
                     {
                         (374, "BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedStartFreespinsPopupComponent"),
                         (469, "BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotMegaWinPopupComponent"),
                         (492, "BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.RespinsBalanceComponent"),
                         (297, "BRITEVEX.Machines.Slots.Components.KingGoldGiftPopupsComponent"),
                         (385, "BRITEVEX.Machines.Slots.Components.KingGoldGiftPopupsComponent"),
                         (335, "BRITEVEX.Machines.Slots.Components.HmbConditionalStartGameController"),
                         (352, "BRITEVEX.Machines.Slots.Components.HmbConditionalStartGameController"),
                         (348, "BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.ProgressPanelAutospinComponent"),
                         (364, "BRITEVEX.Machines.Slots.Components.BottomPanelComponents.ButtonsStatesModels.JackpotPostponedCompositeEventHandlerComponent"),
                         (493, "BRITEVEX.Machines.Slots.Components.Composite.PostponedCompositeEventHandlerComponent"),
                         (498, "BRITEVEX.Machines.Games.Game408.Slot.Animations.HappyRedBonusSpinAnimationComponent"),
                         (516, "BRITEVEX.Machines.Games.Game516.Slot.FreeSpinPopup.HighLifeMysteryEndFreeSpinsPopupComponent"),
                         (265, "BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaFaceliftBottomPanelComponent"),
                         (370, "BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FancyCatsFaceliftBottomPanelComponent"),
                         (289, "BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.EnchantedOzAutospinComponent"),
                         (375, "BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsActions.SinfulWinsReelsActionSourceComponent"),
                         (381, "BRITEVEX.Machines.Slots.Games.Common.ReelActions.PreAnticipatingBehavior.NextReelHighlightReelsActionSourceComponent"),
                         (481, "BRITEVEX.Machines.Games.Game481.Slot.AnimationComponents.SamuraiHonorScatterSpinAnimationComponent"),
                         // The data-driven spin animation, which the data-driven set lacked (466 replaces it).
                         (466, "BRITEVEX.Machines.Games.Game466.Slot.AnimationComponents.OpenSesameSpinAnimationComponent"),
                         // The data-driven reel action source (a stand-in of 520's namespace was taken for it).
                         (520, "BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions.CashSlotMultiReelsActionSourceComponent"),
                         // A component their set lacked: 423's fortune reel line model (457), 435's free-spins background sound (467),
                         // 374's reference anticipators activator (495; 374 named a stand-in taken for it).
                         (457, "BRITEVEX.Machines.Games.Game457.Slot.WinLine.RobinHoodLineModelComponent"),
                         (467, "BRITEVEX.Machines.Games.Game467.Slot.Sounds.FlippinNaughtyFreeSpinsBackgroundSoundComponent"),
                         (495, "BRITEVEX.Machines.Slots.Components.FakeAnticipatorsActivatorComponent"),
                         // The multi-engine X-in-row popup, aliased as the X-in-row popup (428's family).
                         (428, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (13522, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (434, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (438, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (442, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (443, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (447, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (452, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (456, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (465, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (472, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (477, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (490, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (502, "BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineXInRowPopupComponent"),
                         (510, "BRITEVEX.Machines.Games.Game510.Slot.Components.WickedHeistMultiEngineXInRowPopupComponent"),
                     })
                Assert.Contains(ComposedByTheMachineTables(id), c => c.Type.FullName == component);
        }

        [Fact]
        public void MachinesWhoseConstantsNoFileHeldAreComposed()
        {
            // Each threw while composed: 429 (and 464 on it), 444 (and 507 on its constants) and 458 read constants that were
            // null stand-ins; 480 configures a CashLink jackpot nothing appended.
            foreach (var (id, component) in new[]
                     {
                         (429, "BRITEVEX.GameNRE.Model.KingsValorJackpotIndicationComponent"),
                         (464, "BRITEVEX.GameNRE.Model.KingsValorJackpotIndicationComponent"),
                         (444, "BRITEVEX.Machines.Games.Game444.Slot.MultiEngine.MyDearPuppyMultiEngineConfigComponent"),
                         (507, "BRITEVEX.Machines.Games.Game507.ProgressiveMeter.LucyCasinoProgressiveBarFeatureComponent"),
                         (458, "BRITEVEX.Machines.Games.Game458.Slot.AnimationComponents.Civil3RegularSpinAnimationComponent"),
                         (480, "BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.CashLinkJackpotComponent"),
                     })
                Assert.Contains(ComposedByTheMachineTables(id), c => c.Type.FullName == component);
        }

        [Fact]
        public void Machine48sSpinBlinksItsBonusIconOnAnAnticipatingReelVibratingTheDeviceAndIsCredited()
        {
            // 48 (an XML mini-game machine) anticipates its bonus icon (0, a node per reel) after the first reel that shows it.
            Machine15.WriteContent(_root, 48, "\nreels_free_spin");
            File.WriteAllText(Path.Combine(_root, "game48/slot/icons.object"), string.Join("\n", Enumerable.Range(0, 5).Select(r => $"bonus_{r}/icon:Monosyne.Scene.V3.ControlNode")));
            var config = Path.Combine(_root, "game48/default_config.json");
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"regularSpin\":{", "\"regularSpin\":{\"useAnticipation\":true,").Replace(
                "\"anticipationIcons\":[],\"anticipationReels\":[],\"anticipationMinIconsForWin\":[],\"additionalAnticipationIcons\":[]",
                "\"anticipationIcons\":[0],\"anticipationReels\":[[1,2,3,4]],\"anticipationMinIconsForWin\":[3],\"additionalAnticipationIcons\":[[]]"));
            Machine15.Load(_app, _server, _session, id: 48);
            SpinOnce(viewReels: "[[0,0,7,8,9],[1,1,1,1,1],[5,6,7,8,9]]"); // rows: icon 0 on reels 0 and 1
            Assert.Contains(Monosyne.Device.VibrateType.LargeBump, ((Monosyne.Device.VibrationDevice)_app.Game.Platform.VibrationDevice).Vibrations);
        }

        [Fact]
        public void Machine48sBonusSpinPreloadsItsXmlBonusFromItsConfigAndShowsItsScreen()
        {
            // 48's XML bonus: its config.xml's rounds (the first two are preloaded, the first being a bonus round).
            Machine15.WriteContent(_root, 48, "\nreels_free_spin");
            var rounds = new[] { "start", "level1", "level2", "finish" };
            File.WriteAllText(Path.Combine(_root, "game48/config/config.xml"), "<MiniGameConfiguration><Rounds>" + string.Concat(rounds.Select(r =>
                $"<RoundConfiguration><Type>Bonus</Type><Scene>{r}/scene.object</Scene></RoundConfiguration>")) + "</Rounds></MiniGameConfiguration>");
            foreach (var r in rounds.Take(2))
            {
                Directory.CreateDirectory(Path.Combine(_root, "game48/bonus", r));
                File.WriteAllText(Path.Combine(_root, "game48/bonus", r, "scene.object"), "");
            }
            Machine15.Load(_app, _server, _session, id: 48);
            _server.Enqueue("slots/startBonusGame", 200, "{\"bonusState\":\"OPEN\",\"bonusUniqueId\":7,\"totalbet\":100}");
            SpinOnce(result: ",\"bonus\":true,\"bonusChoosenRoom\":0");
            // The bonus is started on the server and its screen (its bottom panel) shown; the engine stand-in plays no round.
            var root = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.UI.Panels.BonusBottomPanel>(root)) != null, 30000);
            Assert.Contains("gameSubTypeId=48", _server.RequestsTo("slots/startBonusGame").Single().Body);
        }

        [Fact]
        public void Machine514ReskinnedFrom486sSetIsLoadedAndSpun()
        {
            // It configures the fortune reel's fake-reels enumerator (with 457's rules), which 486's set lacked (it threw while composed).
            Machine15.WriteContent(_root, 514);
            Machine15.Load(_app, _server, _session, id: 514);
            SpinOnce();
        }

        [Theory]
        [InlineData(444)]
        [InlineData(507)]
        [InlineData(458)]
        [InlineData(429)]
        [InlineData(464)]
        [InlineData(452)] // its feature sets carry ids (its end of spin waits on "WinBingoTicket"), its win-line set its engine's lines
        [InlineData(398)] // its feature builder reads the start-game config, its spin plays the jackpot indicators' pools
        public void FeatureManagerMachinesAreLoadedFromTheLobbyAndSpun(int id)
        {
            WriteFeatureManagerMachineContent(id);
            Machine15.Load(_app, _server, _session, id: id, configs: id == 444 || id == 507 || id == 458 ? CollectingItem : "");
            SpinOnce();
        }

        /// <summary>The progressive feature of 444, 507 and 458 as their start answer configures it: it collects item 29 (an INT_PROGRESS sub-config; 507's item).</summary>
        internal const string CollectingItem = ",{\"id\":2,\"featureId\":1,\"featureType\":\"PROGRESSIVE_FEATURE\",\"subConfigs\":[3]},{\"id\":3,\"featureId\":29,\"featureType\":\"INT_PROGRESS\"}";

        [Fact]
        public void Machine444sSpinThatFillsItsProgressiveBarOpensTheProgressMap()
        {
            // Its bar (INT_PROGRESS 0) at 3 of 10 when the machine is entered: 7 to collect. The spin's answer fills it (10 of
            // 10): the feature step empties the bar and opens the progress map.
            const string bar = ",\"progressiveStates\":[{\"id\":0,\"currentProgress\":{0},\"progressiveSize\":10,\"isActive\":true}]";
            WriteFeatureManagerMachineContent(444);
            Machine15.Load(_app, _server, _session, id: 444, configs: CollectingItem, lastSpin: bar.Replace("{0}", "3"));
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            string ToCollect() => _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(screen, "txt_collect")?.TextRenderer.Text);
            FeatureLogin.WaitUntil(() => ToCollect() == "7", 30000);
            var bus = _app.Resolve<IEventBusService>();
            var opened = new System.Collections.Concurrent.ConcurrentQueue<int>();
            using (bus.Subscribe<BRITEVEX.EventBusExtensions.Params.OpenProgressMapParams>("BRITEVEX.ProgressMap", "OpenProgressMap", p => opened.Enqueue(p.SkinId)))
            {
                SpinOnce(bar.Replace("{0}", "10"));
                FeatureLogin.WaitUntil(() => ToCollect() == "" && opened.Contains(444), 30000);
            }
        }

        [Fact]
        public void Machine444sSpinThatAddsToItsProgressiveBarMovesTheBar()
        {
            // Its bar at 3 of 10 when the machine is entered; the spin's answer adds 2 (its INT_PROGRESS trigger on the bar) and
            // leaves it at 5 of 10: the feature step moves the bar from 3 to 5, and the counter shows 5 to collect.
            const string bar = ",\"progressiveStates\":[{\"id\":0,\"currentProgress\":{0},\"progressiveSize\":10,\"isActive\":true}]";
            WriteFeatureManagerMachineContent(444);
            Machine15.Load(_app, _server, _session, id: 444, configs: CollectingItem, lastSpin: bar.Replace("{0}", "3"));
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            string ToCollect() => _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(screen, "txt_collect")?.TextRenderer.Text);
            FeatureLogin.WaitUntil(() => ToCollect() == "7", 30000);

            SpinOnce(bar.Replace("{0}", "5"), "{\"targetType\":\"INT_PROGRESS\",\"targetId\":0,\"triggerType\":\"COMBINATION\",\"values\":[2]}");
            FeatureLogin.WaitUntil(() => ToCollect() == "5", 30000);
            Assert.Equal(5f, _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ProgressBarNode>(screen, "progress_bar").Numeric.Value));
        }

        [Fact]
        public void MfeMachine13487sLastRespinEndsItsSpinSession()
        {
            // The MFE cash slot 13487 entered; a spin that starts one respin, then that respin, the last (it leaves none). Each
            // answer, and the start answer's last spin (its feature states given anew), tells the chip held through the respins
            // and its multiplier (its crack-it and chain reaction features read them).
            const string chips = "{\"featureId\":0,\"featureType\":\"ICONS_GROUPS\",\"values\":[{\"name\":\"ICONS_GROUPS\",\"value\":[{\"Position\":0,\"Multiplier\":1}]}]}";
            WriteFeatureManagerMachineContent(13487);
            Machine15.Load(_app, _server, _session, id: 13487, lastSpin: ",\"featureStates\":[" + chips + "]");
            foreach (var count in new[] { 1, 0 })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                    "\"linesCount\":20,\"winLines\":[],\"reSpinCount\":" + count + ",\"restoredIconsIndexes\":[0],\"features\":[],\"featureStates\":[" + chips + (count > 0
                        ? ",{\"featureId\":0,\"featureType\":\"RESPIN\",\"values\":[{\"name\":\"CURRENT\",\"value\":" + count + "}]}" : "") +
                    "]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var bus = _app.Resolve<IEventBusService>();
            var completed = 0;
            using (bus.SubscribeSimple("BRITEVEX.MfeSlot", "MfeSpinSessionComplete", () => Interlocked.Increment(ref completed)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

                // The respin is spun by itself; the request state entered with its answer, the last respin's, reports the session's end, once.
                FeatureLogin.WaitUntil(() => Volatile.Read(ref completed) == 1, 30000);
            }
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
        }

        [Fact]
        public void MfeMachine13522sLastFreeSpinReportsNoEndOfItsSpinSession()
        {
            // 13522 (the SlotoHeroes reward slot) has no end-session component: a spin that grants one free spin, then
            // that free spin, the last, and no end of its spin session is told.
            WriteFeatureManagerMachineContent(13522);
            foreach (var popup in new[] { "start_freespins/scene", "freespins/scene", "freespins/win_0", "freespins/win_1" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, "game13522/slot/popups", popup)));
                File.WriteAllText(Path.Combine(_root, "game13522/slot/popups", popup + ".object"), "");
            }
            Machine15.Load(_app, _server, _session, id: 13522);
            foreach (var result in new[] { "\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":1", "\"freeSpins\":0" })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"winAmount\":0,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":1," + result + "},\"features\":{\"jackpot\":{}}," +
                    "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var bus = _app.Resolve<IEventBusService>();
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            var completed = 0;
            using (bus.SubscribeSimple("BRITEVEX.MfeSlot", "MfeSpinSessionComplete", () => Interlocked.Increment(ref completed)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                // The free spin is played once its start popup (if any) is closed; then the machine settles.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                {
                    FeatureLogin.Find<BRITEVEX.Machines.UI.Popups.StartFreeSpinPopup>(screen)?.BackButton();
                    return _server.RequestsTo("slots/spin").Count == 2;
                }), 30000);
                _app.Host.Idle(2000);
            }
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
            Assert.Equal(0, Volatile.Read(ref completed));
        }

        [Fact]
        public void Machine480IsLoadedFromTheLobby()
        {
            // Each of its twelve engines draws its icons in its own render object; its feature builder keeps both set-ups (its
            // feature sets and the events that rebuild them), initializes its sets with the cash slots' context (the game's id)
            // and analyses the start answer with them.
            WriteFeatureManagerMachineContent(480);
            Machine15.Load(_app, _server, _session, id: 480);
        }

        [Fact]
        public void Machine480sSpinStopsEachRegularFieldOnItsPartOfTheAnswer()
        {
            // A regular spin is played on its four regular fields (engines 0 to 3, its activity detector's), each of 5 reels by 3
            // rows at its place on the answer's board of 10 reels by 6 rows (its reel config: rows from 0 or 3, reels from 0 or 5).
            // Each takes its part into the response holder (which 480's fake reels read as the answer enters the request state)
            // and its reels stop on it; the free-spins and coin-grab fields, not in play, take none.
            WriteFeatureManagerMachineContent(480);
            var machine = Machine15.Load(_app, _server, _session, id: 480);
            var board = Enumerable.Range(0, 10).Select(reel => Enumerable.Range(0, 6).Select(line => 10 * reel + line + 1).ToList()).ToList();
            // The answer gives the board line by line.
            SpinOnce(viewReels: "[" + string.Join(",", Enumerable.Range(0, 6).Select(line => "[" + string.Join(",", board.Select(reel => reel[line])) + "]")) + "]");

            var engines = machine.Resolve<BRITEVEX.Machines.Slots.Components.MultiEngineServiceComponentsHolder>();
            _app.Host.Run(() =>
            {
                foreach (var engine in Enumerable.Range(0, 4))
                {
                    var part = board.Skip(engine % 2 * 5).Take(5).Select(reel => reel.Skip(engine / 2 * 3).Take(3).ToList()).ToList();
                    Assert.Equal(part, engines.ResponseHolder.SubViewReels[engine]);
                    Assert.Equal(part, Enumerable.Range(0, 5).Select(reel => Enumerable.Range(0, 3)
                        .Select(line => engines.ReelEngineComponent.ReelEngines[engine].GetStopedIconIndex(reel, line)).ToList()).ToList());
                }
                Assert.All(Enumerable.Range(4, 8), engine => Assert.Null(engines.ResponseHolder.SubViewReels[engine]));
            });
        }

        [Fact]
        public void CashSlot502IsLoadedFromTheLobbyAndSpun()
        {
            // Its progressive locker is its IProgressiveLock, its feature sets carry ids (the builder finds them by id) and its
            // reels' data builder selector sends each engine's reels start and stop.
            LoadCashSlot502();
            SpinOnce();
        }

        /// <summary>Loads cash slot 502 from the lobby until it is ready for a spin.</summary>
        private void LoadCashSlot502()
        {
            WriteFeatureManagerMachineContent(502);
            // A machine of the lobby's (its slot-start bonus games are looked up by its game in the games repository).
            _server.Store("lobby", "[{\"id\":502,\"name\":\"m502\",\"resourceId\":502,\"isV3\":true}]");
            // The bonus game service has no game of the four types its slot-start detector asks at the start (a failing service
            // would send the player back to the lobby).
            foreach (var type in new[] { "SweetToothFactoryMissionSelectorWheel", "SweetToothFactoryFinalWheel", "SweetToothFactoryCoinGrab", "SweetToothFactoryLastCoinGrab" })
                _server.Store("bonusgame/games/" + type, "{\"games\":[]}");
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<EventBus.Events.Data.UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task).Wait(30000);
            // Its coins' multipliers (each coin icon's on the first reel: icon 20 is worth twice the bet, the others once).
            _machine502 = Machine15.Load(_app, _server, _session, game: _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository.GetById(502), id: 502,
                startGame: "\"scatterBucksFeatureData\":{\"scatterBucksReelInfos\":[" + string.Join(",", SweetToothCoins.Select(i => $"{{\"iconId\":{i},\"reelId\":0,\"multipliers\":[{(i == 20 ? 2 : 1)}]}}")) + "]},");
        }

        private ILifetimeScope _machine502;

        /// <summary>502's coin icons (its fast-cash icons).</summary>
        internal static readonly int[] SweetToothCoins = Enumerable.Range(20, 22).Concat(new[] { 68, 69 }).ToArray();

        [Fact]
        public void CashSlot502sCoinGrabIsPlayedFromASpin()
        {
            LoadCashSlot502();
            // The spin that starts three respins, the respins (their respin feature's count going down) and the last, whose
            // answer tells the three coins grabbed.
            foreach (var count in new[] { 3, 2, 1, 0 })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100,\"winAmount\":0," +
                    "\"linesCount\":20,\"winLines\":[],\"reSpinCount\":" + count + ",\"restoredIconsIndexes\":[0],\"features\":[],\"featureStates\":[" + (count > 0
                        ? "{\"featureId\":0,\"featureType\":\"RESPIN\",\"values\":[{\"name\":\"CURRENT\",\"value\":" + count + "}]}"
                        : "{\"featureType\":\"INITIAL_ICONS_GROUPS\",\"values\":[{\"name\":\"INITIAL_ICONS_GROUPS_IDS\",\"value\":[{\"position\":0,\"icon\":20},{\"position\":5,\"icon\":21},{\"position\":10,\"icon\":22}]}]}") +
                    "]},\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var bus = _app.Resolve<IEventBusService>();
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // The respins are spun by themselves; once they end, the coin-grab board shows the three coins grabbed, and no more.
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            string Chip(int i) => FeatureLogin.Find<Monosyne.Scene.V3.ControlNode>(screen, "chip_" + i).StateMachine.ActiveState?.Id;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Chip(3)) == "staticChip", 30000);
            Assert.Equal(4, _server.RequestsTo("slots/spin").Count);
            Assert.Equal(new[] { "staticChip", "staticChip", "staticChip", "default" }, _app.Host.Run(() => Enumerable.Range(1, 4).Select(Chip).ToArray()));
            // Each coin showed the bet times its multiplier (coin 20's is 2).
            Assert.Equal("200", _app.Host.Run(() => ((Monosyne.Scene.V3.BitmapTextNode)_machine502.Resolve<BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent>()
                .IconModels[0].Icon(0, 20).Children[0]).TextLineRenderer.Text));
        }

        [Fact]
        public void CashSlot502CreditsTheBonusGamesPrizeToTheBalance()
        {
            LoadCashSlot502();
            // 502's final wheel ends with its prize (as BonusGameWheelsTests plays it); the slot's balance updater adds it.
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize",
                new BRITEVEX.BonusGame.Common.BonusGameWinDataDto(new BonusGame.Api.Model.Dto.BonusGameData("w-1", 0, "SweetToothFactoryFinalWheel",
                    BonusGame.Api.Model.Dto.BonusLaunchModes.Slot), 700)));
            Assert.Equal(balance + 700, _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance));
        }

        [Fact]
        public void BingoMachine452sFreeSpinsOpenWithItsStartPopupAndEndWithItsWinPopup()
        {
            WriteFeatureManagerMachineContent(452);
            foreach (var popup in new[] { "start", "win" })
            {
                Directory.CreateDirectory(Path.Combine(_root, "game452/slot/popups/freespins", popup));
                File.WriteAllText(Path.Combine(_root, "game452/slot/popups/freespins", popup, "scene.object"), "");
            }
            Machine15.Load(_app, _server, _session, id: 452);
            // The spin that grants one free spin, then that free spin, the last, which wins.
            foreach (var result in new[] { "\"winAmount\":0,\"scatter\":true,\"scatterType\":\"FREE_SPINS\",\"freeSpins\":1", "\"winAmount\":250,\"freeSpins\":0" })
                _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"linesCount\":20," +
                    "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":1,\"freeSpinsAmount\":250," + result + "},\"features\":{\"jackpot\":{}}," +
                    "\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":900}}");
            var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));

            // Its start popup, from its own scene (its closing by itself is in no file: the player closes it); then the free
            // spin, and its win popup from its own scene.
            BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopup start = null;
            FeatureLogin.WaitUntil(() => (start = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopup>(screen))) != null, 30000);
            _app.Host.Run(() => start.BackButton());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup>(screen)) != null, 30000);
            Assert.Equal(2, _server.RequestsTo("slots/spin").Count);
        }

        [Fact]
        public void Machine458sSpinRunsTheBonusGameFeatureQueuedForIt()
        {
            WriteFeatureManagerMachineContent(458);
            Machine15.Load(_app, _server, _session, id: 458, configs: CollectingItem);
            var bus = _app.Resolve<IEventBusService>();
            BonusGame.Api.Model.Dto.BonusGameData started = null;
            using (bus.Subscribe<BonusGame.Api.Model.Dto.BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => started = d))
            {
                // A bonus game the progress map awards waits in the machine's bonus storage; the next spin's feature step
                // (StartFeatureAction "BonusGameFeature") runs the bonus game manager, which starts it.
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "PostponedStartBonusGame", new BonusGame.Api.Model.Dto.BonusGameData("", 0, "wheel")));
                Assert.Null(started);
                SpinOnce();
                FeatureLogin.WaitUntil(() => Volatile.Read(ref started) != null, 30000);
            }
            Assert.Equal("wheel", started.Type);
        }

        /// <summary>Cash slot 502's nodes its components walk to: its lock's and features' holder, free-spins messenger and counters'
        /// panel, mission panel and text, coin-grab mini board (its background, chips and jackpot frames), power-up, average bet text and panel, and the map's cells.</summary>
        internal static readonly string SweetToothNodes = "\nholder_feature\nmessenger/free_spin\nexplosion/free_spin\nexplosion/free_spin_anim\nmissionPanel/missionTXT\nminiBoard" +
            "\npowerUpContainer\npowerUp_visibility\naverage/txt_average_bet:Monosyne.Scene.V3.MultilineBitmapTextNode\naverageBet" +
            "\nminor\nmajor\ngrand\nminiBoard/miniBackground" + string.Concat(Enumerable.Range(1, 15).Select(i => $"\nminiBoard/chip_{i}")) +
            string.Concat(Enumerable.Range(0, 29).Select(i => $"\nmap/progress_cell_{i}")) + "\nmap/progress_sound/sound:Monosyne.Scene.V3.SoundPlayerNode";

        /// <summary>A feature-manager machine's game fields' cells (444's three, 480's twelve), welcome sound, progress bar curtain, info button and
        /// background sounds.</summary>
        internal static readonly string FieldNodes = string.Concat(Enumerable.Range(0, 12).Select(i => $"\nicons_holder_{i}/slot_start_{i}\nicons_holder_{i}/slot_end_{i}")) +
            "\nwelcome_sound\ncurtainProgressBar\nprogress_holder\ninfo/i_button:ButtonNode\nreels_free_spin\nreels_spin";

        /// <summary>A feature-manager machine's content (as FeatureManagerMachinesAreLoadedFromTheLobbyAndSpun loads them).</summary>
        private void WriteFeatureManagerMachineContent(int id) => WriteFeatureManagerMachineContent(_root, id);

        internal static void WriteFeatureManagerMachineContent(string root, int id)
        {
            // Their nodes (398's jackpot indicators); the progress bar's scenes (its lock is a widget), the jackpot panel's, the icons' and sounds' scenes. Their data-driven
            // spin animations start and stop each field's reels from the reels' data the spin sends. (458, on the same path,
            // appends the progressive bar and the map-close wait as features.)
            Machine15.WriteContent(root, id, FieldNodes + (id == 480 ? "\nrespin\nexplosion/numm_fs" : "") + (id == 502 ? SweetToothNodes : "") +
                (id == 13487 ? "\nexplosion/numm_total_fs\ninfo/btn_info:ButtonNode" : "") +
                (id == 398 ? string.Concat(Enumerable.Range(0, 4).Select(i => $"\ntxt_jackpot_{i}:Monosyne.Scene.V3.BitmapTextNode")) : ""));
            // The bar's nodes its actions play on, 458's fly icon's scene (its collecting item's icon 5 lands in SpinOnce's reels) and 398's.
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "popups/LockProgressBar/scene:WidgetNode", "popups/tooltip/scene",
                         "panels/jackpotpanel/scene", "popups/FlyIcon/scene_5", "popups/FlyIcon/scene",
                         "popups/progressBar/scene:Monosyne.Scene.V3.ControlNode\nbar/progress_bar:ProgressBarNode\nbar/txt_collect:Monosyne.Scene.V3.BitmapTextNode\nitems\nsplash_after_fly\nstartAnim\ncollect" })
            {
                var file = Path.Combine(root, $"game{id}/slot", scene.Split(':')[0] + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene.Contains(':') ? scene.Substring(scene.IndexOf(':')) : "");
                // 502's coins show their value on a text of theirs.
                if (id == 502 && scene == "icons/icons")
                    File.WriteAllText(file, string.Join("\n", SweetToothCoins.Select(i => $"icon_{i}/value:Monosyne.Scene.V3.BitmapTextNode")));
            }
            // 502's coin-grab info board (its back-to-game button).
            if (id == 502)
            {
                Directory.CreateDirectory(Path.Combine(root, "game502/slot/popups/InfoBoard"));
                File.WriteAllText(Path.Combine(root, "game502/slot/popups/InfoBoard/scene.object"), "board/btn_backToGame:ButtonNode");
                // The last-icon-in-row anticipation a spin that starts the respins loads.
                Directory.CreateDirectory(Path.Combine(root, "game502/slot/popups/lastIconInRowAnticipation"));
                File.WriteAllText(Path.Combine(root, "game502/slot/popups/lastIconInRowAnticipation/scene.object"), "");
            }
            // 13487's crack-it and chain reaction scene and its coin grab's end scene (their feature sets' resources).
            if (id == 13487)
                foreach (var popup in new[] { "ChainReaction", "coinGrabFinish" })
                {
                    Directory.CreateDirectory(Path.Combine(root, "game13487/slot/popups", popup));
                    File.WriteAllText(Path.Combine(root, "game13487/slot/popups", popup, "scene.object"), "");
                }
            // 480's twelve game fields' configs (the machine's default config each).
            if (id == 480)
            {
                File.WriteAllText(Path.Combine(root, "game480/config/game_config_480.json"), "{\"references\":[" + string.Join(",", Enumerable.Repeat("\"field.json\"", 12)) + "]}");
                File.WriteAllText(Path.Combine(root, "game480/config/field.json"), "{}");
            }
        }

        [Fact]
        public void ADataDrivenMachineIsBuiltFromItsPackagesComponentsAndSpun()
        {
            // Machine 3's package (no file holds one) names its components by their feature-matrix names: the plain default
            // set's, as machine 15 has them (the slot engine appends the bet mode switcher itself).
            var matrix = BRITEVEX.Machines.SlotEngine.SlotComponentsFeatureMatrix.CreateFeatureMatrix();
            var names = ComposedByTheMachineTables(15).Select(c => c.Type.Name).Where(n => matrix.ContainsKey(n) && n != "BetModeSwitcherComponent");
            Machine15.WriteContent(_root, 3);
            File.WriteAllText(Path.Combine(_root, "game3/config/conf.json"),
                Newtonsoft.Json.JsonConvert.SerializeObject(new { Components = names.Select(n => new { name = n }) }));
            Machine15.Load(_app, _server, _session, id: 3);
            SpinOnce();
        }

        /// <summary>Loads the MAAS machine 526 from the lobby until it is ready for a spin; gives its reels as the game's service
        /// writes them.</summary>
        private string LoadMaas526()
        {
            // A MAAS game: its start goes through the router, its pipes named by its routing config; a spin runs the pipe the last
            // answer routes to ("spin", or "freeSpin" while free spins last) on the game's service, whose answer is converted for
            // the reels. Its scene: the parent of its reels (dimmed), its welcome sound, its engine's icons holder, its top panel
            // (free-spins counters, buttons, store balance), background lights, tooltips and holders; the free spins' end popup and
            // its mode's intro.
            const string text = ":Monosyne.Scene.V3.BitmapTextNode", lines = ":Monosyne.Scene.V3.MultilineBitmapTextNode";
            Machine15.WriteContent(_root, 526, "\nwelcome_sound\nreels_holder/reels\nicons_holder_0/slot_start_0\nicons_holder_0/slot_end_0\nbackground/lights" +
                $"\nTop_panel_container/fs_title{text}\nTop_panel_container/fs_counter_current{text}\nTop_panel_container/fs_counter_total{text}" +
                $"\nTop_panel_container/top_panel_powerups:ButtonNode\nTop_panel_container/top_panel_shop:ButtonNode\ntop_panel_win/top_panel_coins{text}" +
                $"\nwatermarks_holder\nmoney_pit\nlevelTooltips\nnewPlayerTooltip/spinTimes{lines}\nnewPlayerTooltip/newPlayertxt/spinTime{lines}" +
                "\nanticipators_holder\nholder_wild\nholder_precog");
            foreach (var scene in new[] { "icons/icons", "sounds/sounds", "sounds/background/scene", "anticipators/scene", "popups/waterMark/scene", "popups/waterMarkAnimations/sceneAnim", "popups/waterMarkAnimations/sceneUtils",
                "popups/freespins/lose/scene", "popups/intro/mode_6/scene" })
            {
                var file = Path.Combine(_root, "game526/slot", scene + ".object");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, scene == "sounds/sounds" ? "wm_stop\nwm_fly\nwm_collect\nwelcome_sound" : "");
            }
            var config = Path.Combine(_root, "game526/config");
            File.WriteAllText(Path.Combine(config, "conf.json"), "{\"Components\":[{\"RawConfig\":\"routing_config.json\"},{\"RawConfig\":\"machineConfig.json\"}]}");
            File.WriteAllText(Path.Combine(config, "routing_config.json"), "{\"ServiceInfo\":{\"ServiceName\":\"maas-526\"},\"Pipes\":{\"spin\":{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":false},\"freeSpin\":{\"RequestPlacement\":0,\"HttpMethod\":1,\"IsAuto\":false}}}");
            File.WriteAllText(Path.Combine(config, "machineConfig.json"), "{\"GameField\":{\"ReelsPositionsMapping\":{}}}");
            var reels = string.Join(",", Enumerable.Range(0, 15).Select(i => $"\"p_{i / 3}_{i % 3}\":{3 + i % 5}"));
            _server.Store("maas-router/526", "[{\"service\":\"smart-bets-service\",\"data\":{\"bets\":{\"100\":\"t-100\",\"200\":\"t-200\"},\"lastBet\":100,\"higherMaxBet\":false}}," +
                "{\"service\":\"maas-526\",\"data\":{\"route\":{\"next\":\"spin\"},\"gameField\":{\"reels\":{" + reels + "},\"linesCount\":50},\"userStatus\":{\"balanceInCoins\":1000}}}]");
            Machine15.Load(_app, _server, _session, id: 526,
                game: new GameModel(new MachineModel(new MachineDto { id = 526, name = "m526", resourceId = 526, isV3 = true, isMaasMachine = true }), "regular"));
            return reels;
        }

        [Fact]
        public void MaasMachine526IsLoadedFromTheLobbyAndSpun()
        {
            var reels = LoadMaas526();
            var balance = _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance);
            // The spin grants a free spin: its answer routes the next request to the "freeSpin" pipe, whose answer routes back to "spin".
            _server.Enqueue("maas/526/spin", 200, "{\"route\":{\"next\":\"freeSpin\"},\"gameField\":{\"reels\":{" + reels + "},\"linesCount\":50}," +
                "\"winInfo\":{\"winAmount\":250},\"freespins\":{\"currentFreeSpinAmount\":1,\"totalFreeSpinAmount\":1},\"freeSpinWon\":{\"amount\":1}," +
                "\"freeSpinModeName\":{\"name\":\"Sticky Wilds\"},\"freeSpinMode\":{\"mode\":\"STICKY_WILDS\"},\"userBalance\":{\"balanceInCoins\":" + (balance + 150) + "}}");
            _server.Enqueue("maas/526/freeSpin", 200, "{\"route\":{\"next\":\"spin\"},\"gameField\":{\"reels\":{" + reels + "},\"linesCount\":50}," +
                "\"winInfo\":{\"winAmount\":80},\"freespins\":{\"currentFreeSpinAmount\":0,\"totalFreeSpinAmount\":1},\"freeSpinMode\":{\"mode\":\"STICKY_WILDS\"},\"userBalance\":{\"balanceInCoins\":" + (balance + 230) + "}}");
            var bus = _app.Resolve<IEventBusService>();
            var stopped = 0;
            var idle = 0;
            var wins = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStopped", () => Interlocked.Exchange(ref stopped, 1)))
            using (bus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle", () => Interlocked.Exchange(ref idle, 1)))
            using (bus.Subscribe<BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData>("BRITEVEX.Machines:MachinesActivity",
                "SpinResponseCoinsReceived", d => wins.Enqueue(d.WinAmount)))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => wins.Count > 0 && Volatile.Read(ref stopped) == 1, 30000);
                // The spin went out with the bet's token from the router's smart bets; the answer's win is shown, its balance set.
                Assert.Contains("t-100", _server.RequestsTo("maas/526/spin").First().Body);
                Assert.Equal(250, wins.First());
                // The free spins it grants start under the name of their mode (its converter's), shown on the top panel.
                var screen = ((SF.Common.View.ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(screen, "fs_title")?.TextLineRenderer.Text) == "Sticky Wilds", 30000);
                // The free spin is sent on its own pipe, with no bet token; its answer's win is shown and its balance set.
                FeatureLogin.WaitUntil(() => wins.Count > 1, 30000);
                Assert.DoesNotContain("betToken", _server.RequestsTo("maas/526/freeSpin").Single().Body);
                Assert.Equal(80, wins.Last());
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => _session.Resolve<BRITEVEX.Contracts.Balance.IBalanceProvider>().Balance.RealBalance) == balance + 230, 30000);
                // The last free spin leaves the machine on its end popup (its mode's); its button closes it, the machine goes back
                // to Idle and its next spin goes out on the "spin" pipe with its bet's token.
                Func<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup> end = () => FeatureLogin.Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup>(screen);
                FeatureLogin.WaitUntil(() => _app.Host.Run(end) != null, 30000);
                Assert.Equal(0, Volatile.Read(ref idle));
                _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(end(), "btn_backToGame").Tap());
                FeatureLogin.WaitUntil(() => Volatile.Read(ref idle) == 1, 30000);
                _server.Enqueue("maas/526/spin", 200, "{\"route\":{\"next\":\"spin\"},\"gameField\":{\"reels\":{" + reels + "},\"linesCount\":50},\"winInfo\":{\"winAmount\":0}}");
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "DoSpin", false));
                FeatureLogin.WaitUntil(() => _server.RequestsTo("maas/526/spin").Count() == 2, 30000);
                Assert.Contains("t-100", _server.RequestsTo("maas/526/spin").Last().Body);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task MaasMachine526ReloadsItsBetLevelsAndTokensFromTheSmartBetsService()
        {
            LoadMaas526();
            // The bets reload a level-up or a bet mode change asks of the response tracker: the smart bets service's levels and tokens.
            _server.Store("smart-bets/external/bets/v3", "{\"data\":{\"bets\":{\"100\":\"t-100\",\"500\":\"t-500\"},\"lastBet\":100}}");
            var bus = _app.Resolve<IEventBusService>();
            var updated = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:ResponseTracker", "TotalBetsUpdated", () => Interlocked.Exchange(ref updated, 1)))
            {
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref updated) == 1, 30000);
            }
            var bets = await _app.Host.Run(() => bus.PublishRequest<BRITEVEX.Machines.Contracts.AvailableTotalBetsDto>("BRITEVEX.Machines", "GetAvailableTotalBets",
                new EventBus.Events.Data.UnitSerializable()).Task);
            Assert.Equal(new[] { 100d, 500d }, bets.TotalBets);
            Assert.Contains("\"machineId\":526", Uri.UnescapeDataString(_server.RequestsTo("smart-bets/external/bets/v3").Single().Query));
        }

        [Fact]
        public void MaasMachine526sBetMovesToTheNearestOfItsReloadedBetLevels()
        {
            LoadMaas526();
            // The reloaded levels no longer hold the bet of 100 (of 100 and 200); the nearest of them, 150, takes its place.
            _server.Store("smart-bets/external/bets/v3", "{\"data\":{\"bets\":{\"150\":\"t-150\",\"500\":\"t-500\"},\"lastBet\":150}}");
            var bus = _app.Resolve<IEventBusService>();
            var updated = 0;
            var bets = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using (bus.Subscribe<double>("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", bets.Enqueue))
            using (bus.SubscribeSimple("BRITEVEX.Machines:ResponseTracker", "TotalBetsUpdated", () => Interlocked.Exchange(ref updated, 1)))
            {
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref updated) == 1, 30000);
            }
            Assert.Equal(150d, bets.Last());
        }

        [Fact]
        public void MaasMachine526ReportsAFailedBetsReloadWhenTheSmartBetsAnswerCannotBeRead()
        {
            LoadMaas526();
            // A bet level the smart bets service sends that is not a number: the reload fails, and the response tracker says
            // so (the bet mode selector closes its popup on it), rather than waiting for ever.
            _server.Store("smart-bets/external/bets/v3", "{\"data\":{\"bets\":{\"abc\":\"t-100\"},\"lastBet\":100}}");
            var bus = _app.Resolve<IEventBusService>();
            var failed = 0;
            using (bus.SubscribeSimple("BRITEVEX.Machines:ResponseTracker", "TotalBetsUpdateFailed", () => Interlocked.Exchange(ref failed, 1)))
            {
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest"));
                FeatureLogin.WaitUntil(() => Volatile.Read(ref failed) == 1, 30000);
            }
        }

        /// <summary>The machine of the id as the machine tables compose it in a machine's scope (as MachineTablesTests builds one).</summary>
        private IReadOnlyList<IComponentType> ComposedByTheMachineTables(int id) => ComposedByTheMachineTables(_session, id);

        internal static IReadOnlyList<IComponentType> ComposedByTheMachineTables(ILifetimeScope session, int id)
        {
            using (var machine = session.BeginLifetimeScope(b =>
                   {
                       b.RegisterType<ComponentFactory>();
                       b.RegisterType<SlotContextInitializer>().As<ISlotContextInitializer>();
                       b.RegisterType<ConfigLoader>();
                   }))
                return new CompositePririTix(machine.ResolveNamed<IEnumerable<IPririTix>>("PririTix")).GetSlotData(id).ComponentsTypes.ToList();
        }

        private sealed class HighestRandom : Random
        {
            public override int Next(int minValue, int maxValue) => maxValue - 1;
        }

        [Fact]
        public void FakeReelsCanStopAtTheLastPositionOfAReel()
        {
            // The highest draw turns reel {4,5,6} to start at its last icon.
            var reels = BRITEVEX.Machines.Slots.Games.Common.ReelsProbe.PrepareSpinedReels(
                new BRITEVEX.Machines.Slots.Info.SlotParams(3, 1), new[] { new[] { 4, 5, 6 } }, new HighestRandom());
            Assert.Equal(new[] { 6, 4, 5 }, reels[0]);
        }

        [Fact]
        public void DespicableWolfSymbol13WithoutItsReelsNodeTakesTheFallback()
        {
            // Machine 348's scene with symbol 1's nodes (bonus_0..4) and only bonus_5 of symbol 13's.
            var icons = new Monosyne.Scene.V3.ContainerNode(_app.Game);
            for (var i = 0; i < 6; i++)
                icons.AddChild(new Monosyne.Scene.V3.ControlNode(_app.Game) { Id = "bonus_" + i });
            var model = new BRITEVEX.Machines.Slots.Games.Game348.Slot.DespicableWolfIconModel(icons, null,
                new BRITEVEX.Machines.Slots.Games.Common.DefaultIconNameConvention(), string.Empty, 5);
            Assert.Equal("bonus_1", model.Icon(2, 13).Id);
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
