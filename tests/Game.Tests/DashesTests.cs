/*
 * Drives the dashes feature end to end in the started program. Each test sets the server's stored
 * answers and pushed messages, signs in with the dashes features and moves the app to the lobby or
 * a machine. It then acts through the event bus or by tapping views, and waits for the views or
 * server requests that should follow. SignIn, Find and OpenArena do their work on the app's host.
 * StoreARunningChallenge and PushPointsPastTheMilestone are internal static so other test classes
 * can reuse the same challenge data and milestone push. Several steps send their message again
 * each round of FeatureLogin.WaitUntil until the app reacts.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem;
using BRITEVEX.Dashes.Contracts;
using BRITEVEX.Dashes.MachineIcon.View;
using BRITEVEX.Dashes.RegularChallenges.View.Arena;
using BRITEVEX.Dashes.Rewards.View;
using BRITEVEX.Dashes.View.Arena;
using BRITEVEX.EventBusExtensions.Params.MachineBottomPanel;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's dashes (the challenges arena) in the started program, for a player whose features have the dashes: its
    /// starter runs in the signed-in session, and in the lobby its controllers answer "BRITEVEX.Dashes"'s requests from
    /// the challenges services on the server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class DashesTests : IDisposable
    {
        /// <summary>
        /// A fresh temp content root for each test instance, handed to the app through the
        /// environment and removed in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "dashes-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public DashesTests()
        {
            // Both settings must be in the environment before TestApp.Start reads them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private void SignIn(params GameFeatureString[] features)
        {
            // Blocks on the asynchronous login, then sets the lobby state on the app's host so the
            // lobby's controllers can answer requests.
            _session = FeatureLogin.LogIn(_app, _server, features).GetAwaiter().GetResult();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        /// <summary>
        /// Searches the current view tree on the host for a node of type T, matched by id when one
        /// is given. The callers treat null as not shown yet.
        /// </summary>
        private T Find<T>(string id = null) where T : Monosyne.Scene.V3.AbstractNode => _app.Host.Run(() =>
            FeatureLogin.Find<T>(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View, id));

        private void SignInWithARunningChallenge(params GameFeatureString[] features)
        {
            StoreARunningChallenge(_server);
            // Dashes always comes first, ahead of any extra features the test adds.
            SignIn(new[] { GameFeatureString.Dashes }.Concat(features).ToArray());
        }

        /// <summary>
        /// The player's dashes as the server gives them at sign-in: one running challenge (achievement a1, its goal g-1 at
        /// 10 of 100, rewarding bundle b1's coins, its texts in asset pack dash-1) and the points bar's state pushed.
        /// </summary>
        internal static void StoreARunningChallenge(GameServerStandIn server, int status = 2)
        {
            // The goal and user state are JSON strings inside JSON, hence the escaped quotes.
            // Target 100 and progress 10 are what the arena shows as 10/100.
            server.Store("achievementInfoList", "[{\"achievementId\":\"a1\",\"goalInfoList\":[{\"guid\":\"g-1\",\"status\":\"ACTIVE\"," +
                "\"goal\":\"{\\\"target\\\":100}\",\"userState\":\"{\\\"progress\\\":10}\"}]}]");
            server.Store("bundles", "[{\"id\":\"b1\",\"name\":\"Coins\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            // The description's [target] placeholder is filled from the goal, which gives "Win 100
            // coins".
            server.Store("assets", "[{\"id\":\"dash-1\",\"data\":[{\"name\":\"challenge_description\",\"type\":1,\"data\":\"Win [target] coins\"}]}]");
            // Status defaults to the running challenge's 2. The start test passes 1 for a
            // challenge still to be started.
            server.Push("messaging", "{\"id\":\"c1\",\"type\":\"challenges\",\"payload\":{\"ttl\":3600000,\"expiry\":\"e1\",\"challenges\":[" +
                "{\"id\":1,\"order\":1,\"status\":" + status + ",\"assetKeys\":[\"dash-1\"],\"achievementId\":\"a1\",\"rewardId\":\"\",\"bundleId\":\"b1\"}]}}");
            // The bar at 150 points, with free milestones at 100 (r-1) and 300 (r-2). The first is
            // already passed; the second is the one PushPointsPastTheMilestone crosses.
            server.Push("messaging", "{\"id\":\"p1\",\"type\":\"dash-points-state-v2\",\"payload\":{\"points\":150,\"ttl\":3600000," +
                "\"purchased\":false,\"assetId\":\"bar-1\",\"rewards\":[{\"points\":100,\"bundle\":\"b1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-1\"}," +
                "{\"points\":300,\"bundle\":\"b1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-2\"}]}}");
        }

        /// <summary>The lobby's dashes icon asks for the arena (the request is answered once the arena closes).</summary>
        private DashesArenaScreen OpenArena()
        {
            // The publish returns null until something answers the request, so it is retried.
            // Because of the &&, the view is searched only after an answer, and arena stays unset
            // until both hold.
            DashesArenaScreen arena = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<IEventBusService>()
                .PublishRequestWithoutResponseSafe("BRITEVEX.Dashes", "OpenDashesArena", new OpenDashesArenaDto())) != null &&
                (arena = Find<DashesArenaScreen>()) != null);
            return arena;
        }

        [Fact]
        public void TheArenaOpensWithTheRunningChallenge()
        {
            SignInWithARunningChallenge();

            OpenArena();

            DashesRegularChallengeArenaView challenge = null;
            FeatureLogin.WaitUntil(() => (challenge = Find<DashesRegularChallengeArenaView>()) != null);
            // Both texts are read on the host in one call.
            Assert.Equal(("Win 100 coins", "10/100"), _app.Host.Run(() => (challenge._missionTxt.TextRenderer.Text, challenge._percentageTxt.TextRenderer.Text)));
        }

        [Fact]
        public void AChallengeReadyToStartInTheLobbyIsStartedOnTheServerAndShownRunning()
        {
            // The start endpoint answers with the challenge now running, so the arena later shows
            // its progress.
            _server.Store("challenges/start", "{\"ttl\":3600000,\"expiry\":\"e1\",\"challenges\":[{\"id\":1,\"order\":1,\"status\":2," +
                "\"assetKeys\":[\"dash-1\"],\"achievementId\":\"a1\",\"rewardId\":\"\",\"bundleId\":\"b1\"}]}");
            // Status 1 at sign-in is what makes the lobby start the challenge itself.
            StoreARunningChallenge(_server, 1);
            SignIn(GameFeatureString.Dashes);

            FeatureLogin.WaitUntil(() => _server.RequestsTo("challenges/start").Any());
            // The start request names the challenge's id, 1, in its body.
            Assert.Contains("challenges=1", Assert.Single(_server.RequestsTo("challenges/start")).Body);
            OpenArena();
            DashesRegularChallengeArenaView challenge = null;
            // Waits until the view shows 10/100, the progress of the challenge that the start
            // answer returned.
            FeatureLogin.WaitUntil(() => (challenge = Find<DashesRegularChallengeArenaView>()) != null &&
                _app.Host.Run(() => challenge._percentageTxt.TextRenderer.Text) == "10/100");
        }

        [Fact]
        public void TheArenaShowsTheMomentumProgressPushedToIt()
        {
            // The momentum feature is added beside Dashes.
            SignInWithARunningChallenge(GameFeatureString.DashMomentum);
            // The momentum's state is pushed (its service asks the server only on its first poll).
            _server.Push("messaging", "{\"id\":\"mo-1\",\"type\":\"dashes.momentum\",\"payload\":{\"multiplier\":1.5,\"progress\":7,\"purchased\":false," +
                "\"ttl\":3600000,\"multipliers\":[{\"multiplier\":1.5,\"target\":5,\"purchasable\":false},{\"multiplier\":2,\"target\":10,\"purchasable\":true}]}}");

            OpenArena();

            BRITEVEX.Dashes.Momentum.View.Arena.DashesMomentumArenaView momentum = null;
            FeatureLogin.WaitUntil(() => (momentum = Find<BRITEVEX.Dashes.Momentum.View.Arena.DashesMomentumArenaView>()) != null &&
                _app.Host.Run(() => momentum._momentumIndicationTxt.TextRenderer.Text) == "7");
            // No info request was made, so the arena's momentum came from the pushed state alone.
            Assert.Empty(_server.RequestsTo("dashes_momentum/info"));
        }

        [Fact]
        public void PointsPastAMilestoneOpenTheArenaOnItsRewards()
        {
            SignInWithARunningChallenge();

            // A spin's points take the bar from 150 past its 300-point milestone (the bar state is pushed again first, for
            // the bar's watcher to start from 150 once it is listening).
            var arena = PushPointsPastTheMilestone(_server, () => Find<DashesArenaScreen>());

            // Crossing the milestone switches the arena to its rewards state.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => arena.IsScreenStateRewards));
        }

        /// <summary>Pushes the bar's points from 150 to 320 (past its 300-point milestone) until the arena is shown.</summary>
        internal static DashesArenaScreen PushPointsPastTheMilestone(GameServerStandIn server, Func<DashesArenaScreen> find)
        {
            DashesArenaScreen arena = null;
            FeatureLogin.WaitUntil(() =>
            {
                // Both pushes get new ids every round, so each round's messages differ from the
                // last. The 150 gives the watcher a starting point below 300 before 320 crosses
                // it.
                server.Push("messaging", "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"dash-points-update\",\"payload\":{\"points\":150}}");
                server.Push("messaging", "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"dash-points-update\",\"payload\":{\"points\":320}}");
                // Gives the app time to handle the pushes before the arena is looked for.
                System.Threading.Thread.Sleep(300);
                return (arena = find()) != null;
            });
            return arena;
        }

        [Fact]
        public void ASpinsProgressMovesTheMachineIcon()
        {
            SignInWithARunningChallenge();
            // A machine state instead of the lobby, because the icon lives in the machine's bottom
            // panel.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);

            // The machine's bottom panel asks the features for its placeholder's content: the dashes icon.
            DashesMachineIcon icon = null;
            FeatureLogin.WaitUntil(() =>
            {
                // The request carries a callback that receives the placeholder content. It is
                // published again until an icon arrives showing the challenge's progress of 10.
                _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:BottomPanel", "GetBottomPanelPlaceHolderContent",
                    new GetBottomPanelPlaceHolderContentRequest(content => icon = (DashesMachineIcon)content)));
                return icon != null && _app.Host.Run(() => icon.CurrentProgress) == 10;
            });

            // The rule engine tells of the challenge's goal after a spin.
            _server.Push("messaging", "{\"id\":\"g1\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{\"packageId\":\"achievements_daily\"," +
                "\"laneId\":\"g-1\",\"userState\":\"{\\\"progress\\\":40,\\\"eventsCount\\\":3}\",\"goal\":\"{\\\"target\\\":100}\",\"ruleEngineNotificationTs\":5}}");

            // The laneId g-1 matches the challenge's goal guid, so progress 40 of the target 100
            // becomes the icon's new progress.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => icon.CurrentProgress) == 40);
        }

        [Fact]
        public void AFailedChallengesSpinsAreExtendedWithGemsFromItsTooltipInAMachine()
        {
            // One coin option, whose pageAttributeId 77 must come back in the gem purchase's body.
            _server.Store("payment_pages/DASHING_SPIN", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":6," +
                "\"pageAttributeId\":77,\"paymentPageId\":9,\"cost\":20,\"currencyId\":2}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Purchased\"}");
            // The running challenge has failed (out of spins), and may be extended.
            StoreARunningChallenge(_server);
            // Pushed after the running challenge, so the latest challenges message shows it failed
            // (status 4) and extendable.
            _server.Push("messaging", "{\"id\":\"c2\",\"type\":\"challenges\",\"payload\":{\"ttl\":3600000,\"expiry\":\"e1\",\"challenges\":[" +
                "{\"id\":1,\"order\":1,\"status\":4,\"extendable\":true,\"assetKeys\":[\"dash-1\"],\"achievementId\":\"a1\",\"rewardId\":\"\",\"bundleId\":\"b1\"}]}}");
            SignIn(GameFeatureString.Dashes);
            // The tooltip is used from a machine, so the state is switched away from the lobby.
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);

            // The machine's icon, showing the failed challenge at 80%, has its offer prepared, then is tapped for the tooltip.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestWithoutResponseSafe("BRITEVEX.Dashes.RegularChallenges",
                "PrepareExtendedSpinsPaymentPageData", new BRITEVEX.Dashes.RegularChallenges.Contracts.ExtendedSpinsPageRequestDto { Progress = 80 })) != null &&
                _server.RequestsTo("payment_pages/DASHING_SPIN").Any());
            BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip.DashesRegularChallengesExtendedSpinsTooltip tooltip = null;
            // HandleExtendedSpins carries the tap position. It is retried until it is answered and
            // the tooltip is in the view.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequestWithoutResponseSafe("BRITEVEX.Dashes.RegularChallenges",
                "HandleExtendedSpins", new BRITEVEX.Dashes.RegularChallenges.Contracts.ExtendedSpinsRequestDto { X = 10, Y = 20 })) != null &&
                (tooltip = Find<BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip.DashesRegularChallengesExtendedSpinsTooltip>()) != null);
            _app.Host.Run(() => tooltip._playForGemsBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Any());
            // The purchase names the prepared option's page attribute, 77.
            Assert.Contains("page_attribute_id=77", _server.RequestsTo("second_currency/buy").Single().Body);
        }

        [Fact]
        public void AChallengeFinishedInAMachineHasItsRewardCollectedAndShown()
        {
            // Collect answers with the coin reward, and active lists rc-1 against bundle b1.
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");
            _server.Store("active", "[{\"rewardId\":\"rc-1\",\"bundleId\":\"b1\"}]");
            SignInWithARunningChallenge();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);

            // A spin finishes the challenge: the server tells of it with its reward (again, until the machine's flows have it).
            FeatureLogin.WaitUntil(() =>
            {
                // Status 3 with reward rc-1 marks the finished challenge. Each round uses a new
                // message id, so every repeat is a new message.
                _server.Push("messaging", "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"challenges\",\"payload\":{\"ttl\":3600000,\"expiry\":\"e1\",\"challenges\":[" +
                    "{\"id\":1,\"order\":1,\"status\":3,\"assetKeys\":[\"dash-1\"],\"achievementId\":\"a1\",\"rewardId\":\"rc-1\",\"bundleId\":\"b1\"}]}}");
                System.Threading.Thread.Sleep(300);
                return Find<DashesCollectPopup>() != null;
            });
            // Although it was pushed several times, the reward is collected once.
            Assert.Contains("rewardId=rc-1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        [Fact]
        public void AChallengeFinishedInAMachineIsCollectedOnceWhenTheServerTellsOfItTwiceAtOnce()
        {
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");
            _server.Store("active", "[{\"rewardId\":\"rc-1\",\"bundleId\":\"b1\"}]");
            SignInWithARunningChallenge();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Machine);

            // The server tells of the finished challenge twice in a row (again, until the machine's flows have it).
            FeatureLogin.WaitUntil(() =>
            {
                // Two identical finish messages back to back, differing only in their ids.
                for (var i = 0; i < 2; i++)
                    _server.Push("messaging", "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"challenges\",\"payload\":{\"ttl\":3600000,\"expiry\":\"e1\",\"challenges\":[" +
                        "{\"id\":1,\"order\":1,\"status\":3,\"assetKeys\":[\"dash-1\"],\"achievementId\":\"a1\",\"rewardId\":\"rc-1\",\"bundleId\":\"b1\"}]}}");
                System.Threading.Thread.Sleep(300);
                return Find<DashesCollectPopup>() != null;
            });
            // Leaves time for any second collect to reach the server before the requests are
            // counted.
            System.Threading.Thread.Sleep(1000);
            Assert.Contains("rewardId=rc-1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        [Fact]
        public void AFinishedSuperChallengeIsCollectedWhenItsTimeIsUp()
        {
            // Already finished, with a ttl of 1500, so its time runs out during the test without
            // any push.
            _server.Store("time_challenges/super-dash/single", "{\"id\":\"sc-1\",\"laneId\":\"l-1\",\"runId\":\"r-1\",\"assetKeys\":[\"sd-1\"],\"status\":\"Finished\"," +
                "\"ttl\":1500,\"bundleId\":\"b1\",\"rewardId\":\"sr-1\",\"state\":{\"progress\":10,\"eventsCount\":4},\"goal\":{\"target\":10}}");
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");
            // SuperDash is added beside Dashes.
            SignIn(GameFeatureString.Dashes, GameFeatureString.SuperDash);

            // Once the finished challenge's time is up, its reward is collected and shown.
            FeatureLogin.WaitUntil(() => Find<DashesCollectPopup>() != null);
            Assert.Contains("rewardId=sr-1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        [Fact]
        public void ABankRewardPushedInTheLobbyIsCollectedAndShown()
        {
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":3000}}]}");
            SignIn(GameFeatureString.Dashes);

            // The bank's state, with a reward to collect, is pushed (again, newer, until the lobby's bank watcher has it).
            var timestamp = 0;
            FeatureLogin.WaitUntil(() =>
            {
                _server.Push("messaging", "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"dashes.bank\",\"payload\":{\"coins\":3000," +
                    "\"coinsPerPoint\":10,\"coinsCap\":10000,\"rewardId\":\"bank-1\",\"active\":true,\"purchased\":false,\"timestamp\":" + ++timestamp + "}}");
                System.Threading.Thread.Sleep(300);
                return Find<BRITEVEX.Dashes.Bank.View.Collect.DashesBankCollectPopup>() != null;
            });
            // Only one collect is made, for the bank's reward.
            Assert.Contains("rewardId=bank-1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        [Fact]
        public void AReachedMilestonesRewardTappedInTheBarsScrollIsCollectedAndShown()
        {
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");
            SignInWithARunningChallenge();
            OpenArena();

            // The bar's scroll item of the 100-point milestone (passed at 150 points): its free reward is tapped.
            DashesBarScrollItemView item = null;
            // Scans the whole view tree on the host for the scroll item whose model's free reward
            // is r-1. CurrentModel may be null until the item is filled.
            FeatureLogin.WaitUntil(() => (item = _app.Host.Run(() => Items(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View)
                .FirstOrDefault(i => i.CurrentModel?.FreeReward.RewardId == "r-1"))) != null);
            _app.Host.Run(() =>
            {
                // A touch followed by an up event act as a tap on the free reward.
                item._freemiumRewardItem.Touch(new Monosyne.Events.TouchEvent());
                item._freemiumRewardItem.Touch(new Monosyne.Events.UpEvent());
            });

            FeatureLogin.WaitUntil(() => Find<DashesCollectPopup>() != null);
            Assert.Contains("rewardId=r-1", Assert.Single(_server.RequestsTo("collect")).Query);
        }

        /// <summary>
        /// Depth first: yields the node itself if it is a scroll item, then the items under its
        /// children when it is a container. Other nodes add nothing.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<DashesBarScrollItemView> Items(Monosyne.Scene.V3.AbstractNode node) =>
            (node is DashesBarScrollItemView item ? new[] { item } : Enumerable.Empty<DashesBarScrollItemView>())
            .Concat((node as Monosyne.Scene.V3.ContainerNode)?.Children.SelectMany(Items) ?? Enumerable.Empty<DashesBarScrollItemView>());

        [Fact]
        public void DashMaxIsBoughtFromTheArenasPurchasePanelInTheStore()
        {
            // Reset so products and payments from other tests do not carry over. The next purchase
            // is then set to be paid.
            Android.BillingClient.Api.PlayBillingStandIn.Reset();
            Android.BillingClient.Api.PlayBillingStandIn.AddProduct("dash_max", "inapp", "$4.99", "USD");
            Android.BillingClient.Api.PlayBillingStandIn.PayNextPurchase();
            // mobileProductName ties the page's only option to the dash_max product.
            _server.Store("payment_pages/SpecialCampaign", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":5," +
                "\"pageAttributeId\":45,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"dash_max\"}]}]}]}");
            _server.Store("transaction/create", "{\"result\":\"OK\",\"transactionId\":\"tx-1\"}");
            _server.Store("purchase/verify", "{\"result\":\"OK\"}");
            // The bar's state as its service reads it before the purchase: not bought yet.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:challenges_points_server_path", _server.BaseUrl + "points/");
            _server.Store("points/dashes/state", "{\"points\":150,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"bar-1\",\"rewards\":[" +
                "{\"points\":100,\"bundle\":\"b1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-1\"}]}");
            SignInWithARunningChallenge();
            OpenArena();

            // The bar's purchase panel opens the DashMax popup, whose buy button buys it in the store.
            BRITEVEX.Dashes.Bar.View.PurchasePanel.DashesBarPurchasePanelView panel = null;
            FeatureLogin.WaitUntil(() => (panel = Find<BRITEVEX.Dashes.Bar.View.PurchasePanel.DashesBarPurchasePanelView>()) != null);
            _app.Host.Run(() => panel._purchaseRewardBtn.Tap());
            BRITEVEX.Dashes.Bar.View.PurchasePopup.DashesBarPurchasePopupView popup = null;
            FeatureLogin.WaitUntil(() => (popup = Find<BRITEVEX.Dashes.Bar.View.PurchasePopup.DashesBarPurchasePopupView>()) != null);
            _app.Host.Run(() => popup._buyBtn.Tap());

            // Done once the purchase has been verified and the popup has closed.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("purchase/verify").Any() && Find<BRITEVEX.Dashes.Bar.View.PurchasePopup.DashesBarPurchasePopupView>() == null);
            // The verify body names the purchase kind.
            Assert.Contains("DashesMaxPurchase", _server.RequestsTo("purchase/verify").Single().Body);
        }

        public void Dispose()
        {
            // The session scope is disposed on the app's host, before the app itself.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Only an IOException from deleting the temp root is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
