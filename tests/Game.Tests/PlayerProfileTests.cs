/*
 * Runs the player profile end to end inside a started test app. Each test signs in against the
 * test server and stores canned JSON for the profile's layout ("player_profile/info") and page
 * data ("player_profile/details"). It then publishes the open request on the event bus and polls
 * the view tree until the expected view appears. View lookups and taps go through _app.Host.Run so
 * they run on the app's host thread, while FeatureLogin.WaitUntil retries from the test thread.
 * Assertions check the shown texts, the queries that reached the server, the analytics events sent
 * and the game launches heard.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.API.Model;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using BRITEVEX.PlayerProfile.Trophies.UI.View;
using BRITEVEX.PlayerProfile.Trophies.UI;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using DynamicConfig;
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's player profile with its tabs (091, 090 trophies, 088 inbox) in the running program: opened on
    /// "BRITEVEX.PlayerProfile"/"OpenPlayerProfile" it reads its layout from the profile service ("info") and shows the
    /// home page and the left panel's tabs; a tab reads its page's data ("details") and shows the page.
    /// </summary>
    [Collection("App")]
    public sealed class PlayerProfileTests : IDisposable
    {
        /// <summary>
        /// A fresh temp folder per test instance serves as the content root; Guid "N" format gives
        /// 32 hex digits without dashes, so runs never share a folder, and Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "player-profile-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started as a field initializer, so the server and its BaseUrl exist before the
        /// constructor body reads them.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set by LogIn, or directly by the inner circle test; it stays null until then, which is
        /// why Dispose uses ?. on it.
        /// </summary>
        private ILifetimeScope _session;

        public PlayerProfileTests()
        {
            // Both variables are set before TestApp.Start so they are already in place when the
            // app starts; Dispose clears them again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // A machine launch is heard as the machines activity asks for the game; the trophy machine's balance comes from
            // the machine service (125/TrophyMachine).
            _app = TestApp.Start();
            // Listens on the app's root bus and records each switched game id in the static
            // Launched bag; because that bag outlives this instance, the machine-tap test clears
            // it before it acts.
            _app.Resolve<IEventBusService>().Subscribe<BRITEVEX.Games.API.Events.SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => Launched.Add(e.Game.GameId));
            // With BaseUrl ending in "/", the machine service path becomes BaseUrl + "ace/", so
            // the trophy state request lands on the "ace/trophy/state" entry stored next.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            // The trophy state gives the user 5 spins, which the spin test reads back as the text
            // "5".
            _server.Store("ace/trophy/state", "{\"configuration\":{\"multiSpinLimit\":5,\"reels\":[]},\"user\":{\"spins\":5}}");
        }

        /// <summary>Signs the player in with the profile (and the segments given) and its tabs' features.</summary>
        private void LogIn(params GameFeature[] segments)
        {
            // Prepends PlayerProfile to the given segments, so
            // LogIn(GameFeature.PlayerProfileMaintenanceMode) signs in with both;
            // GetAwaiter().GetResult() blocks until login ends and rethrows its exception
            // unwrapped.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.PlayerProfile }.Concat(segments).ToArray(),
                GameFeatureString.PlayerProfile, GameFeatureString.Trophies, GameFeatureString.Inbox).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Only the trophies sub-feature is in the layout, and its short medal summary travels
        /// inside "info", so the home page needs no details request.
        /// </summary>
        [Fact]
        public void Opens_on_the_home_page_with_the_tabs_of_its_sub_features()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));

            var view = Open(PlayerProfilePageType.Home);

            // Single fails if the layout was requested zero times or more than once while opening.
            Assert.Contains("userId=7", _server.RequestsTo("player_profile/info").Single().Query);
            _app.Host.Run(() =>
            {
                // The trophies tab button must exist exactly once or not at all; Single below
                // asserts exactly one home scroll view.
                Assert.NotNull(view.FindByType<TrophiesNavigationView>().SingleOrDefault());
                // "3" is the GOLD amount that Trophies("GOLD", 3) embeds in the layout.
                Assert.Equal("3", view.FindByType<TrophiesHomeScrollView>().Single()._txtGold.Text);
            });
        }

        [Fact]
        public void The_trophies_tab_shows_the_medals_and_the_machines_that_can_be_opened()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            // The full trophies data differs from the layout's summary: 2 SILVER medals and
            // machines 42, 43 and 44.
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"trophies-full\"," +
                                                    "\"data\":{\"medals\":[{\"type\":\"SILVER\",\"amount\":2}],\"machines\":[42,43,44]}}]}");
            // The games repository knows 42 and a locked 43 only; 44 is absent, so of the three
            // ids only 42 is expected on the page.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[]
            {
                new MachineModel(new MachineDto { id = 42, name = "Sevens" }),
                new MachineModel(new MachineDto { id = 43, name = "Locked", isLocked = true })
            }, "lobby");
            var view = Open(PlayerProfilePageType.Home);

            // Tapping the left panel's trophies tab is what issues the details request checked
            // below.
            _app.Host.Run(() => view.FindByType<TrophiesNavigationView>().Single()._btnTabTrophies.Tap());

            TrophiesEligibleMachinesView machines = null;
            // The assignment inside the lambda keeps the found view, so after the wait machines
            // holds it without a second lookup.
            FeatureLogin.WaitUntil(() => (machines = _app.Host.Run(() => view.FindByType<TrophiesEligibleMachinesView>().FirstOrDefault())) != null);
            // The tab's request names its page in the query; Single also proves the details were
            // fetched just once.
            Assert.Contains("subFeature=trophies", _server.RequestsTo("player_profile/details").Single().Query);
            _app.Host.Run(() =>
            {
                Assert.Equal("2", view.FindByType<TrophiesEarnedInfoView>().Single()._txtSilver.Text);
                // Expected [42]: 43 is left out as locked and 44 as unknown to the repository.
                Assert.Equal(new[] { 42 }, machines.ShownMachines);
            });
        }

        [Fact]
        public void The_trophies_medals_button_opens_the_profile_on_its_trophies_page()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"trophies-full\"," +
                                                    "\"data\":{\"medals\":[{\"type\":\"SILVER\",\"amount\":2}],\"machines\":[]}}]}");

            // As 109's Medals button asks for it (TrophiesOpenPlayerProfileCommand).
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", new PlayerProfileContext
                { PageType = PlayerProfilePageType.TrophiesMedals, ViewContext = _app.Resolve<IObservableViewContext>().ViewContext }));

            // Opened with a PlayerProfileContext carrying the app's current ViewContext instead of
            // a bare page type, so Open is not used; the wait goes straight for the medals view.
            TrophiesEarnedInfoView medals = null;
            FeatureLogin.WaitUntil(() => (medals = _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<TrophiesEarnedInfoView>().FirstOrDefault())) != null);
            // "2" is the SILVER amount from the stored details.
            Assert.Equal("2", _app.Host.Run(() => medals._txtSilver.Text));
        }

        [Fact]
        public void A_machine_tapped_on_the_trophies_page_closes_the_profile_to_open_it()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"trophies-full\"," +
                                                    "\"data\":{\"medals\":[],\"machines\":[42]}}]}");
            // Only machine 42 is known, and the details list only 42, so one machine button is
            // expected.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Sevens" }) }, "lobby");
            // Launched is static and may still hold ids from earlier tests, so it is emptied
            // before the tap.
            Launched.Clear();
            // Opening on the Trophies page requests the details at once, without a tab tap.
            var view = Open(PlayerProfilePageType.Trophies);
            TrophiesEligibleMachinesView machines = null;
            FeatureLogin.WaitUntil(() => (machines = _app.Host.Run(() => view.FindByType<TrophiesEligibleMachinesView>().FirstOrDefault())) != null);

            // Machine buttons are found by the id "machine_" + machine id, here "machine_42".
            _app.Host.Run(() => machines._machinesContainer.FindById<ButtonNode>("machine_42").Tap());

            // The launch is heard through the SwitchGame subscription made in the constructor.
            FeatureLogin.WaitUntil(() => Launched.Contains(42));
            // Analytics fields are string pairs, so the machine id is compared as "42".
            Assert.Contains(_app.Resolve<EventStreaming.EventStreamingService>().SentEvents,
                e => e.Name == "TrophiesMachineOpenedEvent" && e.Fields.Any(f => f.Key == "machineId" && f.Value == "42"));
            // No PlayerProfileView left in the app's view context means the profile was closed.
            Assert.Null(_app.Host.Run(() => _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault()));
        }

        [Fact]
        public void The_trophies_info_button_opens_the_trophies_feature_info()
        {
            LogIn();
            // The image body stored here is what the page1 URL below points at.
            _server.Store("cdn/p1.png", "P1");
            _server.Store("assets", "[{\"id\":\"feature_info_trophies\",\"data\":[" +
                                    "{\"name\":\"feature_info_manifest\",\"type\":3,\"data\":\"{\\\"pageResources\\\":[\\\"page1\\\"]}\"}," +
                                    "{\"name\":\"page1\",\"type\":2,\"data\":\"" + _server.BaseUrl.TrimEnd('/') + "/cdn/p1.png\"}]}]");
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"trophies-full\"," +
                                                    "\"data\":{\"medals\":[],\"machines\":[]}}]}");
            // Opening on the Trophies page shows the medal-and-machine info view that holds the
            // info button.
            var view = Open(PlayerProfilePageType.Trophies);
            TrophiesMedalMachineInfoView info = null;
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => view.FindByType<TrophiesMedalMachineInfoView>().FirstOrDefault())) != null);

            _app.Host.Run(() => info._btnInfo.Tap());

            // The feature info view is searched in three places: the profile view, the app's view
            // context and the orchestrator's root context. ToList runs all three lookups on the
            // host thread before Any is checked on the test thread.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                new[] { view, _app.Resolve<IObservableViewContext>().ViewContext.View,
                        ((SF.Common.View.ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View }
                    .Select(v => FeatureLogin.Find<BRITEVEX.Trophies.FeatureInfo.View.TrophiesFeatureInfoView>(v)).ToList()).Any(x => x != null));
        }

        [Fact]
        public void The_trophies_page_shows_the_trophy_machines_spins_and_logs_spin_now()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"trophies-full\"," +
                                                    "\"data\":{\"medals\":[],\"machines\":[]}}]}");
            var view = Open(PlayerProfilePageType.Trophies);
            TrophiesMedalMachineInfoView info = null;
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => view.FindByType<TrophiesMedalMachineInfoView>().FirstOrDefault())) != null);
            // "5" comes from the user spins stored at "ace/trophy/state" in the constructor.
            Assert.Equal("5", _app.Host.Run(() => info._txtSpins.Text));

            _app.Host.Run(() => info._btnSpinNow.Tap());

            // Spin now is logged, then the trophy machine is asked to open ("BRITEVEX.TrophyMachine"/"OpenTrophyMachine").
            FeatureLogin.WaitUntil(() => _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Any(e => e.Name == "TrophiesProfileSpinNowClickedEvent"));
        }

        [Fact]
        public void A_tab_tapped_in_the_left_panel_is_sent_to_analytics()
        {
            LogIn();
            _server.Store("player_profile/info", Info(Trophies("GOLD", 3)));
            // An empty aggregate still answers the tab's request; this test only checks analytics.
            _server.Store("player_profile/details", "{\"aggregate\":[]}");
            var view = Open(PlayerProfilePageType.Home);

            _app.Host.Run(() => view.FindByType<TrophiesNavigationView>().Single()._btnTabTrophies.Tap());

            // No wait is used, so the event must already be sent when the tap's Host.Run returns;
            // Single fails on zero or two such events.
            var sent = _app.Resolve<EventStreaming.EventStreamingService>().SentEvents
                .Single(e => e.Name == "ProfileLeftNavigationButtonClickedEvent").Fields.ToDictionary(f => f.Key, f => f.Value);
            // The tuple compares both fields in one assertion: the category and the tapped tab's
            // name.
            Assert.Equal(("BUSINESS_MONITORING", "Trophies"), (sent["category"], sent["buttonType"]));
        }

        [Fact]
        public void The_inner_circle_button_on_the_home_page_shows_the_benefits()
        {
            // Signs in with InnerCircle in place of the trophies and inbox features.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new[] { GameFeature.PlayerProfile },
                GameFeatureString.PlayerProfile, GameFeatureString.InnerCircle).GetAwaiter().GetResult();
            // The inner circle's own assets are loaded by the inner circle feature (not in the build), as it would.
            _app.Host.Run(() => _session.Resolve<BRITEVEX.StaticAssetsLoadingSettings.IInnerCircleAvailableSettings>().AssetsLoaded = true);
            // The icon file that the perk's icon URL below points at.
            _server.Store("cdn/icon.png", "I");
            var icon = _server.BaseUrl.TrimEnd('/') + "/cdn/icon.png";
            // The benefits manifest lists one benefit, "perk1", whose own asset group supplies its
            // title, description and icon URL.
            _server.Store("assets", "[{\"id\":\"playerProfileInnerCircleBenefitsConfig\",\"data\":[{\"name\":\"innerCircleBenefitsManifest\",\"type\":3," +
                                    "\"data\":\"{\\\"innerCircleBenefits\\\":[{\\\"key\\\":\\\"perk1\\\",\\\"priority\\\":1}]}\"}]}," +
                                    "{\"id\":\"perk1\",\"data\":[{\"name\":\"title\",\"type\":1,\"data\":\"Free spins\"}," +
                                    "{\"name\":\"description\",\"type\":1,\"data\":\"Daily\"},{\"name\":\"icon\",\"type\":2,\"data\":\"" + icon + "\"}]}]");
            // The layout holds only the inner circle sub-feature, placed at the Center position.
            _server.Store("player_profile/info", Info("{\"name\":\"inner_circle\",\"priority\":3,\"position\":\"Center\",\"info\":{}}"));
            var view = Open(PlayerProfilePageType.Home);
            InnerCircleBenefitsItemScrollView item = null;
            FeatureLogin.WaitUntil(() => (item = _app.Host.Run(() => view.FindByType<InnerCircleBenefitsItemScrollView>().FirstOrDefault())) != null);

            // Tapping a benefit item is expected to bring up the benefits view.
            _app.Host.Run(() => item._btnPRASBenefit.Tap());

            // Same three-place search as for the trophies feature info.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                new[] { view, _app.Resolve<IObservableViewContext>().ViewContext.View,
                        ((SF.Common.View.ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View }
                    .Select(v => FeatureLogin.Find<BRITEVEX.PlayerProfile.InnerCircleBenefits.View.PlayerProfileInnerCircleBenefitsView>(v)).ToList()).Any(x => x != null));
        }

        [Fact]
        public void The_inbox_tab_shows_a_gift_and_collects_it_at_the_bonus_service()
        {
            LogIn();
            // The layout holds only the inbox tab; the details give one gift "b1", and the collect
            // endpoint answers with a 500-coin grant.
            _server.Store("player_profile/info", Info(Inbox()));
            _server.Store("player_profile/details", InboxGift("b1"));
            _server.Store("user_bonuses/b1/collect", "{\"bonusId\":\"b1\",\"balance\":1500,\"bonusSkuId\":0,\"skuUnitResults\":[" +
                                                     "{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}},\"rewardResult\":{\"result\":\"granted\"}}]}");
            var view = Open(PlayerProfilePageType.Inbox);

            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);
            // Gift rows appear only after their group is expanded, so the wait below comes after
            // this tap.
            _app.Host.Run(() => group._expandButton.Tap());
            InboxInnerItemView gift = null;
            FeatureLogin.WaitUntil(() => (gift = _app.Host.Run(() => view.FindByType<InboxInnerItemView>().FirstOrDefault())) != null);
            // Checked after the gift appears, so the details request has been made by now.
            Assert.Contains("subFeature=inbox", _server.RequestsTo("player_profile/details").Single().Query);

            // A concurrent queue, since the bus callback and the test thread's Count check may run
            // on different threads.
            var collected = new System.Collections.Concurrent.ConcurrentQueue<CollectUserBonusResponse>();
            // The subscription is made on the host thread and disposed when the using block ends,
            // so it does not outlive the wait.
            using (_app.Host.Run(() => _session.Resolve<IEventBusService>().Subscribe<CollectUserBonusResponse>(
                       "BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", collected.Enqueue)))
            {
                _app.Host.Run(() => gift._collectBtn.Tap());

                // Exactly one collect result is expected, not merely at least one.
                FeatureLogin.WaitUntil(() => collected.Count == 1);
            }
            // The collected bonus must be the one the gift stored, "b1".
            Assert.Equal("b1", collected.Single().BonusId);
            // One request to the bonus collect endpoint proves the gift was collected once.
            Assert.Single(_server.RequestsTo("user_bonuses/b1/collect"));
        }

        [Fact]
        public void The_lobby_inbox_icon_is_told_how_many_gifts_wait()
        {
            LogIn();
            // No layout is stored; the icon's count comes from the inbox details alone.
            _server.Store("player_profile/details", InboxGift("b1"));
            var icons = new System.Collections.Concurrent.ConcurrentQueue<InboxIconViewModel>();
            using (_app.Host.Run(() => _session.Resolve<IEventBusService>().Subscribe<InboxIconViewModel>("Inbox", "InboxIconModelUpdated", icons.Enqueue)))
            {
                // Announcing the icon makes the inbox request its details and publish the icon
                // model.
                _app.Host.Run(() => _session.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Arena", "InboxIconInitialized"));

                // GiftsCount 1 matches the single bonus in InboxGift; Any is used because several
                // updates may come first.
                FeatureLogin.WaitUntil(() => icons.Any(i => i.GiftsCount == 1));
            }
            Assert.Contains("subFeature=inbox", _server.RequestsTo("player_profile/details").Single().Query);
        }

        [Fact]
        public void In_maintenance_the_profile_shows_the_maintenance_popup_instead()
        {
            // The maintenance segment is added on top of the profile feature.
            LogIn(GameFeature.PlayerProfileMaintenanceMode);

            // Publishes the bare page type, as Open does.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", PlayerProfilePageType.Home));

            // The popup is shown over the profile feature's own view context (the modules' root).
            var root = (SF.Common.View.ViewContext)_session.Resolve<IModulesOrchestrator>().RootViewContext;
            // The popup is found under the session's root context.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => root.View.FindByType<UnderMaintenancePopup>().Any()));
            // No layout request was made, so maintenance stops the profile before it loads
            // anything.
            Assert.Empty(_server.RequestsTo("player_profile/info"));
        }

        /// <summary>
        /// Publishes the open request with a bare page type and waits until the app's view context
        /// holds a PlayerProfileView, then returns the first one found.
        /// </summary>
        private PlayerProfileView Open(PlayerProfilePageType page)
        {
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", page));
            PlayerProfileView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault())) != null);
            return view;
        }

        /// <summary>
        /// Joins the sub-feature JSON entries with commas; Info() gives an empty array, and
        /// Info(Trophies("GOLD", 3)) gives one entry.
        /// </summary>
        private static string Info(params string[] subFeatures) =>
            "{\"name\":\"Bob\",\"subFeatures\":[" + string.Join(",", subFeatures) + "]}";

        /// <summary>The Inbox page's details: one support gift of coins (a bonus the player collects in the Inbox).</summary>
        private static string InboxGift(string bonusId) =>
            "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"bonus-frontend-full\",\"data\":{\"aggregate\":[{\"bonusId\":\"" + bonusId +
            "\",\"bonusType\":\"COMPENSATION\",\"isAvailableToCollect\":false,\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}}]}]}}]}";

        /// <summary>
        /// The inbox tab's layout entry, on the left with priority 2 and no inline data.
        /// </summary>
        private static string Inbox() => "{\"name\":\"inbox\",\"priority\":2,\"position\":\"Left\",\"info\":{}}";

        /// <summary>
        /// Embeds a short trophies summary with one medal kind; ("GOLD", 3) yields medals
        /// [{"type":"GOLD","amount":3}], which the home page shows as "3".
        /// </summary>
        private static string Trophies(string type, int amount) =>
            "{\"name\":\"trophies\",\"priority\":1,\"position\":\"Left\",\"info\":{\"data\":{\"aggregate\":[" +
            "{\"service\":{\"code\":0},\"source\":\"trophies-short\",\"data\":{\"medals\":[{\"type\":\"" + type + "\",\"amount\":" + amount + "}]}}]}}}";



        /// <summary>
        /// Static, so every test instance shares it; a concurrent bag because the bus may add ids
        /// from another thread.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentBag<int> Launched = new System.Collections.Concurrent.ConcurrentBag<int>();

        /// <summary>
        /// The session ends on the host thread before the app and server shut down. Only
        /// IOException is caught, which includes DirectoryNotFoundException when the folder was
        /// never created.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
