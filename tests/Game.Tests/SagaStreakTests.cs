using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Server;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's saga for a player whose features have the islands-only saga: an island's star streak comes from the dash
    /// points service: its reached rewards are collected once the island has scrolled into place, and its top progressive
    /// milestone reached lets the island's jackpot step be collected; its icon shows the streak's milestones. The island's
    /// own tutorial (islands-only) runs once the island is in place.
    /// </summary>
    [Collection("App")]
    public sealed class SagaStreakTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "saga-streak-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SagaStreakTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The player's segments have the tutorials; the tutorial service offers none unless a test gives them.
            _server.Store("tutorials", "{\"available\":[]}");
            _server.Store("public/tutorials/step", "{\"tutorials\":[]}");
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new[] { GameFeature.FtrTutorial },
                GameFeatureString.Saga, GameFeatureString.SagaOnlyIslands).GetAwaiter().GetResult();
            _app.Host.Run(() => _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby);
        }

        [Fact]
        public void AReachedStreakRewardOfTheIslandIsCollectedAndShown()
        {
            // The island's streak has 5 stars: its 3-star reward is reached and not collected yet.
            _server.Store("challenges_points/saga/state", "{\"points\":5,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"a-1\",\"rewards\":[" +
                "{\"points\":3,\"bundle\":\"b-1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-1\"}]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Coins\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
            _server.Store("collect", "{\"rewardResults\":[{\"skuId\":\"0\",\"statusCode\":0,\"data\":{\"amount\":5000}}]}");

            SagaTests.OpenIsland(_app, _server, "Locked");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaStreakCollectRewardPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View)) != null);
            Assert.Contains("rewardId=r-1", Assert.Single(_server.RequestsTo("collect")).Query);
            Assert.Contains("subFeature=i1", _server.RequestsTo("challenges_points/saga/state")[0].Query);
        }

        [Fact]
        public void AnOpenJackpotStepWhoseTopMilestoneTheStreakReachedIsCollected()
        {
            _server.Store("challenges_points/saga/state", "{\"points\":5,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"a-1\",\"rewards\":[" +
                "{\"points\":3,\"bundle\":\"b-1\",\"type\":\"Progressive\",\"collected\":false,\"reward\":\"j-1\"}]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Jackpot\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"200060\",\"multiplier\":1," +
                "\"data\":{\"subSkuId\":\"200060-grand-1\"}}]}]");
            _server.Store("saga/world/w1/island/i1/prize/s2/collect", "{\"rewardResults\":[]}");
            var island = SagaTests.OpenIsland(_app, _server, "Open", "DASH_PRIZE");

            _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Island.SagaIslandJackpotView>(island)._btnJackpot.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("saga/world/w1/island/i1/prize/s2/collect").Count == 1);
        }

        [Fact]
        public void AnIslandWithStarsShowsTheIslandsOnlyTutorialsCollectedStarsTooltip()
        {
            // The islands-only onboarding is on its collected stars step; the island has 3 stars.
            _server.Store("public/tutorials/step", "{\"tutorials\":[{\"type\":\"saga-islands-only-flow-onboarding\",\"currentStep\":" +
                "{\"position\":6,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}}]}");
            StoreStreak();

            SagaTests.OpenIsland(_app, _server, "Locked");

            // Once the island has scrolled into place, the tooltip is shown over the screen with its highlight mask.
            var root = _app.Resolve<BRITEVEX.Arena.Navigator>().Root;
            BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow.SagaTutorialCollectedStarsTooltipView tooltip = null;
            FeatureLogin.WaitUntil(() => (tooltip = _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow.SagaTutorialCollectedStarsTooltipView>(root))) != null);

            // The player touches its hand pointer (10x10 in the art) through the tutorial's layer: the step is reported done.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    tooltip._handPointer.TouchableArea = new Monosyne.Rectangle(0, 0, 10, 10);
                    FeatureLogin.Find<BRITEVEX.Tutorial.Handler.TutorialFadeNode>(root)?.Touch(
                        new Monosyne.Events.TouchEvent { Position = tooltip._handPointer.CalculateLocalToWorld(Monosyne.Vector2D.Zero) });
                });
                return System.Threading.SpinWait.SpinUntil(() => _server.RequestsTo("public/v2/proceed").Count > 0, 500);
            });
            Assert.Contains("saga-islands-only-flow-onboarding", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("public/v2/proceed")).Body));
        }

        [Fact]
        public void TheStreakIconOpensTheStreakInfoPopupWithItsMilestones()
        {
            StoreStreak();
            var island = SagaTests.OpenIsland(_app, _server, "Locked");
            // The icon answers once the island's tutorial is set up, after the island's scroll.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/tutorials/step").Count > 0);

            _app.Host.Run(() => island._rewardIconContainer.Tap());

            BRITEVEX.Saga.View.Popup.SagaStreakInfoPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaStreakInfoPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => popup._txtStar_5.TextRenderer.Text) == "60");
            Assert.Equal("5", _app.Host.Run(() => popup._txtStarBalance.TextRenderer.Text));
        }

        /// <summary>The islands-only onboarding on its new machine step: once the streak info popup is closed, the tooltip points at
        /// the island's open machine with no stars yet, and a touch on it proceeds the step.</summary>
        [Fact]
        public void ClosingTheStreakInfoPopupShowsTheNewMachineTooltipOfTheIslandsOnlyTutorial()
        {
            _server.Store("public/tutorials/step", "{\"tutorials\":[{\"type\":\"saga-islands-only-flow-onboarding\",\"currentStep\":" +
                "{\"position\":7,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}}]}");
            StoreStreak();
            var island = SagaTests.OpenIsland(_app, _server, "Locked", machineStars: 0);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/tutorials/step").Count > 0);
            _app.Host.Run(() => island._rewardIconContainer.Tap());
            BRITEVEX.Saga.View.Popup.SagaStreakInfoPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Saga.View.Popup.SagaStreakInfoPopup>(
                _app.Resolve<IObservableMachineViewContext>().ViewContext.View))) != null);

            _app.Host.Run(() => popup._btnLeft.Tap());

            var root = _app.Resolve<BRITEVEX.Arena.Navigator>().Root;
            BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow.SagaTutorialNewMachineUnlockedTooltipView tooltip = null;
            FeatureLogin.WaitUntil(() => (tooltip = _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow.SagaTutorialNewMachineUnlockedTooltipView>(root))) != null);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() =>
                {
                    tooltip._tutorial.TouchableArea = new Monosyne.Rectangle(0, 0, 10, 10);
                    FeatureLogin.Find<BRITEVEX.Tutorial.Handler.TutorialFadeNode>(root)?.Touch(
                        new Monosyne.Events.TouchEvent { Position = tooltip._tutorial.CalculateLocalToWorld(Monosyne.Vector2D.Zero) });
                });
                return System.Threading.SpinWait.SpinUntil(() => _server.RequestsTo("public/v2/proceed").Count > 0, 500);
            });
            Assert.Contains("saga-islands-only-flow-onboarding", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("public/v2/proceed")).Body));
        }

        /// <summary>The island's streak: 5 stars, its six free rewards at 10 to 60 stars, none reached.</summary>
        private void StoreStreak()
        {
            _server.Store("challenges_points/saga/state", "{\"points\":5,\"ttl\":3600000,\"purchased\":false,\"assetId\":\"a-1\",\"rewards\":[" +
                string.Join(",", Enumerable.Range(1, 6).Select(i =>
                    "{\"points\":" + i * 10 + ",\"bundle\":\"b-1\",\"type\":\"Free\",\"collected\":false,\"reward\":\"r-" + i + "\"}")) + "]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Coins\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}]}]");
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
