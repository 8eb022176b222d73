using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.DoorsGame.View;
using BRITEVEX.DoorsGame.View.Popups;
using BRITEVEX.DoorsGame.Widget;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Widgets.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using DynamicConfig;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's doors game in the signed-in program: its widget given to a machine, the game opened from it with the
    /// board's train of cabins, and a door picked on the server, its coins shown and credited.
    /// </summary>
    [Collection("App")]
    public sealed class DoorsGameTests : IDisposable
    {
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "doors-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public DoorsGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The player is in a clan (the clans feature reads it from the clans server).
            // The tickets offer is due when a pick leaves the player fewer extra tickets than one.
            _app.Resolve<DynamicConfigStore>().Set("doors_game:doors_offer_extra_picks_trigger_amount", 1);
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.DoorsGame, GameFeature.Clans }).GetAwaiter().GetResult();
        }

        private ContainerNode Root() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>
        /// The player's game (its board of three doors) is opened from the doors game's widget given to a machine, its
        /// intro played and its first-visit tutorial closed; the first door is picked on the server (its answer given by
        /// the test). The board is the first of two unless the test has queued another.
        /// </summary>
        private DoorsGamePopupView PickTheFirstDoorOfTheGameOpenedFromTheWidget()
        {
            _server.Store("pick-game/progress", "{\"progressInfoList\":[{\"blastGameId\":9,\"assetId\":\"doors_1\",\"extraPicksAmount\":0," +
                "\"priority\":1,\"status\":\"PROGRESSING\",\"timeToFinishSec\":3600}]}");
            _server.Store("pick-game/board", Board(1));

            // A machine asks for its widgets: the doors game's widget is given.
            var registrator = new Registrator();
            var bus = _session.Resolve<IEventBusService>();
            var context = _app.Resolve<IModulesOrchestrator>().RootViewContext;
            var asked = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                if (!registrator.Registered.IsEmpty)
                    return true;
                if (DateTime.UtcNow - asked > TimeSpan.FromSeconds(1))
                {
                    asked = DateTime.UtcNow;
                    _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent",
                        new GetWidgetRequest(context, registrator, new[] { WidgetType.DoorsGame }, WidgetFlow.MAIN, 42)));
                }
                return false;
            }, 20000);
            var widget = (DoorsGameWidgetView)registrator.Registered.Single();

            // The player taps it: the board of the player's game opens, and its intro plays (the scene's event, raised here).
            _app.Host.Run(() => widget._doorsWidgetBtn.Tap());
            DoorsGamePopupView board = null;
            FeatureLogin.WaitUntil(() => (board = _app.Host.Run(() => FeatureLogin.Find<DoorsGamePopupView>(Root()))) != null, 20000);
            Assert.Contains("blastGameId=9", _server.RequestsTo("pick-game/board").First().Body);
            _app.Host.Run(() =>
            {
                foreach (var filter in board._cabins.EventFilters.ToList())
                    filter.Handle(new Monosyne.Events.Event("introFinished"));
            });

            // The tutorial of the first visit is closed; the welcome popup closes by itself, then a door is picked.
            DoorsGameTutorialView tutorial = null;
            FeatureLogin.WaitUntil(() => (tutorial = _app.Host.Run(() => FeatureLogin.Find<DoorsGameTutorialView>(Root()))) != null, 20000);
            _app.Host.Run(() => tutorial._btnClose.Tap());
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => board._doors_1doorsdoor_0.Tap());
                return _server.RequestsTo("pick-game/pick").Any();
            }, 20000);
            return board;
        }

        /// <summary>The player's board of three hidden doors at the given position of a set of boards (two, paying nothing).</summary>
        private static string Board(int position, string boards = "{\"id\":1},{\"id\":2}") =>
            "{\"boards\":[" + boards + "],\"currentBoardId\":2" + position + ",\"currentBoardPosition\":" + position + "," +
            "\"items\":[{\"position\":1,\"type\":\"HIDDEN\"},{\"position\":2,\"type\":\"HIDDEN\"},{\"position\":3,\"type\":\"HIDDEN\"}]," +
            "\"blastGameId\":9,\"assetId\":\"doors_1\",\"totalBoardsAmount\":2,\"extraPicksAmount\":0,\"status\":\"NOT_COMPLETED\"}";

        [Fact]
        public void ADoorPickedInTheGameOpenedFromTheWidgetWinsItsCoinsAndEndsTheGame()
        {
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"COINS\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"SESSION_COMPLETE\",\"rewardInfoList\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":5000}}]}");

            var bus = _session.Resolve<IEventBusService>();
            PickTheFirstDoorOfTheGameOpenedFromTheWidget();
            Assert.Contains("position=1", Assert.Single(_server.RequestsTo("pick-game/pick")).Body);

            // The door held coins: the win popup counts them up; collected, they fly to the balance (the arena's coins
            // animation, answered here as it would) and the game ends.
            DoorsGameCoinsWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<DoorsGameCoinsWinView>(Root()))) != null, 20000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => win._winTxt.TextRenderer.Text) == "5,000", 20000);
            CoinsFlyFixedAnimationParameters fly = null;
            using (_app.Host.Run(() => bus.Subscribe<CoinsFlyFixedAnimationParameters>("BRITEVEX.Arena:Coins", "StartCoinsAnimation", p =>
                   {
                       fly = p;
                       bus.PublishSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished");
                   })))
            {
                _app.Host.Run(() => win._collectBtn.Tap());
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<DoorsGamePopupView>(Root())) == null, 20000);
            }
            Assert.Equal(5000, fly.CoinsDecreaseDelta);
        }

        [Fact]
        public void ADoorOfGemsShowsTheGemsWonAndItsCollectEndsTheGame()
        {
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"GEMS\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"SESSION_COMPLETE\",\"rewardInfoList\":[{\"skuId\":\"37\",\"skuData\":{\"amount\":2500}}]}");
            PickTheFirstDoorOfTheGameOpenedFromTheWidget();

            DoorsGameGemsWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<DoorsGameGemsWinView>(Root()))) != null, 20000);
            Assert.Equal("2,500", _app.Host.Run(() => win._amountTxt.TextRenderer.Text));
            _app.Host.Run(() => win._btnCollectNow.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<DoorsGamePopupView>(Root())) == null, 20000);
        }

        [Fact]
        public void ADoorPickedWithTheLastExtraTicketOffersTicketsOnceItsLosePopupCloses()
        {
            _server.Store("payment_pages/Local_Doors", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":11," +
                "\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"doors_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000}}]}]}]}]}");
            // The door is empty, and the pick used the player's last extra ticket (fewer left than the offer's trigger amount).
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"EMPTY\"},\"extraPicksAmount\":0,\"extraPickUsed\":true," +
                "\"outcome\":\"SESSION_COMPLETE\",\"rewardInfoList\":[]}");
            PickTheFirstDoorOfTheGameOpenedFromTheWidget();

            DoorsGameLoseView lose = null;
            FeatureLogin.WaitUntil(() => (lose = _app.Host.Run(() => FeatureLogin.Find<DoorsGameLoseView>(Root()))) != null, 20000);
            _app.Host.Run(() => lose._btnBack.Tap());

            // The feature offer shows the tickets offer from the doors offer's payment page.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<FeatureOfferBuyPopup>(Root())) != null, 20000);
            Assert.NotEmpty(_server.RequestsTo("payment_pages/Local_Doors"));
        }

        [Fact]
        public void AMoleFoundGoesOnToTheNextCabinWhoseArrivalPaysTheMilestoneOfTheBoardLeft()
        {
            // The first board pays a milestone (2,000 coins) when left, so the second starts a sub-cycle; the game is on the
            // first, then on the second once the pick has taken the player on.
            const string boards = "{\"id\":1,\"finalBundleId\":\"m-1\"},{\"id\":2}";
            _server.Store("bundles", "[{\"id\":\"m-1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"112\",\"multiplier\":1,\"data\":{\"coinsAmount\":2000}}]}]");
            _server.Enqueue("pick-game/board", 200, Board(1, boards));
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"PRIZE_MOLE\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"NEXT_BOARD\",\"rewardInfoList\":[]}");
            var board = PickTheFirstDoorOfTheGameOpenedFromTheWidget();
            _server.Store("pick-game/board", Board(2, boards));

            // The mole sends the player on: the next cabin's popup, the board read again, and the train moves to cabin 2.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<DoorsGameGoNextCabinView>(Root())) != null, 20000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => board._cabins.StateMachine.ActiveState?.Id) == "cabinChange0", 20000);
            Assert.Equal(2, _server.RequestsTo("pick-game/board").Count);

            // The train's move ends (the scene's event, raised here): the cabin arrived at shows the milestone's coins.
            _app.Host.Run(() =>
            {
                foreach (var filter in board._cabins.EventFilters.ToList())
                    filter.Handle(new Monosyne.Events.Event("transition_finish_cabinChange"));
            });
            DoorsGameMilestoneWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<DoorsGameMilestoneWinView>(Root()))) != null, 20000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => win._winTxt.TextRenderer.Text) == "2,000", 20000);
        }

        [Fact]
        public void AMilestoneUpgradeFoundShowsTheRewardOfTheNextMilestone()
        {
            // The first board's milestone makes the second, the last, the next milestone: the upgrade shows its own reward
            // (3,000), not the one of the board left (2,000).
            _server.Store("bundles", "[{\"id\":\"m-1\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"112\",\"multiplier\":1,\"data\":{\"coinsAmount\":2000}}]}," +
                "{\"id\":\"m-2\",\"skuUnits\":[{\"id\":\"u-2\",\"skuId\":\"112\",\"multiplier\":1,\"data\":{\"coinsAmount\":3000}}]}]");
            _server.Enqueue("pick-game/board", 200, Board(1, "{\"id\":1,\"finalBundleId\":\"m-1\"},{\"id\":2,\"finalBundleId\":\"m-2\"}"));
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"MILESTONE_UPGRADE\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"SESSION_COMPLETE\",\"rewardInfoList\":[]}");
            PickTheFirstDoorOfTheGameOpenedFromTheWidget();

            DoorsGameMilestoneUpgradeWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<DoorsGameMilestoneUpgradeWinView>(Root()))) != null, 20000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => win._winTxt.TextRenderer.Text) == "3,000", 20000);
        }

        [Fact]
        public void TheBoardOfAGameInProgressOpensOnItsCabinsIntro()
        {
            _server.Store("pick-game/pick", "{\"item\":{\"position\":1,\"type\":\"EMPTY\"},\"extraPicksAmount\":0,\"extraPickUsed\":false," +
                "\"outcome\":\"SESSION_COMPLETE\",\"rewardInfoList\":[]}");
            var board = PickTheFirstDoorOfTheGameOpenedFromTheWidget();

            Assert.Equal("intro", _app.Host.Run(() => board._cabins.StateMachine.ActiveState?.Id));
        }

        [Fact]
        public void ATicketIsAskedOfTheClansWall()
        {
            _server.Store("trade/ask", "{\"timeToNextAskMs\":60000}");
            // The wall's ask screen asks the doors game's command, as it does each feature's.
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.DoorsGame);
            var run = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });
            FeatureLogin.WaitUntil(() => run.IsCompleted);

            // One train ticket is asked of the wall, and no error is shown.
            var ask = Assert.Single(_server.RequestsTo("trade/ask")).Query;
            Assert.Contains("feature=doors", ask);
            Assert.Contains("itemId=1", ask);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<GenericErrorPopup>(Root())));
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            public ConcurrentQueue<object> Registered { get; } = new ConcurrentQueue<object>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            System.IO.Directory.Delete(_root, true);
        }
    }
}
