using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Android.BillingClient.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.View.Machines;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.XHunt.Arena.View;
using DynamicConfig;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/XHunt (the chase pass) in the started program, for a player whom the segmentation gives the hunt: its module
    /// answers the bus topic "BRITEVEX.XHunt"; a chase's state comes from the hunt service on the server stand-in
    /// (stage_data:xhunt_service_path), its rewards from the bundles and the player's bonuses, its looks from its
    /// dynamic assets packs.
    /// </summary>
    [Collection("App")]
    public sealed class XHuntTests : IDisposable
    {
        private const string Topic = "BRITEVEX.XHunt";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "xhunt-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public XHuntTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _server.Store("cdn/icon.png", "PNG-BYTES");
            _server.Store("assets", Assets(false));
            _server.Store("xhunt/chase/active/brief", "{\"id\":\"c1\",\"steps\":3,\"totalSteps\":5,\"remainingTimeMs\":3600000}");
            // The player has the tutorials; the tutorials service has none for the player unless a test says so. The player
            // has the machines' widgets panel too.
            _server.Store("tutorials", "{\"available\":[]}");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.FtrTutorial, GameFeature.InAppWidgets, GameFeature.Widgets },
                GameFeatureString.XHunt).GetAwaiter().GetResult();
        }

        /// <summary>The hunt's packs (chase c1's looks, misc sprites, sku icons, client info and trigger t1's texts).</summary>
        private string Assets(bool showTriggerScreen) =>
            "[" + Pack("xhunt_c1", ("layout_config", 3, "{\"Layers\":[{\"LayerName\":\"templates\"}]}"), ("hunt_icon", 2, IconUrl), ("hunt_icon_big", 2, IconUrl)) + "," +
                Pack("xhunt_c2", ("hunt_icon", 2, IconUrl)) + "," + Pack("xhunt_misc_c1", ("dynamic_btn_bg1", 2, IconUrl), ("xhunt_widget_bg1", 2, IconUrl), ("xhunt_widget_bg2", 2, IconUrl)) + "," + Pack("xhunt_skuicons_c1", ("sku_reward_0", 2, IconUrl)) + "," + Pack("sku_handler_icons", ("sku_text_0", 1, "Coins")) + "," +
                Pack("xhunt_clientinfo_c1", ("xhunt_clientinfo", 3, "{\"showTriggerScreen\":" + (showTriggerScreen ? "true" : "false") + ",\"hidePaymentScreen\":false,\"scrollDir\":\"LEFT_RIGHT\"}")) +
                (showTriggerScreen ? "," + Pack("xhunt_triggers_t1", ("trigger_name", 1, "Spin"), ("trigger_desc", 1, "Spin in any machine"), ("trigger_desc_image", 2, IconUrl)) : "") + "]";

        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(45);

        private string IconUrl => _server.BaseUrl.TrimEnd('/') + "/cdn/icon.png";

        private static string Pack(string id, params (string name, int type, string data)[] items) =>
            new JObject
            {
                ["id"] = id,
                ["data"] = new JArray(items.Select(i => new JObject { ["name"] = i.name, ["type"] = i.type, ["data"] = i.data }))
            }.ToString();

        /// <summary>A chase of five steps with a free prize at steps 2 and 5, the player at the given step.</summary>
        private static string Chase(string id, int steps, long remainingMs) =>
            "{\"id\":\"" + id + "\",\"hasPass\":false,\"steps\":" + steps + ",\"totalSteps\":5,\"remainingTimeMs\":" + remainingMs + "," +
            "\"milestones\":[{\"stepsRequired\":2,\"prizes\":[{\"bundleId\":\"b-1\",\"type\":\"FREE\"}]}," +
            "{\"stepsRequired\":5,\"prizes\":[{\"bundleId\":\"b-2\",\"type\":\"FREE\"}]}],\"triggers\":[]}";

        private static string Bonus(string id, string chaseId, int step) =>
            "{\"bonusId\":\"" + id + "\",\"bonusType\":\"XHuntChase\"," +
            "\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":5000}}]," +
            "\"bonusInfo\":{\"chaseId\":\"" + chaseId + "\",\"step\":" + step + ",\"type\":\"FREE\"}}";

        [Fact]
        public void Opens_the_arena_from_the_bus_with_the_chases_milestone_trail()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[" + Bonus("xb-1", "c1", 2) + "]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            // The trail shows a stop for each milestone (steps 2 and 5) among the step dots, as the chase service gives them.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => string.Join(",", Containers(root).Select(c => c._scrolDotBigTxt.TextLineRenderer.Text))) == "2,5");
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<XHuntArenaView>(root.View)));
            Assert.Equal(3, _app.Host.Run(() => FindAll<XHuntMilestoneStepItemView>(root.View).Count()));
        }

        /// <summary>While the tutorials service has the chase's tutorial ("xhunt-" and the chase's id), the opened arena's trail
        /// starts at its end and scrolls back to its start; once scrolled, the tutorial's step is proceeded.</summary>
        [Fact]
        public void The_arena_plays_the_chases_one_time_tutorial_and_proceeds_it()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("tutorials", "{\"available\":[\"xhunt-c1\"]}");
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            float? start = null;

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            FeatureLogin.WaitUntil(() => (start = _app.Host.Run(() => FeatureLogin.Find<XHuntArenaView>(root.View)?.Milestones.ScrollProgress)) != null);
            Assert.Equal(1f, start);
            Assert.Empty(_server.RequestsTo("public/v2/proceed"));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Any(r => (r.Body + r.Query).Contains("type=xhunt-c1")), 30000);
            Assert.Equal(0f, _app.Host.Run(() => FeatureLogin.Find<XHuntArenaView>(root.View).Milestones.ScrollProgress));
        }

        /// <summary>With no tutorial, the opened arena scrolls its trail to the player's current step
        /// (step 3's dot; the frames lay the trail's dots out and work out their world places, as the engine's would), then unlocks the arena.</summary>
        [Fact]
        public void The_opened_arena_scrolls_its_trail_to_the_current_step_then_unlocks()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            var frames = _app.Game.FramePulse;
            Action<float> lay = _ =>
            {
                foreach (var dot in FindAll<XHuntMilestoneStepItemView>(root.View))
                {
                    dot.TransformModel.Position = new Monosyne.Vector2D(100 * dot.ViewData.MilestoneNumber, 0);
                    dot.Node.CalculateTransformModel();
                }
            };
            _app.Host.Run(() => frames.FramePulsate += lay);

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<XHuntArenaView>(root.View)?.Milestones.ContentOffset.X ?? 0) != 0);
            _app.Host.Run(() => frames.FramePulsate -= lay);
            var arena = _app.Host.Run(() => FeatureLogin.Find<XHuntArenaView>(root.View));
            Assert.Equal((300f, 0f, "hide"), _app.Host.Run(() => (arena.Milestones.ContentOffset.X, arena.Milestones.ContentOffset.Y, arena._touchLock.StateMachine.ActiveState.Id)));
        }

        /// <summary>The arena's header shows the chase's progress and the time left to the chase's end.</summary>
        [Fact]
        public void The_arenas_header_shows_the_chases_progress_and_time_left()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 9000000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;

            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            XHuntArenaHeaderView header = null;
            FeatureLogin.WaitUntil(() => (header = _app.Host.Run(() => FeatureLogin.Find<XHuntArenaHeaderView>(root.View))) != null
                && !string.IsNullOrEmpty(_app.Host.Run(() => header._xhuntTimerTxt.TextRenderer.Text)));
            Assert.Equal("3/5", _app.Host.Run(() => header._xHuntProgressTxt.TextRenderer.Text));
            Assert.Matches(@"^02:29:[0-5]\d$", _app.Host.Run(() => header._xhuntTimerTxt.TextRenderer.Text));
        }

        [Fact]
        public void A_tap_on_a_reached_milestone_collects_its_reward_from_the_players_bonuses()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[" + Bonus("xb-1", "c1", 2) + "]}");
            _server.Store("user_bonuses/xb-1/collect", "{\"bonusId\":\"xb-1\",\"skuUnitResults\":[]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FindAll<XHuntMilestoneItemView>(root.View).Count()) == 2);
            _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(Containers(root)[0], "collectBtn").Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("user_bonuses/xb-1/collect").Count == 1);
        }

        /// <summary>A chase whose first milestone also has the pass's prize ("PASS"): its lock opens the pass's payment, bought in
        /// the store (the test pays the store's next purchase).</summary>
        [Fact]
        public void A_paid_prize_s_lock_opens_the_pass_payment_whose_purchase_unlocks_the_pass()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000).Replace("{\"bundleId\":\"b-1\",\"type\":\"FREE\"}",
                "{\"bundleId\":\"b-1\",\"type\":\"FREE\"},{\"bundleId\":\"b-3\",\"type\":\"PASS\"}"));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}," +
                "{\"id\":\"b-3\",\"name\":\"P3\",\"skuUnits\":[{\"id\":\"u-3\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":20000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("xhunt/pass/createPaymentPage", "{}");
            _server.Store("payment_pages/NewXHuntPass", "{\"pageId\":6,\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[" +
                "{\"optionId\":1,\"pageAttributeId\":88,\"mobileProductName\":\"pass_1\",\"cost\":9.99,\"currencyId\":0}]}]}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\",\"balance\":1000}");
            PlayBillingStandIn.Reset();
            PlayBillingStandIn.AddProduct("pass_1", "inapp", "$9.99", "USD");
            var purchased = false;
            using var subscription = _session.Resolve<EventBus.IEventBusService>().SubscribeSimple(Topic, "PassPurchased", () => purchased = true);
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Containers(root).Length) == 2);

            // The locks of the first milestone's prizes: the paid one (the pass's) opens the pass's payment.
            _app.Host.Run(() => { foreach (var item in FindAll<XHuntMilestoneItemView>(Containers(root)[0]).ToList()) item._itemLockBtn.Tap(); });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.Payments.View.XHuntPaymentView>(root.View)) != null);
            PlayBillingStandIn.PayNextPurchase();
            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.Payments.View.XHuntPaymentView>(root.View)._buyBtn.Tap());

            FeatureLogin.WaitUntil(() => purchased);
            Assert.Single(_server.RequestsTo("purchase/verify"));
            Assert.Single(_server.RequestsTo("xhunt/pass/createPaymentPage"));
        }

        /// <summary>The arena's bottom panel, for a player without the pass, offers the pass: its button opens the pass's payment.</summary>
        [Fact]
        public void The_arenas_bottom_panel_pass_button_opens_the_pass_payment()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("xhunt/pass/createPaymentPage", "{}");
            _server.Store("payment_pages/NewXHuntPass", "{\"pageId\":6,\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[" +
                "{\"optionId\":1,\"pageAttributeId\":88,\"mobileProductName\":\"pass_1\",\"cost\":9.99,\"currencyId\":0}]}]}]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<XHuntArenaBottomPanelView>(root.View)) != null);
            _app.Host.Run(() => FeatureLogin.Find<XHuntArenaBottomPanelView>(root.View)._slotopassBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.Payments.View.XHuntPaymentView>(root.View)) != null);
            Assert.Single(_server.RequestsTo("xhunt/pass/createPaymentPage"));
        }

        /// <summary>A chase whose client info shows the trigger screen: the arena's bottom panel triggers button opens the
        /// triggers popup with the chase's trigger (its texts from the trigger's pack).</summary>
        [Fact]
        public void The_arenas_bottom_panel_triggers_button_opens_the_chases_triggers()
        {
            _server.Store("assets", Assets(true));
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000).Replace("\"triggers\":[]", "\"triggers\":[{\"triggerId\":\"t1\",\"steps\":1}]"));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}," +
                "{\"id\":\"b-2\",\"name\":\"P2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":9000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            var root = (ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => { _session.Resolve<GenericCommandProxy>().Execute<bool, IXHuntContext>(Topic, "OpenXHunt", new XHuntContext(root, "test", "c1")); });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<XHuntArenaBottomPanelView>(root.View)) != null);
            _app.Host.Run(() => FeatureLogin.Find<XHuntArenaBottomPanelView>(root.View)._missionsBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FindAll<BRITEVEX.XHunt.Triggers.View.XHuntTriggersScrollItemView>(root.View).Any()));
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.Triggers.View.XHuntTriggersView>(root.View)));
            Assert.Contains(_server.RequestsTo("assets"), r => r.Query.Contains("xhunt_triggers_t1"));
        }

        /// <summary>The hunt's widget is built when the screen's state changes to the parallax one; asked for CE_XHunt, it loads
        /// the active chase (its state reads the player's bonuses too) and its sprites, then registers with the widget host.</summary>
        [Fact]
        public void The_widget_asked_for_loads_the_active_chase_and_registers()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            var registrator = new Registrator();
            var shown = false;

            // Once the feature has started (its preload asks for the active chase), the state is changed to Parallax (the
            // stand-in's Parallax is its starting Attached state, so it goes by Lobby); the widget host then asks.
            FeatureLogin.WaitUntil(() =>
            {
                if (registrator.Registered.IsEmpty && _server.RequestsTo("xhunt/chase/active/brief").Any())
                    _app.Host.Run(() =>
                    {
                        if (!shown)
                        {
                            _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                            _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Parallax;
                            shown = true;
                        }
                        _session.Resolve<EventBus.IEventBusService>().Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                            _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.CE_XHunt }, WidgetFlow.MAIN, 0));
                    });
                Thread.Sleep(1000);
                return registrator.Registered.TryPeek(out var view) && view is BRITEVEX.XHunt.Widget.View.XHuntWidgetView;
            }, 30000);
        }

        /// <summary>A machine opened with an active chase: shown, its left side bar asks for its panels, the widgets panel asks
        /// the features for their widgets, and the hunt's widget (built as the machine's screen is shown) shows the chase's
        /// progress. A step pushed in the machine plays the widget's step notification (the steps left to the next prize)
        /// and moves the progress.</summary>
        [Fact]
        public void A_machine_opened_with_an_active_chase_shows_its_progress_in_the_widgets_panel_and_a_pushed_step_moves_it()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":" + (int)WidgetType.CE_XHunt + ",\"priority\":1}],\"forcedFeatureId\":0}");
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Machine 42" }) }, "slots");
            // Once the hunt (its preload asks for the active chase) and the widgets panel's activation have started, the
            // machine 42 is ready and shown (the screen's states the machines host sets), and its left side bar asks.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("xhunt/chase/active/brief").Any() &&
                _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("WidgetActivationController")) != null);
            var screen = _app.Resolve<ObservableViewContext>();
            var request = _app.Host.Run(() =>
            {
                screen.ViewContextApplicationState = ApplicationState.MachineReady;
                screen.ViewContextApplicationState = ApplicationState.Machine;
                var asked = new GetLeftSidePanelRequest(screen.ViewContext, 42);
                _session.Resolve<EventBus.IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", asked);
                return asked;
            });

            FeatureLogin.WaitUntil(() => request.Panels.Count == 1);
            var panel = Assert.IsType<WidgetsPanelView>(request.Panels[0]);
            BRITEVEX.XHunt.Widget.View.XHuntWidgetView widget = null;
            FeatureLogin.WaitUntil(() => (widget = _app.Host.Run(() => FeatureLogin.Find<TableNode>(panel.ScrollArea).Children
                .OfType<BRITEVEX.XHunt.Widget.View.XHuntWidgetView>().FirstOrDefault())) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._xHuntProgressTxt.TextRenderer.Text) == "3/5");

            // The server counts the step (the brief's steps include it) and pushes it.
            _server.Store("xhunt/chase/active/brief", "{\"id\":\"c1\",\"steps\":4,\"totalSteps\":5,\"remainingTimeMs\":3600000}");
            _server.Store("xhunt/chase/c1", Chase("c1", 4, 3600000));
            _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"xhunt.stepsReceived\",\"payload\":{\"chaseId\":\"c1\",\"steps\":1,\"triggerId\":\"t1\"}}");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._xHuntProgressTxt.TextRenderer.Text) == "4/5");
            Assert.Equal("1", _app.Host.Run(() => widget._tooltip1_txt2.TextLineRenderer.Text));
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            public readonly System.Collections.Concurrent.ConcurrentQueue<object> Registered = new System.Collections.Concurrent.ConcurrentQueue<object>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        private static XHuntMilestoneItemContainer[] Containers(ViewContext root) =>
            FindAll<XHuntMilestoneItemContainer>(root.View).ToArray();

        private static System.Collections.Generic.IEnumerable<T> FindAll<T>(AbstractNode node) where T : AbstractNode =>
            (node is T found ? new[] { found } : Enumerable.Empty<T>())
                .Concat((node as ContainerNode)?.Children.SelectMany(FindAll<T>) ?? Enumerable.Empty<T>());

        /// <summary>A second after the feature's start, the active chase's arena is preloaded: its remote scenes asked and its
        /// pack's assets (the chase's looks) fetched.</summary>
        [Fact]
        public void The_active_chases_arena_assets_are_preloaded_after_the_start()
        {
            FeatureLogin.WaitUntil(() => _server.RequestsTo("assets").Any(r => r.Query.Contains("xhunt_c1")) && _server.RequestsTo("cdn/icon.png").Any());
            Assert.True(_app.Host.Run(() => _session.Resolve<BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler>().IsAssetsAvailable("xhunt_arena")));
        }

        /// <summary>In a machine, a step pushed during a spin that reaches a milestone waits for the slot to be idle: the
        /// milestone's reward popup is shown once the spin's activities end.</summary>
        [Fact]
        public void A_milestone_reached_during_a_spin_shows_its_reward_popup_once_the_slot_is_idle()
        {
            _server.Store("xhunt/chase/active/brief", "{\"id\":\"c1\",\"steps\":2,\"totalSteps\":5,\"remainingTimeMs\":3600000}");
            _server.Store("xhunt/chase/c1", Chase("c1", 2, 3600000));
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"P1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            _server.Store("user_bonuses", "{\"bonuses\":[" + Bonus("xb-1", "c1", 2) + "]}");
            var bus = _session.Resolve<EventBus.IEventBusService>();
            var root = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;
            // The hunt's listener subscribes (to the pushed steps and the slot's activities) on the first frame after the
            // start, a second before the hunt's preload asks for the active chase.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("xhunt/chase/active/brief").Any());
            _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Open;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 503);
                bus.Publish("BRITEVEX.Machines:MachinesActivity", "StartSpin", new BRITEVEX.Shared.Machines.Dto.SlotSpinDto { TotalBet = 100 });
            });
            var loads = _server.RequestsTo("xhunt/chase/c1").Count;

            _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"xhunt.stepsReceived\",\"payload\":{\"chaseId\":\"c1\",\"steps\":1,\"triggerId\":\"t1\"}}");

            // The step is read (the chase loaded again), but while the reels turn no popup is shown.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("xhunt/chase/c1").Count > loads);
            System.Threading.Thread.Sleep(4000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.RewardNotification.MilestoneReward.View.XHuntMilestoneRewardPopup>(root.View)));

            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, false, false, true)));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.RewardNotification.MilestoneReward.View.XHuntMilestoneRewardPopup>(root.View)) != null, 30000);

            // Closed before the session ends (the listener awaits the popup).
            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.RewardNotification.MilestoneReward.View.XHuntMilestoneRewardPopup>(root.View)._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.XHunt.RewardNotification.MilestoneReward.View.XHuntMilestoneRewardPopup>(root.View)) == null);
        }

        /// <summary>In an adventure room, a step pushed during a spin that reaches no milestone shows, once the slot is idle,
        /// the step passed notification: the trigger's text and the steps it gave.</summary>
        [Fact]
        public void A_step_passed_during_a_spin_in_an_adventure_room_shows_its_notification_once_the_slot_is_idle()
        {
            _server.Store("assets", Assets(true));
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            _server.Store("bundles", "[]");
            _server.Store("user_bonuses", "{\"bonuses\":[]}");
            _server.Store("adventures", "[{\"id\":503,\"name\":\"Island\",\"isAdventureRoom\":true}]");
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Games:MachinesService", "UpdateMachines", new BRITEVEX.Games.API.Command.UpdateMachines.UpdateMachinesCommandParams
                { MachineType = "adventures", GamesRepository = _app.Resolve<BRITEVEX.Games.API.Games.IGamesProvider>().GamesRepository }).GetAwaiter().GetResult();
            var bus = _session.Resolve<EventBus.IEventBusService>();
            var root = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;
            var frames = _app.Game.FramePulse;
            string shown = null;
            // The notification plays in and out on the frames: each frame looks for it.
            Action<float> look = _ => shown ??= FeatureLogin.Find<BRITEVEX.XHunt.RewardNotification.StepNotification.View.XHuntStepPassedNotificationView>(root.View) is { } view
                ? view._txtContent1.TextLineRenderer.Text + "/" + view._xHuntStepCount.TextLineRenderer.Text : null;
            // Once the hunt's listener has subscribed (before its preload asks for the active chase).
            FeatureLogin.WaitUntil(() => _server.RequestsTo("xhunt/chase/active/brief").Any());
            _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Open;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 503);
                bus.Publish("BRITEVEX.Machines:MachinesActivity", "StartSpin", new BRITEVEX.Shared.Machines.Dto.SlotSpinDto { TotalBet = 100 });
                frames.FramePulsate += look;
            });
            var loads = _server.RequestsTo("xhunt/chase/c1").Count;

            _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"xhunt.stepsReceived\",\"payload\":{\"chaseId\":\"c1\",\"steps\":1,\"triggerId\":\"t1\"}}");
            FeatureLogin.WaitUntil(() => _server.RequestsTo("xhunt/chase/c1").Count > loads);
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, false, false, true)));

            FeatureLogin.WaitUntil(() => shown != null, 30000);
            _app.Host.Run(() => frames.FramePulsate -= look);
            Assert.Equal("SPIN IN ANY MACHINE/1", shown);
        }

        [Fact]
        public async Task Answers_a_chases_info_and_the_bonuses_of_ended_chases()
        {
            _server.Store("xhunt/chase/c1", Chase("c1", 3, 3600000));
            var proxy = _session.Resolve<GenericCommandProxy>();

            var info = await _app.Host.Run(() => proxy.Execute<XHuntInfo, IXHuntInfoContext>(Topic, "GetXHuntInfo", new XHuntInfoContext("c1", true, CancellationToken.None))).WaitAsync(Timeout);

            Assert.Equal(("c1", 3, 5, true, IconUrl), (info.ChaseId, info.Steps, info.TotalSteps, info.HasExtendedSession, info.ImageUrl));

            // Of the player's hunt bonuses, those of a chase that has ended (c2) are the expired ones, with the hunt's icon.
            _server.Store("xhunt/chase/c2", Chase("c2", 5, 0));
            var bonuses = new[] { Bonus("xb-1", "c1", 2), Bonus("xb-2", "c2", 5) }.Select(Newtonsoft.Json.JsonConvert.DeserializeObject<BRITEVEX.UserBonuses.API.Model.UserBonuses.UserBonus>).ToList();
            var expired = await _app.Host.Run(() => proxy.Execute<XHuntExpiredBonuses, XHuntBonusesContext>(Topic, "GetXHuntExpiredBonuses", new XHuntBonusesContext(bonuses, CancellationToken.None))).WaitAsync(Timeout);
            var bonus = Assert.Single(expired.ExpiredBonuses);
            Assert.Equal(("xb-2", IconUrl), (bonus.Bonus.BonusId, bonus.ImageUrl));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
