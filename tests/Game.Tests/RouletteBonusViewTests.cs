/*
 * Exercises the roulette casino bonus view in a session with the casino bonus base layer feature.
 * Tests drive it with bus events published inside _app.Host.Run and with taps on scene nodes, then
 * check text nodes, popups, server requests and the balance. Before the app starts, the
 * constructor writes a scene file listing the table, dialog, character and mini game button nodes
 * under the content root. After login it stores the chips and roulette rules answers. Tests then
 * wait on flags set by bus subscriptions or on polled node state, because the view's loading and
 * server calls finish asynchronously.
 */
using System;
using System.IO;
using Autofac;
using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's roulette bonus view in the signed-in program (a player with the casino bonus feature): the view created for
    /// a machine's casino bonus and its info shown and closed, and a bonus opened by its guid played on the table, its
    /// result shown and its win credited when it is closed.
    /// </summary>
    [Collection("App")]
    public sealed class RouletteBonusViewTests : IDisposable
    {
        /// <summary>
        /// Topic the init and restore events are published to; ViewTopic is the one the view
        /// publishes its completion, info and additional chips events on.
        /// </summary>
        private const string Component = "BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent";
        private const string ViewTopic = "BRITEVEX.CasinoBonusView";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "roulette-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public RouletteBonusViewTests()
        {
            // The path carries 461, the same id the tests pass in CasinoBonusGameParams and
            // OpenSicBoParams.
            var scene = Path.Combine(_root, "SicBoModule/SicBoService_461/scene@.object");
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            // One node per line as path:type. table/red and table/17 are the bet buttons the play
            // tests tap. root/dialog and root/minigame_button_0 serve the mini game dialog test.
            File.WriteAllText(scene, "table/red:ButtonNode\ntable/17:ButtonNode\nroot/dialog:ControlNode\nroot/character:ControlNode\nroot/minigame_button_0:ButtonNode");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.CasinoBonusBaseLayer }).GetAwaiter().GetResult();
            // Stored after login. chipsAmount 12 is read back as txt_chips "12", and the asserted
            // txt_chips_value "1000" equals averageBet 200 times the multiplier 5 the test stores.
            _server.Store("state/valuesByName", "{\"chipsAmount\":12,\"averageBet\":200}");
            // Rules text containing maxBet, which the info panel's txt_rules must contain.
            _server.Store("client/fullConfig/roulette", "{\"rules\":{\"maxBet\":3}}");
        }

        /// <summary>
        /// Resolved from the session on every read.
        /// </summary>
        private IEventBusService Bus => _session.Resolve<IEventBusService>();

        [Fact]
        public void AMachinesCasinoBonusIsShownInTheRouletteViewAndItsInfoShownAndClosed()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            var loaded = false;
            var infoClosed = false;
            // The using declarations dispose both subscriptions when the test ends. The flags are
            // set by the bus handlers and polled by WaitUntil.
            using var loadedSubscription = Bus.Subscribe<int>(ViewTopic, "InitBonusViewResourceComplete", _ => loaded = true);
            using var infoSubscription = Bus.SubscribeSimple(ViewTopic, "EnableInfoButton", () => infoClosed = true);

            // The three events go in this order in one host run: the controller is initialised,
            // the roulette view controller is created, then the resource is initialised for
            // feature 461 as roulette. InitBonusViewResourceComplete marks the end.
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.PublishSimple(Component, "CreateRouletteViewController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            FeatureLogin.WaitUntil(() => loaded);
            // The view is found by the id SicBo Module under the orchestrator's root view.
            var view = _app.Host.Run(() => FeatureLogin.Find<ControlNode>(Screen, "SicBo Module"));
            Assert.Equal(("12", "x5", "1000"), _app.Host.Run(() => (Text(view, "txt_chips"), Text(view, "txt_multiplier"), Text(view, "txt_chips_value"))));

            var info = _app.Host.Run(() => FeatureLogin.Find<ControlNode>(view, "info"));
            // Info starts hidden; the info button event must unhide it and fill txt_rules.
            Assert.True(info.Hidden);
            _app.Host.Run(() => Bus.PublishSimple(Component, "CasinoBonusInfoButtonPressed"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !info.Hidden));
            Assert.Contains("maxBet", _app.Host.Run(() => Text(info, "txt_rules")));

            // Tapping btn_info_close makes the view publish EnableInfoButton, which serves as the
            // test's closed signal before it checks info is hidden again.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(info, "btn_info_close").Tap());
            FeatureLogin.WaitUntil(() => infoClosed);
            Assert.True(info.Hidden);
        }

        [Fact]
        public void ABonusOpenedByItsGuidIsPlayedOnTheTableItsWinShownAndCreditedOnClose()
        {
            // The instance answer names rg-1 as roulette. The play answer's totalWin 3600 is what
            // txt_win must show and what RealBalance must grow by on close.
            _server.Store("client/game/instance", "{\"gameGuid\":\"rg-1\",\"gameType\":\"roulette\"}");
            _server.Store("client/game/play", "{\"totalWin\":3600}");
            // A fresh TaskCompletionSource goes with the params; the test never awaits it.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("rg-1", "461", new System.Threading.Tasks.TaskCompletionSource())));

            ButtonNode play = null;
            // Polls until btn_play exists and captures it; its parent is taken as the table view
            // holding the bet buttons.
            FeatureLogin.WaitUntil(() => (play = _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen, "btn_play"))) != null);
            var view = _app.Host.Run(() => play.Parent);
            _app.Host.Run(() =>
            {
                // Two taps on red and one on 17 must come out as red:2 and 17:1 in the play
                // request body.
                FeatureLogin.Find<ButtonNode>(view, "red").Tap();
                FeatureLogin.Find<ButtonNode>(view, "red").Tap();
                FeatureLogin.Find<ButtonNode>(view, "17").Tap();
                play.Tap();
            });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Text(view, "txt_win")) == "3600");
            // Assert.Single also proves exactly one play request was made; the body is
            // URL-unescaped before the bet pairs are matched.
            var bets = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("client/game/play")).Body);
            Assert.Contains("red:2", bets);
            Assert.Contains("17:1", bets);

            // Read before the close, so the comparison after it isolates the 3600 credit.
            var balance = _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "btn_close").Tap());
            // btn_play no longer being found marks the view closed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen, "btn_play")) == null);
            Assert.Equal(balance + 3600, _app.Host.Run(() => _session.Resolve<IBalanceProvider>().Balance.RealBalance));
        }

        [Fact]
        public void ARoundTheServiceFailsShowsTheConnectionLostPopupWhoseOkGoesBackToTheLobby()
        {
            _server.Store("client/game/instance", "{\"gameGuid\":\"rg-2\",\"gameType\":\"roulette\"}");
            // The play request gets a queued 500 answer, so the round fails after the tap on play.
            _server.Enqueue("client/game/play", 500);
            var backToLobby = false;
            // Set only when the bus carries BackToLobby on the casino bonus topic.
            using var subscription = Bus.SubscribeSimple("BRITEVEX.CasinoBonusBL", "BackToLobby", () => backToLobby = true);
            _app.Host.Run(() => Bus.Publish("BRITEVEX.SicBoBonus", "OpenSicBoByGuid", new OpenSicBoParams("rg-2", "461", new System.Threading.Tasks.TaskCompletionSource())));

            ButtonNode play = null;
            FeatureLogin.WaitUntil(() => (play = _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen, "btn_play"))) != null);
            _app.Host.Run(() =>
            {
                FeatureLogin.Find<ButtonNode>(play.Parent, "red").Tap();
                play.Tap();
            });

            ConnectionLostPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ConnectionLostPopup>(Screen))) != null);
            // The lobby event must wait for the popup's OK; the flag is still false while the
            // popup is up.
            Assert.False(backToLobby);
            _app.Host.Run(() => popup.ButtonOk.Tap());
            FeatureLogin.WaitUntil(() => backToLobby);
        }

        [Fact]
        public void TheCasinoDialogAfterTheAdditionalChipsIsPlayedAtTheMiniGameServiceAndItsBonusOpenedOnTheTable()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            // One mini game, m-1, tied to feature 461; its wedge 0 carries the client info, and
            // choosing it returns a reward. The user games and instance answers both name cb-1,
            // the guid the opened bonus must carry.
            _server.Store("client/game/choose-minigame", "{\"games\":[{\"gameId\":\"m-1\",\"info\":{\"featureId\":\"461\"}}]}");
            _server.Store("client/game/choose-minigame/m-1", "{\"gameId\":\"m-1\",\"info\":{},\"wedges\":[{\"wedgeId\":0,\"info\":" +
                "{\"clientInfo\":{\"averageBet\":[\"200\"],\"textId\":[\"2\"],\"chipsAmount\":[\"3\"]}}}]}");
            _server.Store("client/game/choose-minigame/m-1/0", "{\"wedgeId\":0,\"rewards\":[{\"info\":{\"skuId\":190}}]}");
            _server.Store("client/game/user", "[\"cb-1\"]");
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-1\",\"gameType\":\"roulette\"}");
            var loaded = false;
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            using var loadedSubscription = Bus.Subscribe<int>(ViewTopic, "InitBonusViewResourceComplete", _ => loaded = true);
            using var openSubscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>("BRITEVEX.CasinoBonusBL", "OpenCasinoBonusByGuid", o => opened = o);
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.PublishSimple(Component, "CreateRouletteViewController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            FeatureLogin.WaitUntil(() => loaded);
            // The machine's holder of the dialog; its start animation asks for a bonus to restore: its pending dialog.
            _app.Host.Run(() => Screen.AddChild(new ContainerNode(Screen.Game) { Id = "sicBo_module_sicBo_holder" }));
            _app.Host.Run(() => Bus.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent"));

            var dialog = default(ControlNode);
            // Polls until the dialog exists and its state machine is at show_2; the
            // null-conditional yields null while the dialog is not yet found, so polling goes on.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (dialog = FeatureLogin.Find<ControlNode>(Screen, "dialog"))?.StateMachine.ActiveState.Id) == "show_2");
            // Taps minigame_button_0 on every poll, skipping the tap while the button is missing.
            // The loop ends only when the server has seen exactly one choice of wedge 0 of m-1, so
            // a tap with no effect is repeated.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen, "minigame_button_0")?.Tap());
                return _server.RequestsTo("client/game/choose-minigame/m-1/0").Count == 1;
            });

            FeatureLogin.WaitUntil(() => opened != null);
            // The guid comes from the user games answer, and showAppearing is false.
            Assert.Equal(("cb-1", false), (opened.gameGuid, opened.showAppearing));
            // The single user games request must carry gameOwner=461 in its unescaped query.
            Assert.Contains("gameOwner=461", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("client/game/user")).Query));
            // The dialog's hide runs beside the bonus given (one parallel group), so it may come after the bonus opens.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => dialog.StateMachine.ActiveState.Id) == "hide_2");
        }

        [Fact]
        public void AdditionalChipsThatMakeUpTheBonusAreShownAndItsBonusOpensOnTheTableWithoutTheCasinoDialog()
        {
            _server.Store("client/config", "{\"multiplier\":5}");
            // Replaces the constructor's 12 chips with 70. Only the games list is stored here, not
            // m-1's wedges, and the StartMinigameByType subscription checks that no mini game
            // starts.
            _server.Store("state/valuesByName", "{\"chipsAmount\":70,\"averageBet\":200}");
            _server.Store("client/game/choose-minigame", "{\"games\":[{\"gameId\":\"m-1\",\"info\":{\"featureId\":\"461\"}}]}");
            _server.Store("client/game/user", "[\"cb-2\"]");
            _server.Store("client/game/instance", "{\"gameGuid\":\"cb-2\",\"gameType\":\"roulette\"}");
            var loaded = false;
            ControlNode view = null;
            (string Additional, string Chips) shown = default;
            CasinoBonusBLOpenByGuidDtoModel opened = null;
            var dialogStarted = false;
            using var loadedSubscription = Bus.Subscribe<int>(ViewTopic, "InitBonusViewResourceComplete", _ => loaded = true);
            // The handler reads both texts at the moment the view reports the additional chips
            // shown; view is assigned before the push that leads to this event.
            using var shownSubscription = Bus.SubscribeSimple(ViewTopic, "CasinoBonusAdditionalChipsShowed",
                () => shown = (Text(view, "txt_additional_chips"), Text(view, "txt_chips")));
            using var openSubscription = Bus.Subscribe<CasinoBonusBLOpenByGuidDtoModel>("BRITEVEX.CasinoBonusBL", "OpenCasinoBonusByGuid", o => opened = o);
            using var dialogSubscription = Bus.Subscribe<MiniGameEventData>("BRITEVEX.MiniGameService", "StartMinigameByType", _ => dialogStarted = true);
            _app.Host.Run(() =>
            {
                Bus.PublishSimple(Component, "InitializeCasinoBonusBLController");
                Bus.PublishSimple(Component, "CreateRouletteViewController");
                Bus.Publish(Component, "InitCasinoBonusResource", Tuple.Create(CasinoBonusGameParams.Create("461", 461), "roulette"));
            });
            FeatureLogin.WaitUntil(() => loaded);
            view = _app.Host.Run(() => FeatureLogin.Find<ControlNode>(Screen, "SicBo Module"));

            // Seven chips more, pushed by the chips service: with the machine's 70 they make the 77 that win the bonus.
            var chips = _session.Resolve<IChipsService>();
            // A messaging push of type chips.collecting.update.additionalChips carrying 7.
            // HasNewData is polled on the host until the chips service has it, and only then is
            // the restore event published.
            _server.Push("messaging", "{\"id\":\"c1\",\"type\":\"chips.collecting.update.additionalChips\",\"payload\":{\"additionalChips\":7}}");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => chips.HasNewData()));
            _app.Host.Run(() => Bus.PublishSimple("StartSlotAnimationComponent", "TryToRestoreCasinoBonusEvent"));

            // Once the bonus opens, the displayed +7 and 77, the guid cb-2 and the absence of any
            // mini game start are checked.
            FeatureLogin.WaitUntil(() => opened != null);
            Assert.Equal(("+7", "77"), shown);
            Assert.Equal(("cb-2", false), (opened.gameGuid, opened.showAppearing));
            Assert.False(dialogStarted);
        }

        /// <summary>
        /// Find can return null (the btn_play polls compare it to null), so a missing id makes this
        /// throw on .Text.
        /// </summary>
        private static string Text(AbstractNode node, string id) => FeatureLogin.Find<BitmapTextNode>(node, id).Text;

        /// <summary>
        /// The orchestrator's root view, where every search on Screen starts.
        /// </summary>
        private ContainerNode Screen => _session.Resolve<IModulesOrchestrator>().RootViewContext.View;

        /// <summary>
        /// Tears down in reverse of creation, the session being disposed inside the host, then
        /// clears the process-wide settings and the scene folder.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // An IOException while deleting the folder is swallowed.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
