/*
 * Drives the saga feature end to end inside a started TestApp. Each test stores canned JSON
 * replies on _server, then changes the application state or publishes on the event bus, and polls
 * the view tree, a service or _server's request log until the expected result shows. The
 * constructor writes machine content into a fresh temp folder and points the app at that folder
 * and at _server through environment variables. It then logs a player in with the saga feature and
 * puts them in the lobby, and Dispose undoes these steps in reverse. Shared helpers build the
 * world, island and asset payloads. OpenIsland, StoreWorld, StoreAssets and Request are internal
 * static so they can be called with another app and server, and OpenMachinePanel builds on
 * OpenIsland.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Saga.Contracts;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using BRITEVEX.Widgets.API;
using Server;
using SF.Common.GameState;
using SF.Common.UI.ContentScroll;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga in the started program, for a player whose features have the saga: its starter runs in the signed-in
    /// session; in the lobby its actions answer "BRITEVEX.Saga"'s navigation requests and open the world map and an island
    /// from the server stand-in's worlds, islands and the dynamic assets that place them.
    /// </summary>
    [Collection("App")]
    public sealed class SagaTests : IDisposable
    {
        /// <summary>
        /// One folder per test instance: xUnit creates a new instance for each test, and the "N"
        /// format gives 32 hex digits with no hyphens, so runs do not share a folder. Dispose
        /// deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started in a field initializer, so it is already running when the constructor body reads
        /// its BaseUrl.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The logged-in session scope. Player-bound services such as the saga service and the
        /// balance are resolved from it rather than from _app.
        /// </summary>
        private readonly ILifetimeScope _session;

        public SagaTests()
        {
            // The content is written into the per-test root before the environment variable names
            // it as the content root.
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Both settings are in the environment before the app starts. The Collection attribute
            // stops tests in this collection from running in parallel, which matters because
            // environment variables are shared by the whole process.
            _app = TestApp.Start();
            // The player's segments have the tutorials; the tutorial service offers none unless a test gives them.
            _server.Store("tutorials", "{\"available\":[]}");
            // Logs in standalone with only the tutorial feature flag and the saga feature string,
            // and blocks until the session scope is ready, so every test starts signed in.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new[] { GameFeature.FtrTutorial },
                GameFeatureString.Saga).GetAwaiter().GetResult();
            // The player is in the lobby.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        [Fact]
        public void TheLobbyKeepsTheNavigationAskedFor()
        {
            // The feature starts with the session; until its lobby controllers run, nobody answers the request.
            FeatureLogin.WaitUntil(() => Request<UnitSerializable>("ChangeNavigationType",
                new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.LastVisitedIsland }) != null);

            // The change request above is retried until it gets an answer, so by this point the
            // saga holds the requested type and reading it back must give LastVisitedIsland.
            var navigation = Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing);
            Assert.Equal((int)SagaNavigationType.LastVisitedIsland, navigation.NavigationType);
        }

        [Fact]
        public void TheWorldMapShowsTheWorldsIslands()
        {
            // The world info names pack saga-w1, and the map config stored in that pack puts i1 at
            // x 100 and i2 at x 600.
            StoreWorld();
            StoreAssets(("saga-w1", "worldMapConfig", 3, WorldMap));
            // Waits until the saga answers navigation requests before asking it to open the map.
            FeatureLogin.WaitUntil(() => Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing) != null);

            // The lobby's saga icon opens the map (the request is answered once the map closes).
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<UnitSerializable>("BRITEVEX.Saga", "OpenSagaScreen",
                new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.Map }));

            // map is assigned inside the polled lambda, so the node found on the successful poll
            // is kept for the checks below.
            ContentScrollNode map = null;
            FeatureLogin.WaitUntil(() => (map = _app.Host.Run(() =>
                FeatureLogin.Find<ContentScrollNode>(_app.Resolve<IObservableMachineViewContext>().ViewContext.View, "SagaMapNode"))) != null);
            // Each island of the world stands on the map, where the world's map config places it (scaled to the screen).
            var xs = new[] { "island_i1", "island_i2" }.Select(island =>
                _app.Host.Run(() => map.Children.Single(c => FeatureLogin.Find<AbstractNode>(c, island) != null).TransformModel.Position.X)).ToArray();
            // Each island node is looked up by name inside the map's children, and the X of the
            // child holding it is read. Worked example: config x 100 and 600 give 600 / 100 = 6.
            // Comparing the ratio rather than raw positions keeps the check valid whatever uniform
            // scale the screen applies, and precision 3 allows for rounding.
            Assert.Equal(600f / 100f, xs[1] / xs[0], 3);
        }

        [Fact]
        public void TheLastAvailableIslandOpensFromTheMapWithItsSteps()
        {
            // The prize step is Locked here. i1 is the only island StoreWorld stores as Unlocked.
            var island = OpenIsland("Locked");

            // The map goes on to the island: its steps are asked of the server and shown over the island's
            // background, where the island's assets place them.
            Assert.Single(_server.RequestsTo("saga/world/w1/island/i1/info"));
            // Each step becomes a (Name, X) tuple whose element names are inferred from
            // GetType().Name and Position.X, and the asserts below use those names. If
            // stepContainer is missing, steps is null and the next assert fails.
            var steps = _app.Host.Run(() => FeatureLogin.Find<AbstractNode>(island, "stepContainer") is ContainerNode container
                ? container.Children.Select(step => (step.GetType().Name, step.TransformModel.Position.X)).ToArray() : null);
            // The order follows the container's children: the machine step s1 first, then the
            // prize step s2.
            Assert.Equal(new[] { "SagaIslandMachineView", "SagaIslandPrizeView" }, steps.Select(step => step.Name));
            // The stepsConfigs asset places s1 at x 100 and s2 at x 400, so the ratio is 400 / 100
            // = 4 whatever the scale.
            Assert.Equal(400f / 100f, steps[1].X / steps[0].X, 3);
        }

        [Fact]
        public void AnOpenPrizeStepsRewardIsCollectedAndShown()
        {
            // Stored before the tap, so the collect call the tap leads to gets a reply with one
            // reward result.
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");
            // With the prize in Open status, the prize view's open button leads to a collect.
            var island = OpenIsland("Open");

            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandPrizeView>(island)._btnOpen.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.CollectReward.SagaCollectRewardRewardPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View)) != null);
            // rewardId p1 comes from the prize step's stepData in OpenIsland. Assert.Single also
            // checks that collect was requested exactly once.
            Assert.Contains("rewardId=p1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        [Fact]
        public void AnOpenPrizeStepsRewardsAreAllCreditedThoughItsPopupShowsThree()
        {
            // The prize gives four coin rewards.
            _server.Store("collect", "{\"rewardResults\":[" + string.Join(",", new[] { 1000, 2000, 3000, 4000 }.Select(amount =>
                "{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":" + amount + "}}")) + "]}");
            // The balance comes from the session scope. It is set to 1000 on the host so the later
            // change can be detected.
            var balance = _session.Resolve<BRITEVEX.Contracts.Balance.IBalance>();
            _app.Host.Run(() => balance.SetRealBalance(1000));
            var island = OpenIsland("Open");

            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandPrizeView>(island)._btnOpen.Tap());
            BRITEVEX.Saga.View.CollectReward.SagaCollectRewardRewardPopup popup = null;
            // popup is captured by the polled lambda so its close button can be tapped next.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.CollectReward.SagaCollectRewardRewardPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            // The popup has room for three of them; closing it credits all four.
            _app.Host.Run(() => popup._btnClose.Tap());

            // Waits for any change from 1000 before checking the exact total.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => balance.RealBalance) != 1000);
            // Worked example: 1000 at the start + 1000 + 2000 + 3000 + 4000 = 11000. If any one of
            // the four rewards were left out, the total would fall short of 11000.
            Assert.Equal(11000, _app.Host.Run(() => balance.RealBalance));
        }

        [Fact]
        public void TheWidgetInAnotherMachineTakesThePlayerToTheSagasMapAndIsland()
        {
            // Only the world is stored. This test opens no island itself.
            StoreWorld();
            // The player goes into a machine: the saga's machine controllers answer its widget host.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);
            var bus = _app.Resolve<IEventBusService>();
            // Receives the widget the saga registers in answer to the request.
            var registrator = new Registrator();
            FeatureLogin.WaitUntil(() =>
            {
                // The request is republished on every poll because an early publish may go
                // unanswered. Wait(1000) reports whether a widget arrived within a second of this
                // attempt.
                _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                    _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.Saga }, WidgetFlow.MAIN, 42)));
                return registrator.Widget.Task.Wait(1000);
            });
            var closed = false;
            // Subscribed before the touch so the CloseMachine event cannot be missed. Leaving the
            // using block ends the subscription.
            using (_app.Host.Run(() => bus.SubscribeSimple("BRITEVEX.Machines", "CloseMachine", () => closed = true)))
            {
                // An UpEvent on the widget button stands for the player's tap. Task.Result does
                // not block here because the wait above already saw the task complete.
                _app.Host.Run(() => registrator.Widget.Task.Result._sagaWidgetBtn.Touch(new Monosyne.Events.UpEvent()));

                // The machine is closed and the saga opens on its map and island.
                FeatureLogin.WaitUntil(() => closed);
                // Polled until the navigation type reads MapAndIsland.
                FeatureLogin.WaitUntil(() => Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing).NavigationType ==
                    (int)SagaNavigationType.MapAndIsland);
            }
        }

        [Fact]
        public void TwoWidgetRequestsOfTheMachineGetOneSagaWidget()
        {
            StoreWorld();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);
            var bus = _app.Resolve<IEventBusService>();
            var registrator = new Registrator();

            // The machine's widget host asks twice at once, before the saga's info has come.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    // Both publishes run back to back in a single host call, so the second request
                    // comes in before the first has been answered.
                    for (var i = 0; i < 2; i++)
                        bus.Publish("Widgets", "GetWidgetContent", new GetWidgetRequest(
                            _app.Resolve<IObservableViewContext>().ViewContext, registrator, new[] { WidgetType.Saga }, WidgetFlow.MAIN, 42));
                });
                return registrator.Widget.Task.Wait(1000);
            });

            // Waits one more second so that a late second registration would be counted before the
            // check.
            _app.Host.Idle(1000);
            // Registered counts every RegisterWidget call, while Widget keeps only the first view.
            Assert.Equal(1, registrator.Registered);
        }

        [Fact]
        public void AnIslandExpiringWhileItsMachineIsPlayedClosesTheMachineForTheCollect()
        {
            // The island's info is read when it opens: it expires 3.6 s later (its ttl is in ms).
            OpenIsland("Locked");
            var closed = false;
            // Subscribed before the application state changes, so an early close is not missed.
            using (_app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Machines", "CloseMachine", () => closed = true)))
            {
                // The player goes into the island's machine: its countdown runs there.
                _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);

                // No tap or request follows the switch to the machine, so the close has to come
                // from the island's countdown.
                FeatureLogin.WaitUntil(() => closed);
                // Once the machine is closed, the saga's navigation is set to Collect.
                Assert.Equal((int)SagaNavigationType.Collect, Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing).NavigationType);
            }
        }

        [Fact]
        public void AnIslandsMachineStepShowsItsTasksProgressInTheMachinesPanelAndItsMissionCompleted()
        {
            // OpenMachinePanel stores task t-1 with goal 50 and state 20, which gives the starting
            // 20/50.
            var panel = OpenMachinePanel();
            // Reads the first amount text of the panel's progress item on the host each time it is
            // called.
            Func<string> progress = () => _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.Saga.View.Panel.SagaPanelProgressItemView>(panel.Content)._amountBalanceamountProgressTxt.First().TextRenderer.Text);
            Assert.Equal("20/50", progress());

            // A spin's progress on the task's rule is pushed: the panel shows it.
            _server.Push("messaging", "{\"id\":\"g1\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{\"ruleId\":\"r-1\",\"laneId\":\"l-1\"," +
                "\"goalAchieved\":false,\"userState\":\"{\\\"entries\\\":[{\\\"propertyName\\\":\\\"value\\\",\\\"value\\\":30}]}\"}}");
            // ruleId r-1 and laneId l-1 match the stored task, and the entry value 30 replaces 20.
            // userState is itself JSON, escaped as a string inside the payload.
            FeatureLogin.WaitUntil(() => progress() == "30/50");

            // The server tells the task achieved: the mission completed popup is shown.
            _server.Push("messaging", "{\"id\":\"t1\",\"type\":\"" + BRITEVEX.Saga.Service.SagaService.SagaTaskCompletedMessage +
                "\",\"payload\":{\"taskId\":\"t-1\"}}");
            // taskId t-1 is the task in the machine step's taskRewards and in the milestone's
            // progress.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaMissionCompletedPopup>(
                _app.Resolve<IObservableViewContext>().ViewContext.View)) != null);
        }

        [Fact]
        public void ATaskAchievedThatIsNotInTheMachinesStepShowsNoMissionCompleted()
        {
            OpenMachinePanel();
            // A concurrent queue, because the TaskAchieved handler may run on a thread other than
            // the test's.
            var achieved = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Subscribed on the session's saga service so the test knows when the t-9 message has
            // been handled, not just sent.
            _session.Resolve<BRITEVEX.Saga.Service.ISagaService>().TaskAchieved += task => achieved.Enqueue(task.TaskId);
            Func<bool> popupShown = () => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaMissionCompletedPopup>(
                _app.Resolve<IObservableViewContext>().ViewContext.View)) != null;

            // The server tells a task achieved that the step does not have: its mission is not completed.
            _server.Push("messaging", "{\"id\":\"t9\",\"type\":\"" + BRITEVEX.Saga.Service.SagaService.SagaTaskCompletedMessage +
                "\",\"payload\":{\"taskId\":\"t-9\"}}");
            FeatureLogin.WaitUntil(() => achieved.Contains("t-9"));
            // Waits 1.5 s after the event, giving a popup time to appear before the test asserts
            // that none did.
            _app.Host.Idle(1500);
            Assert.False(popupShown());

            // The step's own task achieved completes it.
            _server.Push("messaging", "{\"id\":\"t1\",\"type\":\"" + BRITEVEX.Saga.Service.SagaService.SagaTaskCompletedMessage +
                "\",\"payload\":{\"taskId\":\"t-1\"}}");
            // The same check now succeeds once the step's own task t-1 is pushed, which shows the
            // earlier absence came from the task id.
            FeatureLogin.WaitUntil(popupShown);
        }

        [Fact]
        public void ATasksGoalReachedDuringASpinWhoseBonusGoesOnInFreeSpinsIsShownInThePanel()
        {
            var panel = OpenMachinePanel();
            Func<string> progress = () => _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.Saga.View.Panel.SagaPanelProgressItemView>(panel.Content)._amountBalanceamountProgressTxt.First().TextRenderer.Text);
            var bus = _app.Resolve<IEventBusService>();
            var started = false;
            // Subscribed before the spin starts so the panel's animation start is caught.
            using (_app.Host.Run(() => bus.SubscribeSimple("SagaTopicInternal", "UpdatePanelAnimationStarted", () => started = true)))
            {
                // The player spins and the spin's bonus runs; meanwhile the task's goal is pushed as reached, and the panel
                // waits for the spin to end.
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"));
                // This context differs from the one below only in its third argument: true here,
                // false there.
                _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                    new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, true, false, false, false, true)));
                _server.Push("messaging", "{\"id\":\"g1\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{\"ruleId\":\"r-1\",\"laneId\":\"l-1\"," +
                    "\"goalAchieved\":true,\"userState\":\"{\\\"entries\\\":[{\\\"propertyName\\\":\\\"value\\\",\\\"value\\\":50}]}\"}}");
                // started means the panel has begun its update. The text is then still 20/50, so
                // the reached goal is held back while the spin's bonus runs.
                FeatureLogin.WaitUntil(() => started);
            }
            Assert.Equal("20/50", progress());

            // The bonus goes on in free spins, then the slot is idle: the panel shows the goal reached.
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted"));
            // FreeSpinStarted comes first, then this context. Only after both does 50/50 show.
            _app.Host.Run(() => bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated",
                new BRITEVEX.EventBusExtensions.Slots.SlotActivityContext(false, false, false, false, false, false, true)));
            FeatureLogin.WaitUntil(() => progress() == "50/50");
        }

        [Fact]
        public void TheLobbyIconsDataIsAnsweredWithTheSagasTimeAndArt()
        {
            StoreWorld();

            // The lobby's icon asks the saga for its data: the saga's time left and art, leading to the world map.
            SagaLobbyIconParameters icon = null;
            // Retried until the saga answers with non-null data.
            FeatureLogin.WaitUntil(() => (icon = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<SagaLobbyIconParameters>(
                "BRITEVEX.Saga", "GetSagaIconData", UnitSerializable.Nothing)).GetAwaiter().GetResult()) != null);
            // TTL 3600 and asset saga-w1 come from the saga/saga/info reply that StoreWorld
            // stores. The image key and the navigation target are checked as literals.
            Assert.Equal((3600L, "saga-w1", "lobbyIconImage", BRITEVEX.Saga.SagaContext.Global), (icon.TTL, icon.AssetId, icon.ImageAssetKey, icon.NavigationTarget));
        }

        [Fact]
        public void TheWorldMapShowsTheWelcomeTutorialTheServiceOffersAndProceedsIt()
        {
            StoreWorld();
            StoreAssets(("saga-w1", "worldMapConfig", 3, WorldMap));
            // Replaces the constructor's empty list, so the tutorial service offers the welcome
            // step.
            _server.Store("tutorials", "{\"available\":[\"saga_tutorial.welcome\"]}");
            // The reply for the proceed call: no next tutorial and no step rewards.
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            FeatureLogin.WaitUntil(() => Request<SagaNavigationParameters>("GetNavigationType", UnitSerializable.Nothing) != null);

            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestSafe<UnitSerializable>("BRITEVEX.Saga", "OpenSagaScreen",
                new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.Map }));

            // A player with no saga points yet is welcomed on the map; the step is proceeded at the tutorial service.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.Tutorial.View.World.SagaTutorialWelcomeView>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View)) != null);
            // Waits for exactly one proceed call, and Single below reads its body.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
            // The body is unescaped first because the tutorial key may arrive URL-encoded.
            Assert.Contains("saga_tutorial.welcome", Uri.UnescapeDataString(_server.RequestsTo("public/v2/proceed").Single().Body));
        }

        [Fact]
        public void AnIslandWithStarsShowsTheStarsCollectedTutorialTheServiceOffers()
        {
            // Stored before OpenIsland, whose island info has totalSagaPoints 3 and a machine step
            // with 3 current points.
            _server.Store("tutorials", "{\"available\":[\"saga_tutorial.stars_collected\"]}");
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");

            // The island has 3 stars: its tutorial shows where they are collected, and the step is proceeded.
            OpenIsland("Locked");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.Tutorial.View.Island.SagaTutorialStarsCollectedView>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View)) != null);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Count == 1);
            Assert.Contains("saga_tutorial.stars_collected", Uri.UnescapeDataString(_server.RequestsTo("public/v2/proceed").Single().Body));
        }

        [Fact]
        public void AProgressBoosterOfferedInTheMachinesPanelIsBoughtWithTheSecondCurrency()
        {
            // The booster is offered for purchase, so the panel shows a price taken from the
            // payment page.
            _server.Store("mission_boosters/saga/info", "[{\"type\":\"progressMultiplier\",\"status\":\"AvailableForPurchase\"}]");
            // One card with cost 25 in currency 2 and page attribute 640. The price text 25 and
            // the page_attribute_id in the buy body both trace back to it.
            _server.Store("payment_pages/IslandMissionProgressBoosterPack", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":" +
                "[{\"pageAttributeId\":640,\"paymentPageId\":9,\"cost\":25,\"currencyId\":2}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            var panel = OpenMachinePanel();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._priceTxt.TextRenderer.Text) == "25");

            // The player buys it: paid with the second currency, the booster runs for its spins.
            _server.Store("mission_boosters/saga/info", "[{\"type\":\"progressMultiplier\",\"status\":\"Active\",\"data\":{\"rule\":" +
                "{\"laneId\":\"l-1\",\"goal\":{\"target\":10},\"state\":{\"progress\":0,\"eventsCount\":0}}}}]");
            // Before the tap, the info is switched to Active with goal target 10. The spins-left
            // text 10 can only come from this second reply, so seeing it shows the info was read
            // again after the buy.
            _app.Host.Run(() => panel._buyButton.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => panel._spinsLeftValue.TextRenderer.Text) == "10");
            // Unescaped before searching for the form fields, and Assert.Single checks there was
            // one buy.
            var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
            Assert.Contains("page_attribute_id=640", buy);
            Assert.Contains("source=SagaTaskProgressBooster", buy);
        }

        /// <summary>Plays the island's machine step: the saga launches its machine (15, an adventure room), which the program
        /// loads; once it is shown, the machine's left side bar asks for its panels: the saga's panel.</summary>
        private BRITEVEX.Saga.View.Panel.SagaPanelView OpenMachinePanel()
        {
            // Adventure id 15 matches machineId 15 of the island's machine step.
            _server.Store("adventures", "[{\"id\":15,\"name\":\"Isle\",\"isAdventureRoom\":true,\"resourceId\":15,\"isV3\":true}]");
            // Mission m-1 and milestone ms-1 match the machine step's stepData. The task's rule
            // r-1 and lane l-1 are what the GoalProgressed pushes name, and its goal 50 with state
            // 20 gives the panel's 20/50.
            _server.Store("saga/missions/m-1/milestones/ms-1/progress", "{\"tasks\":[{\"ruleId\":\"r-1\",\"taskId\":\"t-1\",\"laneId\":\"l-1\"," +
                "\"status\":\"ACTIVE\",\"goal\":{\"values\":[{\"propertyName\":\"value\",\"value\":50}]},\"state\":{\"entries\":[{\"propertyName\":\"value\",\"value\":20}]}}]}");
            // Points the dynamic config's video slots path at _server under slots/.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // An empty message list as the reply for the trigger call.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            // The island view has to exist before its machine step button can be tapped in the
            // launch callback below.
            var island = OpenIsland("Locked");

            // The player plays the island's machine step: its machine is launched and loads.
            Machine15.Load(_app, _server, _session, launch: _ => FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandMachineView>(island)._btnMachine.Tap());

            BRITEVEX.Saga.View.Panel.SagaPanelView panel = null;
            // Polled until the saga's panel is present in the machine's view.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Panel.SagaPanelView>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            return panel;
        }

        /// <summary>
        /// A minimal registrator that counts registrations and hands the first registered view to
        /// the test.
        /// </summary>
        private sealed class Registrator : BRITEVEX.Widgets.API.IWidgetRegistrator
        {
            /// <summary>
            /// Completes with the first registered view. The as cast completes it with null if that
            /// view is not a SagaWidgetView.
            /// </summary>
            public readonly System.Threading.Tasks.TaskCompletionSource<BRITEVEX.Saga.View.Widget.SagaWidgetView> Widget =
                new System.Threading.Tasks.TaskCompletionSource<BRITEVEX.Saga.View.Widget.SagaWidgetView>();
            /// <summary>
            /// A public field so that Interlocked can take it by ref.
            /// </summary>
            public int Registered;

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : BRITEVEX.Widgets.API.WidgetModelBase
                where TView : BRITEVEX.Widgets.API.WidgetViewBase<TModel>
            {
                // Interlocked, because registrations may come from threads other than the test's.
                System.Threading.Interlocked.Increment(ref Registered);
                // TrySetResult does not throw on an already completed task, so a second
                // registration shows up only in Registered.
                Widget.TrySetResult(view as BRITEVEX.Saga.View.Widget.SagaWidgetView);
            }

            /// <summary>
            /// Unregistration leaves both the count and the task as they are.
            /// </summary>
            public void UnregisterWidget(BRITEVEX.Widgets.API.WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// Instance shortcut that passes this test's app and server.
        /// </summary>
        private BRITEVEX.Saga.View.Island.SagaIslandView OpenIsland(string prizeStatus) => OpenIsland(_app, _server, prizeStatus);

        /// <summary>Opens the world's first island from the map, its prize step (after its machine, with the given stars) in the given status and type.</summary>
        internal static BRITEVEX.Saga.View.Island.SagaIslandView OpenIsland(TestApp app, GameServerStandIn server, string prizeStatus, string prizeType = "Prize", int machineStars = 3)
        {
            // The world is stored first, because the island is reached from the world's info.
            StoreWorld(server);
            // Island i1: s1 is an Open Machine step linking to s2, with machine 15, mission m-1,
            // milestone ms-1, machineStars of 10 saga points and task t-1. s2 is the prize step
            // with reward p1, taking its type and status from the arguments. The ttl 3600 is the
            // lifetime the expiry test waits on.
            server.Store("saga/world/w1/island/i1/info", "{\"assetId\":\"saga-i1\",\"ttl\":3600,\"totalSagaPoints\":3,\"featureKey\":\"saga\",\"steps\":[" +
                "{\"stepId\":\"s1\",\"type\":\"Machine\",\"status\":\"Open\",\"stepLinks\":[\"s2\"],\"stepData\":{\"machineId\":15,\"missionId\":\"m-1\",\"milestoneId\":\"ms-1\",\"sagaPointsInfo\":{\"currentSagaPoints\":" + machineStars + ",\"sagaPointsGoal\":10}," +
                "\"taskRewards\":[{\"amount\":2,\"status\":\"IN_PROGRESS\",\"taskId\":\"t-1\",\"taskIndex\":0}]}}," +
                "{\"stepId\":\"s2\",\"type\":\"" + prizeType + "\",\"status\":\"" + prizeStatus + "\",\"stepLinks\":[],\"stepData\":{\"rewardId\":\"p1\",\"sagaPointsInfo\":{\"currentSagaPoints\":0,\"sagaPointsGoal\":0},\"taskRewards\":[]}}]}");
            // A small body served at cdn/island.png for the three image assets.
            server.Store("cdn/island.png", "PNG");
            // Two packs: saga-w1 with the map config, and saga-i1 with the step positions (s1 at x
            // 100, s2 at x 400), a background and one image per step. TrimEnd avoids a double
            // slash in the image urls.
            StoreAssets(server, ("saga-w1", "worldMapConfig", 3, WorldMap), ("saga-i1", "stepsConfigs", 3,
                "{\"configs\":[{\"stepId\":\"s1\",\"positionX\":100,\"positionY\":100},{\"stepId\":\"s2\",\"positionX\":400,\"positionY\":100}]}"),
                ("saga-i1", "background", 2, server.BaseUrl.TrimEnd('/') + "/cdn/island.png"),
                ("saga-i1", "step_s1", 2, server.BaseUrl.TrimEnd('/') + "/cdn/island.png"),
                ("saga-i1", "step_s2", 2, server.BaseUrl.TrimEnd('/') + "/cdn/island.png"));
            // Waits until the saga answers before asking it to open.
            FeatureLogin.WaitUntil(() => Request<SagaNavigationParameters>(app, "GetNavigationType", UnitSerializable.Nothing) != null);

            // Asks for the last available island. With the world above, that is i1.
            app.Host.Run(() => app.Resolve<IEventBusService>().PublishRequestSafe<UnitSerializable>("BRITEVEX.Saga", "OpenSagaScreen",
                new SagaNavigationParameters { NavigationType = (int)SagaNavigationType.LastAvailableIsland }));

            BRITEVEX.Saga.View.Island.SagaIslandView island = null;
            FeatureLogin.WaitUntil(() => (island = app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandView>(app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            return island;
        }

        /// <summary>
        /// Map height 768, with islands i1 at x 100 and i2 at x 600, both at y 200. The world map
        /// test compares the x ratio, 6.
        /// </summary>
        internal const string WorldMap = "{\"height\":768,\"islands\":[{\"islandId\":\"i1\",\"x\":100,\"y\":200},{\"islandId\":\"i2\",\"x\":600,\"y\":200}]}";

        private void StoreWorld() => StoreWorld(_server);

        internal static void StoreWorld(GameServerStandIn server)
        {
            // The saga points to world w1 and asset pack saga-w1 with ttl 3600, the TTL the lobby
            // icon test expects.
            server.Store("saga/saga/info", "{\"ttl\":3600,\"worldConfigId\":\"w1\",\"assetId\":\"saga-w1\"}");
            // Lists i1 at index 0 as Unlocked and i2 at index 1 as Locked.
            server.Store("saga/world/w1/info", "{\"worldConfigId\":\"w1\",\"assetId\":\"saga-w1\",\"islands\":[" +
                Island("i1", 0, "Unlocked") + "," + Island("i2", 1, "Locked") + "]}");
        }

        private void StoreAssets(params (string pack, string name, int type, string data)[] assets) => StoreAssets(_server, assets);

        /// <summary>
        /// Groups the tuples by pack into one JSON array, each pack written as {id, data:[{name,
        /// type, data}]}, with packs in order of first appearance. For example, OpenIsland's five
        /// tuples become two packs: saga-w1 with one entry and saga-i1 with four. Type numbers are
        /// passed through as given.
        /// </summary>
        internal static void StoreAssets(GameServerStandIn server, params (string pack, string name, int type, string data)[] assets) =>
            server.Store("assets", new JArray(assets.GroupBy(a => a.pack).Select(pack => new JObject
            {
                ["id"] = pack.Key,
                ["data"] = new JArray(pack.Select(a => new JObject { ["name"] = a.name, ["type"] = a.type, ["data"] = a.data }))
            })).ToString());

        /// <summary>
        /// JSON for one world island: entry type Map, ttl 3600, no links or bundles, and 0 of 10
        /// saga points, which gives the welcome tutorial test a player with no points yet.
        /// </summary>
        private static string Island(string id, int index, string status) =>
            "{\"islandId\":\"" + id + "\",\"index\":" + index + ",\"status\":\"" + status + "\",\"entryType\":\"Map\",\"ttl\":3600," +
            "\"links\":[],\"availableBundles\":[],\"sagaPointsInfo\":{\"currentSagaPoints\":0,\"sagaPointsGoal\":10}}";

        /// <summary>
        /// Instance shortcut that uses this test's app.
        /// </summary>
        private T Request<T>(string name, IFastSerializable data) where T : class, IFastDeserializable, new() => Request<T>(_app, name, data);

        /// <summary>
        /// Publishes a request on the BRITEVEX.Saga topic on the host and blocks until the reply
        /// arrives. The tests read a null result as not answered yet and poll until it is not null.
        /// </summary>
        internal static T Request<T>(TestApp app, string name, IFastSerializable data) where T : class, IFastDeserializable, new() => app.Host.Run(() =>
            app.Resolve<IEventBusService>().PublishRequestSafe<T>("BRITEVEX.Saga", name, data)).GetAwaiter().GetResult();

        public void Dispose()
        {
            // The session is disposed on the host, before the app that holds it.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // The settings are cleared so the next test does not inherit this test's root and url.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Recursive delete. An IOException, for example from a file still held open, is
            // ignored so that cleanup cannot fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
