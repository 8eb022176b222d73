/*
 * Drives the trophies feature end to end in the running app. Each test signs in, registers machine
 * 42 and opens it through the left-side-panel bus request. It finds the trophies widget in the
 * widgets panel, acts on the widget, panel or popups, and checks the requests the server recorded
 * and the views found in the scene. Server answers are stored or pushed before the step that needs
 * them. Views and requests show up on later frames, so results are polled with
 * FeatureLogin.WaitUntil. Each scene read, tap or publish goes through _app.Host.Run, and the
 * promo test checks that the promo's end runs on the main looper thread. Dispose stops the app
 * before the server and clears the environment.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Trophies.FeatureInfo.View;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Trophies.Common.Storage;
using BRITEVEX.Trophies.MainPanel.View;
using BRITEVEX.Trophies.Notifications.View;
using BRITEVEX.Trophies.Widget.View;
using BRITEVEX.Widgets.View.Machines;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.EventFilter;
using SF.Common.View.Communication;
using DynamicConfig;
using BRITEVEX.EventBusExtensions.Commands;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 109's trophies in the running program: the trophies service (111, its address in the dynamic config) answers from
    /// what the server stand-in holds; the feature's bus commands, widget, panel and popups run from the signed-in
    /// session.
    /// </summary>
    [Collection("App")]
    public sealed class TrophiesTests : IDisposable
    {
        /// <summary>
        /// This class never creates the folder. Directory.Delete on a missing folder throws
        /// DirectoryNotFoundException, which is an IOException, so Dispose swallows it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "trophies-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public TrophiesTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Both variables are set before the app starts so it reads this folder and this
            // server's address.
            _app = TestApp.Start();
        }

        /// <summary>Signs in with the trophies and the machines' widgets panel.</summary>
        private ILifetimeScope LogIn(params GameFeature[] more)
        {
            // Always signs in with both widget features plus any extra ones the caller passes (the
            // tutorial test adds two), and gives Trophies as a feature string.
            var session = FeatureLogin.SignIn(_app, _server, LoginMode.Standalone,
                new[] { GameFeature.InAppWidgets, GameFeature.Widgets }.Concat(more).ToArray(), GameFeatureString.Trophies).GetAwaiter().GetResult();
            // Machine 42 is added to the games repository under the slots type before any machine
            // is opened, because OpenMachine and ShowWidget refer to it only by id.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Machine 42" }) }, "slots");
            // Waits until the widget activation controller is registered, so the widgets feature
            // is up before a machine asks for its panels.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("WidgetActivationController")) != null);
            // The trophies' presenters start on the frame after their root controller's start, so a machine opened then
            // finds the widget's presenter listening.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("TrophiesRootController")?.IsStarted == true));
            FeatureLogin.WaitForFrame(_app);
            return session;
        }

        /// <summary>The machine 42 asks for its left panels, as a machine's screen does when it opens.</summary>
        private GetLeftSidePanelRequest OpenMachine()
        {
            // The request carries the root view context and machine id 42, and each handler on the
            // bus adds its panels to request.Panels, which callers then poll.
            var request = new GetLeftSidePanelRequest(_app.Resolve<IModulesOrchestrator>().RootViewContext, 42);
            // Published on the host, like every other scene action in these tests.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:LeftSidePanel", "GetLeftSidePanelPlaceHolderContent", request));
            return request;
        }

        /// <summary>Opens the machine 42 and waits for the trophies widget in its widgets panel.</summary>
        private TrophiesWidgetView ShowWidget(string purplePromo = null)
        {
            // The widgets list and machine 42's info are stored before the machine opens, because
            // opening it is what asks for them.
            _server.Store("widgets", "{\"widgetsList\":[{\"id\":0,\"priority\":1}],\"forcedFeatureId\":0}");
            // purplePromo is added to the machine-info JSON only when a value is given, so the
            // default answer carries no promo.
            _server.Store("trophies/regular/machine-info/42", "{\"group\":\"ACE1\",\"status\":\"active\",\"minBetAmount\":2000,\"total\":40,\"earned\":10" +
                                                              (purplePromo == null ? "" : ",\"purplePromo\":" + purplePromo) + "}");
            var request = OpenMachine();
            // Exactly one panel is expected for machine 42, and it must be the widgets panel.
            FeatureLogin.WaitUntil(() => request.Panels.Count == 1);
            var panel = Assert.IsType<WidgetsPanelView>(request.Panels[0]);
            TrophiesWidgetView widget = null;
            // The widget is a child of the TableNode inside the panel's scroll area. Polling keeps
            // looking until it is added, and the found widget is kept for the caller.
            FeatureLogin.WaitUntil(() => (widget = _app.Host.Run(() => FeatureLogin.Find<TableNode>(panel.ScrollArea).Children.OfType<TrophiesWidgetView>().FirstOrDefault())) != null);
            return widget;
        }

        [Fact]
        public void The_trophies_widget_is_shown_in_an_eligible_slot()
        {
            using (LogIn())
            {
                ShowWidget();

                // Opening the machine asked once for machine 42's info, with the signed-in user's
                // id 7 in the query.
                Assert.Contains("user_id=7", _server.RequestsTo("trophies/regular/machine-info/42").Single().Query);
            }
        }

        [Fact]
        public void A_click_on_the_widget_opens_the_machines_trophy_panel()
        {
            // Stored before sign-in. After the click exactly one state request is recorded, which
            // shows that the panel, not the widget, reads it.
            _server.Store("trophies/regular/state/42", "{\"group\":\"ACE1\",\"status\":\"active\",\"total\":60,\"earned\":23," +
                "\"trophies\":[{\"index\":0,\"type\":\"BRONZE\",\"state\":\"red\",\"progress\":0},{\"index\":1,\"type\":\"GOLD\",\"state\":\"gold\",\"earnedTimes\":1,\"earnedTs\":1584079769}]}");
            using (LogIn())
            {
                var widget = ShowWidget();

                // WidgetClicked is called directly on the widget instead of tapping it.
                _app.Host.Run(() => widget.WidgetClicked());

                FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                    _app.Resolve<IModulesOrchestrator>().RootViewContext.View.FindByType<TrophiesMainPanelView>().Any()));
                Assert.Single(_server.RequestsTo("trophies/regular/state/42"));
            }
        }

        [Fact]
        public void The_trophies_tutorial_is_shown_as_the_features_info_before_the_panel_and_then_finished()
        {
            _server.Store("trophies/regular/state/42", "{\"group\":\"ACE1\",\"status\":\"active\",\"total\":60,\"earned\":23," +
                "\"trophies\":[{\"index\":0,\"type\":\"BRONZE\",\"state\":\"red\",\"progress\":0}]}");
            // Listing trophies as an available tutorial makes the click show the feature info
            // before the panel.
            _server.Store("tutorials", "{\"available\":[\"trophies\"]}");
            // A single step with an unknown data type and no rewards answers both the step list
            // and the single-step call.
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            // The proceed answer leaves no tutorial and no step rewards.
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            _server.Store("cdn/p1.png", "P1");
            // The asset pack's manifest lists one page, page1, whose image URL is cdn/p1.png on
            // this server. The doubled escapes nest the manifest JSON as a string inside the
            // assets JSON.
            _server.Store("assets", "[{\"id\":\"feature_info_trophies\",\"data\":[{\"name\":\"feature_info_manifest\",\"type\":3,\"data\":\"{\\\"pageResources\\\":[\\\"page1\\\"]}\"}," +
                "{\"name\":\"page1\",\"type\":2,\"data\":\"" + _server.BaseUrl.TrimEnd('/') + "/cdn/p1.png\"}]}]");
            using (LogIn(GameFeature.Tutorial, GameFeature.FtrTutorial))
            {
                var widget = ShowWidget();
                var root = _app.Resolve<IModulesOrchestrator>().RootViewContext.View;
                _app.Host.Run(() => widget.WidgetClicked());

                TrophiesFeatureInfoView info = null;
                // Waits up to 10 s, since the info view comes only after the tutorial and asset
                // requests are answered.
                FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => FeatureLogin.Find<TrophiesFeatureInfoView>(root))) != null, 10000);
                // While the feature info is up, the main panel must not be open yet.
                Assert.False(_app.Host.Run(() => root.FindByType<TrophiesMainPanelView>().Any()));
                _app.Host.Run(() => info._closeBtn.Tap());

                // Closing the info lets the panel open.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => root.FindByType<TrophiesMainPanelView>().Any()), 10000);
                // Exactly one proceed request is sent, and its body names the trophies tutorial.
                Assert.Contains("trophies", Assert.Single(_server.RequestsTo("public/v2/proceed")).Body);
            }
        }

        [Fact]
        public void The_panels_medals_button_opens_the_players_profile_on_its_trophies_page()
        {
            _server.Store("trophies/regular/state/42", "{\"group\":\"ACE1\",\"status\":\"active\",\"total\":60,\"earned\":23," +
                "\"trophies\":[{\"index\":0,\"type\":\"BRONZE\",\"state\":\"red\",\"progress\":0}]}");
            using (LogIn())
            {
                // A BlockingCollection lets the bus handler add contexts while the test waits on
                // TryTake with a timeout.
                var opened = new BlockingCollection<PlayerProfileContext>();
                // The subscription is made before the panel opens and is disposed with its using
                // block, so it does not outlive the test.
                using (_app.Host.Run(() => _app.Resolve<IEventBusService>().Subscribe<PlayerProfileContext>("BRITEVEX.PlayerProfile", "OpenPlayerProfile", opened.Add)))
                {
                    var widget = ShowWidget();
                    _app.Host.Run(() => widget.WidgetClicked());
                    TrophiesMainPanelView panel = null;
                    FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() =>
                        _app.Resolve<IModulesOrchestrator>().RootViewContext.View.FindByType<TrophiesMainPanelView>().FirstOrDefault())) != null);
                    // The panel's opening animation reaches its items: the panel takes taps.
                    _app.Host.Run(() => SceneEvents.Raise(FeatureLogin.Find<ControlNode>(panel, "mainSceneAnimation"), "showItems"));

                    PlayerProfileContext profile = null;
                    // Taps MedalsBtn and waits up to 200 ms for an OpenPlayerProfile message,
                    // repeating until one arrives, since the panel may not take the first tap.
                    FeatureLogin.WaitUntil(() =>
                    {
                        _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(panel, "MedalsBtn").Tap());
                        return opened.TryTake(out profile, TimeSpan.FromMilliseconds(200));
                    });
                    // The profile is asked to open on its trophies medals page.
                    Assert.Equal(PlayerProfilePageType.TrophiesMedals, profile.PageType);
                }
            }
        }

        [Fact]
        public async Task The_machines_eligible_for_trophies_are_listed_on_the_bus()
        {
            _server.Store("trophies/regular/machines", "{\"machineIds\":[14,16]}");

            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                // GetTrophiesEligibleMachines takes no argument, so null is passed, and it returns
                // the ids from trophies/regular/machines.
                var machines = await session.Resolve<GenericCommandProxy>()
                    .Execute<int[], object>("BRITEVEX.Trophies", "GetTrophiesEligibleMachines", null);

                Assert.Equal(new[] { 14, 16 }, machines);
            }
        }

        [Fact]
        public void A_pushed_trophy_is_shown_in_a_popup_and_its_reward_applied_when_collected()
        {
            // No dynamic assets, and bundle 77 holds one SKU unit (skuId 26, amount 1) that is the
            // trophy's reward.
            _server.Store("assets", "[]");
            _server.Store("bundles", "[{\"id\":\"77\",\"name\":\"Trophy\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"26\",\"multiplier\":1,\"data\":{\"amount\":1}}]}]");
            using (var session = LogIn())
            {
                ShowWidget();
                // The boosters service's Reads count shows whether the reward was applied.
                var boosters = session.Resolve<BoostersServiceStandIn>();

                // The pushed trophies.received message names group ACE1, trophy 1 and bundle 77.
                _server.Push("messaging", "{\"id\":\"t-1\",\"type\":\"trophies.received\",\"payload\":" +
                                          "{\"group\":\"ACE1\",\"trophyIndex\":1,\"trophyType\":\"GOLD\",\"bundleId\":77}}");
                // The machine is idle (loaded, no spin going on): the popup may be shown.
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 42));

                TrophiesReceivingPopup popup = null;
                FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() =>
                    _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<TrophiesReceivingPopup>().FirstOrDefault())) != null);
                // Before collecting, bundle 77 was fetched once with bundleIds=77 in the query,
                // and the boosters had not been read.
                Assert.Contains("bundleIds=77", Assert.Single(_server.RequestsTo("bundles")).Query);
                Assert.Equal(0, boosters.Reads);

                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "collectBtn").Tap());

                // Collecting applies the reward, which reads the boosters exactly once.
                FeatureLogin.WaitUntil(() => boosters.Reads == 1);
            }
        }

        [Fact]
        public void A_trophys_machine_spins_count_up_to_the_machines_balance_and_spin_now_opens_the_trophy_machine()
        {
            // The ace machine service path points at this server, so the trophy machine's state
            // reads land on the stored answer.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            // The player has 4 spins on the trophy machine, and that balance is the count the
            // popup is expected to reach.
            _server.Store("ace/trophy/state", "{\"configuration\":{\"multiSpinLimit\":5,\"reels\":[{\"items\":[\"CoinSmall\",\"Wild\",\"Gold\"]},{\"items\":[\"CoinSmall\",\"Gold\",\"Wild\"]},{\"items\":[\"Gold\",\"CoinSmall\",\"Wild\"]}]}," +
                "\"user\":{\"spins\":4,\"multiplierCount\":1,\"multiplicationValue\":0}}");
            _server.Store("assets", "[]");
            // Bundle 78 carries a SKU unit of amount 3, yet the count shown is the machine balance
            // of 4 read from ace/trophy/state.
            _server.Store("bundles", "[{\"id\":\"78\",\"name\":\"Trophy\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"200013\",\"multiplier\":1,\"data\":{\"amount\":3}}]}]");
            using (LogIn())
            {
                ShowWidget();
                _server.Push("messaging", "{\"id\":\"t-2\",\"type\":\"trophies.received\",\"payload\":" +
                                          "{\"group\":\"ACE1\",\"trophyIndex\":1,\"trophyType\":\"SILVER\",\"bundleId\":78}}");
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 42));
                var screen = _app.Resolve<IObservableViewContext>().ViewContext.View;
                TrophiesReceivingPopup popup = null;
                FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => screen.FindByType<TrophiesReceivingPopup>().FirstOrDefault())) != null);

                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "collectBtn").Tap());
                // The medal's spins reach the machine: the scene's transition asks for the count.
                _app.Host.Run(() => SceneEvents.Raise(FeatureLogin.Find<ControlNode>(popup, "rewardType"), "startSpinsProgress"));
                // Polls for up to 10 s until the spin amount text reads "4".
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(popup, "machineSpinAmount").TextRenderer.Text) == "4", 10000);

                // Only one state read has happened so far; it gave the count.
                Assert.Single(_server.RequestsTo("ace/trophy/state"));

                // The trophy machine opens: it loads the player's machine.
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "machineSpinBtn").Tap());
                // A second state read shows that the trophy machine opened and loaded the player's
                // state.
                FeatureLogin.WaitUntil(() => _server.RequestsTo("ace/trophy/state").Count > 1, 10000);
            }
        }

        [Fact]
        public void The_purple_promo_counts_down_on_the_widget_and_ends_when_its_time_is_out()
        {
            using (var session = LogIn())
            {
                // The stored promo has ttl 1500 and limited true; the test watches it run out on
                // the widget.
                var widget = ShowWidget("{\"ttl\":1500,\"limited\":true}");
                // The promo storage is resolved from the session, so it is the same one the widget
                // uses.
                var promo = session.Resolve<ITrophiesPromoStorage>();
                var timer = _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(widget, "timerTxt"));
                System.Threading.Thread endedOn = null;
                // Records the thread on which IsActive turns false; a later change back to true
                // resets it to null.
                promo.IsActive.ValueChanged += active => endedOn = active ? null : System.Threading.Thread.CurrentThread;
                Assert.True(promo.IsActive.Value);
                // The countdown is seen at one second left before the promo ends.
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => timer.TextRenderer.Text) == "00:00:01");

                FeatureLogin.WaitUntil(() => !promo.IsActive.Value);
                // Once the promo is no longer active, the timer shows zero.
                Assert.Equal("00:00:00", _app.Host.Run(() => timer.TextRenderer.Text));
                // The promo's end (the widget's promo taken down) is the game's work, on its thread.
                Assert.Same(Android.OS.Looper.MainLooper.Thread, endedOn);
            }
        }

        public void Dispose()
        {
            // The app is stopped before the server, and then both variables are cleared and the
            // folder is removed if present.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
