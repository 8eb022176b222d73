/*
 * Runs the shiny challenge feature end to end against a local server object. For each test the app
 * starts with a fresh content root, the server base URL, and AlbumCardViews as the album's card
 * view manager, and the collectibles shiny service path is then set to the server's "shiny/"
 * route. A test stores JSON answers on routes, logs in through FeatureLogin with or without the
 * feature flags, and sends the "ShinyChallenge" command with a ShinyChallengeContext. It then
 * polls the view tree until the expected view appears and reads its texts and states. Every view
 * read or tap goes through _app.Host.Run. AlbumCardViews is registered as a type, so the container
 * builds it and it reports only through the static CardsShown queue, which the constructor empties
 * before each start.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.Segmentation.API;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.View;
using BRITEVEX.ShinyChallenge.Header.Default.View;
using BRITEVEX.ShinyChallenge.Header.Milestones.View;
using BRITEVEX.ShinyChallenge.Winning.View;
using BRITEVEX.SlotoCardsV2.API.Card;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.EventBusExtensions.Commands;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ShinyChallenge in the started program: the album opens the shiny challenge on "BRITEVEX.ShinyChallenge" as it
    /// does, the challenge's state comes from the server stand-in. The album itself (123's SlotoCardsV2) is not in the
    /// build: the card views it makes for the challenge are given here.
    /// </summary>
    [Collection("App")]
    public sealed class ShinyChallengeTests : IDisposable
    {
        /// <summary>
        /// Card ids in the order the card views were set up. It is filled from the app's side and
        /// read from the test thread, and it is static because the container-built AlbumCardViews
        /// can only reach it that way.
        /// </summary>
        private static readonly ConcurrentQueue<int> CardsShown = new ConcurrentQueue<int>();

        /// <summary>
        /// A unique temp folder per test instance keeps one test's content apart from another's;
        /// Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "shiny-challenge-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public ShinyChallengeTests()
        {
            // Both variables are set before TestApp.Start so the app starts with them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            while (CardsShown.TryDequeue(out _)) { }
            _app = TestApp.Start(beforeStart: b => b.RegisterType<AlbumCardViews>().As<IExternalCardViewManager>());
            // With "shiny/" appended, challenge requests arrive on routes such as
            // "shiny/challenge/5", where the tests store their answers.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_shiny_service_path", _server.BaseUrl + "shiny/");
        }

        [Fact]
        public async Task The_challenge_opened_from_the_album_shows_its_cards_goal_and_prize_from_the_server()
        {
            // Shiny album 5: 10 cards required, 3 collected (11, 12, 13), a 5,000,000-coin prize
            // and 1,000 coins of overflow reward.
            _server.Store("shiny/challenge/5", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // The context names album 4 and shiny album 5, and the 1 is the number of new cards.
            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 1, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeView view = null;
            // WaitUntil polls the lambda, and each probe runs on the host. The assignment keeps
            // the view found for the reads after the wait.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeView>(viewContext.View))) != null);
            var header = _app.Host.Run(() => FeatureLogin.Find<DefaultShinyChallengeHeaderView>(view));
            // The header is expected to read "10" with requiredAmount 10 and three cards
            // collected.
            Assert.Equal("10", _app.Host.Run(() => header._numCardsLeft.TextRenderer.Text));
            // The 5,000,000 prize is shortened to "5M" in the header, while the win popup in the
            // next test shows it in full as "5,000,000".
            Assert.Equal("5M", _app.Host.Run(() => header._txt.TextLineRenderer.Text));
            FeatureLogin.WaitUntil(() => CardsShown.Count == 3);
            // All three collected ids reach the card views, in the server's order.
            Assert.Equal(new[] { 11, 12, 13 }, CardsShown.ToArray());
            // Opening the challenge fetches its data exactly once.
            Assert.Single(_server.RequestsTo("shiny/challenge/5"));
            _app.Host.Run(() => session.Dispose());
        }

        [Fact]
        public async Task A_new_card_that_completes_the_challenge_shows_the_win_popup_whose_collect_closes_it()
        {
            // requiredAmount 3 with three cards collected completes the challenge, which should
            // bring up the win popup.
            _server.Store("shiny/challenge/5", "{\"requiredAmount\":3,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 1, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeWinView win = null;
            // Waits up to 30000 ms for the popup instead of the default wait.
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeWinView>(viewContext.View))) != null, 30000);
            Assert.Equal("5,000,000", _app.Host.Run(() => win._numWin.TextRenderer.Text));
            _app.Host.Run(() => win._btnGetCards.Tap());
            // Tapping collect must remove the popup from the view tree.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeWinView>(viewContext.View)) == null, 30000);
            _app.Host.Run(() => session.Dispose());
        }

        [Fact]
        public async Task New_cards_that_reach_a_milestone_of_a_milestones_album_show_its_win_popup_whose_collect_closes_it()
        {
            // Albums from 24 on have the milestones skin: the milestones are the player's points from the milestone service.
            _server.Store("shiny/challenge/30", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            // The milestones come unsorted (20 before 4). At 5 points the milestone reached is the
            // one at 4, worth 250,000 coins.
            _server.Store("milestones/SHINY_CHALLENGE", "{\"currentPoints\":5,\"maxPoints\":20,\"assetId\":1,\"milestones\":[" +
                "{\"points\":20,\"assetId\":3,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":1000000}}]}," +
                "{\"points\":4,\"assetId\":2,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":250000}}]}],\"overflowRewards\":[]}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // Two new cards: the player's points went from 3 to 5, past the milestone at 4.
            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 29, 30, 2, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeMilestoneWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View))) != null, 30000);
            // _cardAmount shows the milestone's points (4), not the player's current 5.
            Assert.Equal(("250,000", "4"), _app.Host.Run(() => (win._numWin.TextRenderer.Text, win._cardAmount.TextRenderer.Text)));
            var milestonesAsked = _server.RequestsTo("milestones/SHINY_CHALLENGE").Single();
            // The milestones request names group 30. The check looks in both the query and the
            // body, so it holds whether the parameter is sent in the URL or the body.
            Assert.Contains("groupId=30", milestonesAsked.Query + milestonesAsked.Body);
            _app.Host.Run(() => win._btnGetCards.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View)) == null, 30000);
            _app.Host.Run(() => session.Dispose());
        }

        [Fact]
        public async Task A_milestones_prize_that_is_not_coins_is_shown_with_its_picture_from_the_milestones_assets()
        {
            _server.Store("shiny/challenge/30", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            // The milestone at 4 gives coins and a card pack (SKU 43): the pack's picture is its asset pack's "win_reward".
            _server.Store("milestones/SHINY_CHALLENGE", "{\"currentPoints\":5,\"maxPoints\":20,\"assetId\":1,\"milestones\":[" +
                "{\"points\":20,\"assetId\":3,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":1000000}}]}," +
                "{\"points\":4,\"assetId\":2,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":250000}}," +
                "{\"skuId\":43,\"skuData\":{\"packageId\":7,\"amount\":1}}]}],\"overflowRewards\":[]}");
            // The base URL's trailing slash is trimmed so the picture URL has a single slash
            // before "cdn".
            var prizeUrl = _server.BaseUrl.TrimEnd('/') + "/cdn/pack-prize.png";
            // Asset pack "2" is the one the milestone at 4 names, and its "win_reward" entry is
            // the picture the popup is expected to use.
            _server.Store("assets", "[{\"id\":\"2\",\"data\":[{\"name\":\"header_reward\",\"type\":2,\"data\":\"" +
                _server.BaseUrl.TrimEnd('/') + "/cdn/pack-header.png\"},{\"name\":\"win_reward\",\"type\":2,\"data\":\"" + prizeUrl + "\"}]}]");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 29, 30, 2, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeMilestoneWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View))) != null, 30000);
            Assert.Equal("250,000", _app.Host.Run(() => win._numWin.TextRenderer.Text));
            // A non-coin reward switches the extra-reward container to its "show" state.
            Assert.Equal("show", _app.Host.Run(() => win._extraRewardStatusCon.StateMachine.ActiveState.Id));
            // Exactly one WebImageNode under _wilds, loading the "win_reward" URL.
            Assert.Equal(prizeUrl, _app.Host.Run(() => win._wilds.Children.OfType<WebImageNode>().Single().Url));
            // The asset pack is requested with assetIds=2, the milestone's assetId.
            Assert.Contains(_server.RequestsTo("assets"), request => request.Query.Contains("assetIds=2"));
            _app.Host.Run(() => win._btnGetCards.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View)) == null, 30000);
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>A milestone with two card packs and no coins shows in the milestones header as a cards milestone, the
        /// next one to reach; the coins milestone after it as coins.</summary>
        [Fact]
        public async Task A_milestone_of_two_card_packs_shows_in_the_header_as_a_cards_milestone()
        {
            _server.Store("shiny/challenge/30", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            // One point so far. The milestone at 4 has two card packs (SKU 43, packages 7 and 8)
            // and no coins; the one at 20 has coins.
            _server.Store("milestones/SHINY_CHALLENGE", "{\"currentPoints\":1,\"maxPoints\":20,\"assetId\":1,\"milestones\":[" +
                "{\"points\":20,\"assetId\":3,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":1000000}}]}," +
                "{\"points\":4,\"assetId\":2,\"rewards\":[{\"skuId\":43,\"skuData\":{\"packageId\":7,\"amount\":1}}," +
                "{\"skuId\":43,\"skuData\":{\"packageId\":8,\"amount\":1}}]}],\"overflowRewards\":[]}");
            _server.Store("assets", "[{\"id\":\"2\",\"data\":[{\"name\":\"header_reward\",\"type\":2,\"data\":\"" +
                _server.BaseUrl.TrimEnd('/') + "/cdn/pack-header.png\"}]}]");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 29, 30, 0, ShinyChallengeNavigationState.ShinyAlbum, false)));

            string[] milestones = null;
            // Each item is read as "number/state". Items not yet filled read as "/" or "/state",
            // so the wait ends once any item has its number.
            FeatureLogin.WaitUntil(() => (milestones = _app.Host.Run(() => viewContext.View.FindByType<MilestoneItemView>()
                .Select(m => m._num.TextRenderer.Text + "/" + m._milestone.StateMachine.ActiveState?.Id).ToArray())).Any(m => !m.StartsWith("/")), 30000);
            // The order is sorted ordinally so the items' tree order does not matter: the
            // unreached 20 shows "coinsInactive" and the next one, at 4, shows "card".
            Assert.Equal(new[] { "20/coinsInactive", "4/card" }, milestones.OrderBy(m => m, StringComparer.Ordinal));
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>Two new cards pass two milestones: the first gives nothing (no coins, no prize), so no popup shows for
        /// it and the second's win popup follows.</summary>
        [Fact]
        public async Task A_milestone_passed_with_nothing_to_give_shows_no_popup_and_the_next_milestones_win_follows()
        {
            _server.Store("shiny/challenge/30", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            // The milestone at 4 gives 0 coins, and the one at 5 gives 250,000.
            _server.Store("milestones/SHINY_CHALLENGE", "{\"currentPoints\":5,\"maxPoints\":20,\"assetId\":1,\"milestones\":[" +
                "{\"points\":20,\"assetId\":3,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":1000000}}]}," +
                "{\"points\":4,\"assetId\":2,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":0}}]}," +
                "{\"points\":5,\"assetId\":4,\"rewards\":[{\"skuId\":0,\"skuData\":{\"amount\":250000}}]}],\"overflowRewards\":[]}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // Two new cards: the player's points went from 3 to 5, past the milestones at 4 and 5.
            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 29, 30, 2, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeMilestoneWinView win = null;
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View))) != null, 30000);
            // The only popup seen is for the milestone at 5, so the one at 4 with nothing to give
            // produced none.
            Assert.Equal(("250,000", "5"), _app.Host.Run(() => (win._numWin.TextRenderer.Text, win._cardAmount.TextRenderer.Text)));
            _app.Host.Run(() => win._btnGetCards.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeMilestoneWinView>(viewContext.View)) == null, 30000);
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>
        /// The album's hero (10, the hotel's, whose game is available) plays the elevator game: the get-cards button tapped
        /// launches "ShowElevatorMiniGame" for the hero, from the shiny collection, as an activation.
        /// </summary>
        [Fact]
        public async Task The_get_cards_button_of_an_elevator_hero_launches_its_elevator_game()
        {
            // Hero 10 of album 4 has cooldown 0 and is ACTIVE, with the elevator game type
            // "Hero10".
            StoreChallengeWithHero("{\"id\":10,\"albumId\":4,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
                "\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}");
            var launched = new ConcurrentQueue<ElevatorMiniGamePlayParameters>();
            // The subscription exists before login so the launch cannot be missed, and the using
            // ends it after the test. The payload is cast to the play parameters the elevator game
            // receives.
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.ElevatorMiniGame",
                       "ShowElevatorMiniGame", r => launched.Enqueue((ElevatorMiniGamePlayParameters)r.Payload.PayLoad)))
            {
                // Both flags are needed: the challenge and the mini game that hero 10 launches.
                var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge, GameFeatureString.SlotoShowMiniGame);

                TapGetCards(session);

                FeatureLogin.WaitUntil(() => !launched.IsEmpty);
                var game = launched.Single().MiniGameContext;
                // Hero, game type, source and mode are compared together as one tuple.
                Assert.Equal((10, "Hero10", "ShinyCollection", ElevatorMiniGamePlayMode.HeroActivation),
                    (game.HeroId, game.GameType, game.ActivationSource, game.PlayMode));
                _app.Host.Run(() => session.Dispose());
            }
        }

        /// <summary>
        /// The album's hero (8, the shiny TV's) plays the puzzle card game: the get-cards button tapped has the hero's
        /// unfinished games restored first ("HeroGameRestore": none at the bonus game server), then the hero activated and
        /// its game started ("ActivateAndStartPuzzleCardGame").
        /// </summary>
        [Fact]
        public async Task The_get_cards_button_of_a_puzzle_hero_restores_its_games_then_activates_and_starts_it()
        {
            StoreChallengeWithHero("{\"id\":8,\"albumId\":4,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
                "\"power\":{\"configuration\":{\"gameType\":\"ShinyTvHero\"}}}");
            // An empty games list is the answer for the restore step that comes before activation.
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[]}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge, GameFeatureString.ShinyTVMiniGame);

            TapGetCards(session);

            // Activation is the last server call, so waiting for it also covers the restore
            // request checked next.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("activateHero").Count == 1);
            Assert.Single(_server.RequestsTo("bonusgame/games/ShinyTvHero"));
            Assert.Contains("heroId=8", _server.RequestsTo("activateHero").Single().Body);
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>The album's hero whose game is in its cooldown: the get-cards button is disabled with the time left
        /// (hh:mm:ss) until the cooldown ends, then it is back.</summary>
        [Fact]
        public async Task The_get_cards_button_of_a_hero_in_its_cooldown_shows_the_time_left_until_it_ends()
        {
            // A cooldown of 10000, for which the test expects a timer reading no more than
            // 00:00:10.
            StoreChallengeWithHero("{\"id\":10,\"albumId\":4,\"level\":1,\"cooldown\":10000,\"actualityState\":\"ACTIVE\"," +
                "\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}");
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge, GameFeatureString.SlotoShowMiniGame);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 0, ShinyChallengeNavigationState.ShinyAlbum, false)));

            ShinyChallengeView view = null;
            // The wait holds until the view exists and its button is disabled, so the timer is
            // read while the cooldown runs.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeView>(viewContext.View))) != null
                && _app.Host.Run(() => view._btnGetCards.Disabled), 30000);
            // Accepts 00:00:00 through 00:00:10, because the timer may already have counted down
            // when it is read.
            Assert.Matches(@"^00:00:(0\d|10)$", _app.Host.Run(() => view._timerField.TextRenderer.Text));
            // Once the cooldown ends, the button is enabled again and the timer rests at 00:00:00.
            FeatureLogin.WaitUntil(() => !_app.Host.Run(() => view._btnGetCards.Disabled), 30000);
            Assert.Equal("00:00:00", _app.Host.Run(() => view._timerField.TextRenderer.Text));
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>A new card past the challenge's required cards is an extra card: revealed with the overflow reward's coins,
        /// which fly.</summary>
        [Fact]
        public async Task A_new_card_past_the_required_ones_is_revealed_with_its_overflow_coins_which_fly()
        {
            // Three required and four collected makes card 14 the one extra card.
            _server.Store("shiny/challenge/5", "{\"requiredAmount\":3,\"collectedCardIds\":[11,12,13,14]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            var flown = new ConcurrentQueue<double>();
            // Subscribed before login so the coin flight triggered on opening is caught; the using
            // var ends the subscription with the method.
            using var coins = _app.Resolve<IEventBusService>().Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>(
                "BRITEVEX.Arena:Coins", "StartCoinsAnimation", p => flown.Enqueue(p.CoinsDecreaseDelta));
            var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyChallenge);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 1, ShinyChallengeNavigationState.ShinyAlbum, false)));

            FeatureLogin.WaitUntil(() => !flown.IsEmpty, 30000);
            // Exactly one flight, of the 1,000 overflow coins.
            Assert.Equal(new[] { 1000d }, flown.ToArray());
            // Each card item is read as "number/state" inside the challenge view.
            var cards = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeView>(viewContext.View)
                .FindByType<BRITEVEX.ShinyChallenge.Common.View.CardItemView.ShinyChallengeCardItemView>()
                .Select(c => c._num.TextLineRenderer.Text + "/" + c._cardPH.StateMachine.ActiveState.Id).ToArray());
            Assert.Equal(4, cards.Length);
            // Only the extra card has a "+" number, and it is in the "addCard" state.
            Assert.Equal("+1,000/addCard", Assert.Single(cards, c => c.StartsWith("+")));
            _app.Host.Run(() => session.Dispose());
        }

        [Fact]
        public async Task The_challenge_of_a_player_without_the_feature_stays_closed()
        {
            // Logged in without the ShinyChallenge flag.
            var session = await FeatureLogin.LogIn(_app, _server);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            var opened = _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 1, ShinyChallengeNavigationState.ShinyAlbum, false)));

            // The command task must finish within the 5-second delay instead of hanging, yet no
            // view opens and the challenge is never requested.
            Assert.Same(opened, await Task.WhenAny(opened, Task.Delay(5000)));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ShinyChallengeView>(viewContext.View)));
            Assert.Empty(_server.RequestsTo("shiny/challenge/5"));
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>Album 4's challenge (shiny album 5), with the player's hero given (of album 4, its game ready).</summary>
        private void StoreChallengeWithHero(string hero)
        {
            // The same challenge as the first test, for album 4 / shiny album 5.
            _server.Store("shiny/challenge/5", "{\"requiredAmount\":10,\"collectedCardIds\":[11,12,13]," +
                "\"challengeRewardInfos\":[{\"name\":\"Coins\",\"value\":5000000}],\"overflowRewardInfos\":[{\"name\":\"coins\",\"value\":1000}]}");
            // The same hero JSON answers both the user data at login and the activation call.
            _server.Store("user", "{\"heroes\":[" + hero + "]}");
            _server.Store("activateHero", "{\"heroes\":[" + hero + "]}");
        }

        /// <summary>Opens the challenge from the album and taps its get-cards button once it shows.</summary>
        private void TapGetCards(ILifetimeScope session)
        {
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            // Opened with 0 new cards so no reveal comes before the button.
            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.ShinyChallenge", "ShinyChallenge",
                new ShinyChallengeContext(viewContext, 4, 5, 0, ShinyChallengeNavigationState.ShinyAlbum, false)));
            ShinyChallengeView view = null;
            // Waits for the button to be visible, not just for the view to exist, before tapping.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => FeatureLogin.Find<ShinyChallengeView>(viewContext.View))) != null
                && _app.Host.Run(() => view._btnGetCards.Visible), 30000);
            _app.Host.Run(() => view._btnGetCards.Tap());
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the folder is ignored, so cleanup cannot fail the
            // test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>The album's card views: each card set up is noted.</summary>
        private class AlbumCardViews : IExternalCardViewManager
        {
            /// <summary>
            /// Reports success for any albums without doing anything.
            /// </summary>
            public Task<bool> Initialize(int[] affectedAlbums) => Task.FromResult(true);

            /// <summary>
            /// Each call returns a new, empty CardView.
            /// </summary>
            public IExternalCardView CreateCardView() => new CardView();

            /// <summary>
            /// Records the card id and ignores availability and ignoreShiny; the indicated variant
            /// below does the same.
            /// </summary>
            public void SetupCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false) =>
                CardsShown.Enqueue(cardId);

            public IExternalCardView CreateIndicatedCardView() => new CardView();

            public void SetupIndicatedCardView(IExternalCardView view, int cardId, ExternalCardAvailability availability = ExternalCardAvailability.None, bool ignoreShiny = false) =>
                CardsShown.Enqueue(cardId);
        }

        private class CardView : IExternalCardView
        {
            /// <summary>
            /// An empty container node with no parent, enough for the challenge to place the card.
            /// </summary>
            public AbstractNode RootNode { get; } = new ContainerNode(null);

            /// <summary>
            /// Holds nothing, so there is nothing to release.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
