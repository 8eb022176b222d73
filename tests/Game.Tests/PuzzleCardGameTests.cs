using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Completion.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View;
using BRITEVEX.PuzzleCardGame.Game.Recovery.View;
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Viper.Extensions.GemsBalance.View;
using BRITEVEX.Widgets.API;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3.Widgets;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 094's hero puzzle card game in the started program: the ids of a game type's unfinished games, asked on
    /// "BRITEVEX.PuzzleCardGame"/"GetPuzzleCardGameIdsToRestore", come from the bonus game server; its hero games
    /// registered with the hero games hub at the start of the session, and its hero widget given to a machine's widgets
    /// panel; a game started on the bus (with its hero activated first or not) shows its minigame screen; an unfinished
    /// game that the recovery lists, or that an album's shiny hero left, is restored.
    /// </summary>
    [Collection("App")]
    public sealed class PuzzleCardGameTests : IDisposable
    {
        private const string ShinyTvHero = "{\"id\":8,\"albumId\":5,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
            "\"power\":{\"configuration\":{\"gameType\":\"ShinyTvHero\"}}}";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "puzzle-card-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public PuzzleCardGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_unfinished_games_of_a_type_are_given_to_restore()
        {
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[{\"gameId\":\"g-7\"},{\"gameId\":\"g-9\"}]}");

            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var ids = await session.Resolve<GenericCommandProxy>()
                    .Execute<string[], string>("BRITEVEX.PuzzleCardGame", "GetPuzzleCardGameIdsToRestore", "ShinyTvHero");

                Assert.Equal(new[] { "g-7", "g-9" }, ids);
            }
        }

        [Fact]
        public async Task The_shiny_hero_games_are_registered_with_the_hero_games_hub_at_the_start()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            var updates = new ConcurrentQueue<HeroGameInfo[]>();
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGamesStateUpdate", updates.Enqueue))
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                HeroGameInfo[] heroes = null;
                FeatureLogin.WaitUntil(() => (heroes = session.Resolve<GenericCommandProxy>()
                    .ExecuteSync<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false))) != null);

                var hero = Assert.Single(heroes);
                Assert.Equal((8, "ShinyTvHero", HeroAvailability.Available), (hero.Id, hero.GameType, hero.Availability));
                Assert.Contains(updates, u => u.Any(h => h.Id == 8));
            }
        }

        /// <summary>
        /// A machine's widgets panel asks for the hotel hero's widget (ShinySlotoShow): the hub says the hero is ready, so the
        /// widget is given; tapped, it launches the hero's elevator game to restore on the context it locked.
        /// </summary>
        [Fact]
        public async Task A_machines_widgets_panel_gets_a_ready_heros_widget_whose_tap_launches_its_game()
        {
            _server.Store("user", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
                "\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}]}");
            var launched = new ConcurrentQueue<ElevatorMiniGamePlayParameters>();
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.ElevatorMiniGame",
                       "ShowElevatorMiniGame", r => launched.Enqueue((ElevatorMiniGamePlayParameters)r.Payload.PayLoad)))
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoShowMiniGame))
            {
                var context = _app.Resolve<IModulesOrchestrator>().RootViewContext;
                var (view, model) = WidgetGiven(session, context, WidgetType.ShinySlotoShow);
                Assert.Equal(WidgetType.SlotoShowShiny, model.Type);
                _app.Host.Run(() => ((HeroWidgetView)view)._sCBingoWidgetBtn.Tap());

                FeatureLogin.WaitUntil(() => !launched.IsEmpty);
                var game = launched.Single().MiniGameContext;
                Assert.Equal((10, "ShinyWidget", ElevatorMiniGamePlayMode.Restore), (game.HeroId, game.ActivationSource, game.PlayMode));
                // On the panel's context, locked by the widget: the locked context, under its own id.
                Assert.StartsWith(context.Id + "/", launched.Single().ViewContextId);
            }
        }

        /// <summary>
        /// The shiny TV hero's widget (hero 8, ready) tapped: its game is played with its unfinished games restored first
        /// ("ActivateWithRestorePuzzleGame"; none at the bonus game server), the hero activated and the game the server then
        /// tells of (g-7) shown on the panel's context.
        /// </summary>
        [Fact]
        public async Task A_shiny_heros_widget_tapped_restores_activates_and_plays_the_game_the_server_tells_of()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            _server.Store("activateHero", "{\"heroes\":[" + ShinyTvHero + "]}");
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[]}");
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                var context = _app.Resolve<IModulesOrchestrator>().RootViewContext;
                var view = (HeroWidgetView)WidgetGiven(session, context, WidgetType.TvShiny).View;
                StoreRound(null);
                _app.Host.Run(() => view._sCBingoWidgetBtn.Tap());

                FeatureLogin.WaitUntil(() => _server.RequestsTo("activateHero").Count == 1);
                Assert.Single(_server.RequestsTo("bonusgame/games/ShinyTvHero"));
                _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"external-games.shinyHero.created\"," +
                    "\"payload\":{\"gameUid\":\"g-7\",\"gameType\":\"ShinyTvHero\"}}");
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PuzzleMinigameView>(((ViewContext)context).View)) != null);
                Assert.Single(_server.RequestsTo("bonusgame/game/g-7"));
            }
        }

        /// <summary>
        /// "StartPuzzleCardGame" given the lobby and a shiny TV game (g-7): the game's assets are loaded, its round is read
        /// from the bonus game server and its minigame screen is shown in the lobby, skinned, with its intro.
        /// </summary>
        [Fact]
        public async Task A_started_game_shows_its_minigame_screen_with_the_round_the_bonus_game_server_holds()
        {
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var screen = PlayedScreen(session, "StartPuzzleCardGame", lobby => new PuzzleGameContext(lobby, "ShinyTvHero", "g-7"));

                Assert.Single(_server.RequestsTo("bonusgame/game/g-7"));
                Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<PuzzleMinigameIntroView>(screen)));
            }
        }

        /// <summary>
        /// "ActivateAndStartPuzzleCardGame" for the shiny TV hero (8): its hero is activated at the server, and the hero
        /// state the server answers (now cooling down) is pushed to the hero games' listeners; the game the server then
        /// tells of (g-7) is played: its minigame screen is shown.
        /// </summary>
        [Fact]
        public async Task A_hero_activated_and_started_plays_the_game_the_server_tells_of()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            _server.Store("activateHero", "{\"heroes\":[" + ShinyTvHero.Replace("\"cooldown\":0", "\"cooldown\":60000") + "]}");
            var updates = new ConcurrentQueue<HeroGameInfo[]>();
            using (_app.Resolve<IEventBusSubscriber>().Subscribe<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGamesStateUpdate", updates.Enqueue))
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                PlayedScreen(session, "ActivateAndStartPuzzleCardGame", lobby =>
                    new PuzzleGameContext(lobby, 8, "Test", System.Threading.CancellationToken.None), () =>
                {
                    FeatureLogin.WaitUntil(() => _server.RequestsTo("activateHero").Count == 1);
                    _server.Push("messaging", "{\"id\":\"m-1\",\"type\":\"external-games.shinyHero.created\"," +
                        "\"payload\":{\"gameUid\":\"g-7\",\"gameType\":\"ShinyTvHero\"}}");
                });

                Assert.Single(_server.RequestsTo("bonusgame/game/g-7"));
                Assert.Contains(updates, u => u.Any(h => h.Id == 8 && h.InCooldown));
            }
        }

        /// <summary>"ActivateAndStartPuzzleCardGame" for the shiny TV hero (8) while its feature is off: the hero is not activated
        /// at the server and no game is shown.</summary>
        [Fact]
        public async Task A_hero_whose_feature_is_off_is_neither_activated_nor_played()
        {
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero + "]}");
            _server.Store("activateHero", "{\"heroes\":[" + ShinyTvHero + "]}");
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var lobby = _app.Resolve<IObservableViewContext>().ViewContext;

                await _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.PuzzleCardGame", "ActivateAndStartPuzzleCardGame",
                    new PuzzleGameContext(lobby, 8, "Test", System.Threading.CancellationToken.None)));

                Assert.Empty(_server.RequestsTo("activateHero"));
                Assert.Null(_app.Host.Run(() => FeatureLogin.Find<PuzzleMinigameView>(((ViewContext)lobby).View)));
            }
        }

        /// <summary>A card whose prize is goods, not coins (25 gems), picked: the card shows its gems.</summary>
        [Fact]
        public async Task A_card_whose_prize_is_gems_shows_the_gems_when_picked()
        {
            _server.Store("bonusgame/game/g-7/0", Play(0, 1, 0, 0));
            _server.Store("bonusgame/game/g-7/3000", "{\"roundId\":1,\"gameOver\":true}");
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var screen = PlayedScreen(session, "StartPuzzleCardGame", lobby => new PuzzleGameContext(lobby, "ShinyTvHero", "g-7"),
                    round: Round(false, 0).Replace("{\"type\":\"COINS\",\"value\":500}", "{\"type\":\"GOODS\",\"info\":{\"rewardType\":\"GEMS\",\"amount\":25}}"));
                _app.Host.Run(() => ((PuzzleMinigameIntroView)screen.Intro)._btn_start.Tap());

                Pick(screen, 0, "1");

                FeatureLogin.WaitUntil(() => _app.Host.Run(() => ((PuzzleMinigameCellView)screen.GetItemView(0).Node)._winAmount2_Gem.TextLineRenderer.Text) == "25");
            }
        }

        /// <summary>
        /// A shiny TV game's round of one pick and one purchase: the card picked shows its 500 coins; out of picks, the
        /// other card's prize is shown and shuffled and one more pick is offered at its page's price; bought with gems,
        /// the round is played on and the pick bought reveals the other card's 300 coins.
        /// </summary>
        [Fact]
        public async Task A_round_is_played_pick_by_pick_and_goes_on_with_the_extra_picks_bought()
        {
            _server.Store("payment_pages/v3/PuzzlegamePicks", "{\"options\":[{\"cost\":20,\"pageAttributeId\":77," +
                "\"bundle\":{\"bundleItems\":[{\"skuData\":{\"picks\":1}}]}}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            _server.Store("bonusgame/game/g-7/0", Play(0, 1, 0, 1));
            _server.Store("bonusgame/game/g-7/1", Play(1, 2, 0, 0));
            using (var session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.PagingWallet_GemsOnSaleV3 }))
            {
                var screen = PlayedScreen(session, "StartPuzzleCardGame", lobby => new PuzzleGameContext(lobby, "ShinyTvHero", "g-7"),
                    round: Round(false));
                _app.Host.Run(() => ((PuzzleMinigameIntroView)screen.Intro)._btn_start.Tap());
                _server.Store("bonusgame/game/g-7", Round(true));

                Pick(screen, 0, "1");
                PuzzleGameOutOfPicksView offer = null;
                FeatureLogin.WaitUntil(() => (offer = _app.Host.Run(() => FeatureLogin.Find<PuzzleGameOutOfPicksView>(Top(screen)))) != null);
                Assert.Equal(("PICK 1 MORE", "+20", "500", "300"), _app.Host.Run(() => (offer._btn_PickOneMorenameBtn.TextLineRenderer.Text,
                    offer._activateBtnPrice.TextLineRenderer.Text, Prize(screen, 0), Prize(screen, 1))));
                Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<GemsBalanceView>(offer.GemsIndicatorHolder)));

                _app.Host.Run(() => offer._btn_PickOneMore.Tap());
                Pick(screen, 1, "1");
                Assert.Equal(2, _server.RequestsTo("bonusgame/game/g-7/0").Count);
                Assert.Contains("page_attribute_id=77", Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen._txt_countPicks.TextLineRenderer.Text) == "0");
            }
        }

        /// <summary>
        /// The last pick of a round with no purchase left ends it: the prizes are collected by confirming the game's end at
        /// the server (pick 3000), then the reward screen shows the coins won; collected, the game's screen closes.
        /// </summary>
        [Fact]
        public async Task A_round_out_of_picks_and_purchases_is_collected_at_the_server_and_shows_its_reward()
        {
            _server.Store("bonusgame/game/g-7/0", Play(0, 1, 0, 0));
            _server.Store("bonusgame/game/g-7/3000", "{\"roundId\":1,\"gameOver\":true}");
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var screen = PlayedScreen(session, "StartPuzzleCardGame", lobby => new PuzzleGameContext(lobby, "ShinyTvHero", "g-7"),
                    round: Round(false, 0));
                _app.Host.Run(() => ((PuzzleMinigameIntroView)screen.Intro)._btn_start.Tap());

                Pick(screen, 0, "1");
                PuzzleGameRewardView reward = null;
                FeatureLogin.WaitUntil(() => (reward = _app.Host.Run(() => FeatureLogin.Find<PuzzleGameRewardView>(Top(screen)))) != null);
                Assert.Single(_server.RequestsTo("bonusgame/game/g-7/3000"));
                Assert.Equal("500", _app.Host.Run(() => reward._txt_winPrize.TextLineRenderer.Text));

                _app.Host.Run(() => reward._btn_CollectWin.Tap());
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen.Parent == null));
            }
        }

        /// <summary>
        /// Out of picks with 5 gems of the extra pick's 20, under the comfort zone gems offer: the store's gems pack (30) covers
        /// the 15 missing, so the gems offer is triggered for them; once it has topped the balance up (the test's handler of
        /// the offer, by a balance push), the pick is bought and the round goes on.
        /// </summary>
        [Fact]
        public async Task The_gems_a_player_lacks_for_an_extra_pick_are_offered_and_the_pick_is_bought_once_they_are_topped_up()
        {
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":2,\"balance\":5}]}");
            _server.Store("payment_pages/SHOW_STORE_PURCHASE_SLOTOCITY_PARTNER_OFFER_ON_SHOW_STORE", "{\"cardHolders\":[{\"cards\":[{\"options\":" +
                "[{\"mainBenefits\":[{\"skuId\":" + (long)SF.Common.Model.SkuId.SECOND_CURRENCY + ",\"data\":{\"amount\":30}}]}]}]}]}");
            _server.Store("payment_pages/v3/PuzzlegamePicks", "{\"options\":[{\"cost\":20,\"pageAttributeId\":77," +
                "\"bundle\":{\"bundleItems\":[{\"skuData\":{\"picks\":1}}]}}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            _server.Store("bonusgame/game/g-7/0", Play(0, 1, 0, 1));
            using (var session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.PagingWallet_GemsOnSaleV3, GameFeature.SlotoBucks },
                       GameFeatureString.ComfortZoneBasedPuzzleGemsOffer))
            {
                var balance = session.Resolve<ISecondCurrencyBalanceService>();
                var offers = new FeatureOfferTriggers(session.Resolve<IFeatureOfferService>());
                offers.TriggerFired += async data =>
                {
                    _server.Push("messaging", "{\"id\":\"m-2\",\"type\":\"ips.balance.update\",\"payload\":" +
                        "{\"delta\":30,\"newBalance\":35,\"timestamp\":2000,\"currencyId\":2,\"eventType\":\"PURCHASE\"}}");
                    while (balance.GetCurrencyBalance(CurrencyId.Gems) != 35)
                        await Task.Delay(10);
                };
                FeatureLogin.WaitUntil(() => balance.GetCurrencyBalance(CurrencyId.Gems) == 5);
                var screen = PlayedScreen(session, "StartPuzzleCardGame", lobby => new PuzzleGameContext(lobby, "ShinyTvHero", "g-7"),
                    round: Round(false));
                _app.Host.Run(() => ((PuzzleMinigameIntroView)screen.Intro)._btn_start.Tap());
                _server.Store("bonusgame/game/g-7", Round(true));

                Pick(screen, 0, "1");
                PuzzleGameOutOfPicksView offer = null;
                FeatureLogin.WaitUntil(() => (offer = _app.Host.Run(() => FeatureLogin.Find<PuzzleGameOutOfPicksView>(Top(screen)))) != null);
                _app.Host.Run(() => offer._btn_PickOneMore.Tap());

                FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen._txt_countPicks.TextLineRenderer.Text) == "1");
                var offered = Assert.IsType<FeatureOfferSecondCurrencyData>(Assert.Single(offers.Triggered));
                Assert.Equal((FeatureOfferTrigger.PuzzleGameOut, FeatureOfferType.ExtraPicksUsingGems, 15L, FeatureOfferDisplayType.Modal),
                    (offered.Trigger, offered.Type, offered.NeededAmount, offered.DisplayType));
                Assert.Single(_server.RequestsTo("second_currency/buy"));
            }
        }

        /// <summary>
        /// The recovery tells of an unfinished shiny TV game once the lobby is up: the recovery's controller (started with the
        /// session) restores it: the game the bonus game server lists (g-7) is offered by the restore popup, then played.
        /// </summary>
        [Fact]
        public async Task A_shiny_game_the_recovery_lists_is_restored_in_the_lobby()
        {
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[{\"gameId\":\"g-7\"}]}");
            StoreRound(null);
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.ShinyTVMiniGame))
            {
                var lobby = _app.Host.Run(() =>
                {
                    _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                    session.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                        new RecoverableTypesParams { RecoverableTypes = { "ShinyTvHero" } });
                    return _app.Resolve<IObservableViewContext>().ViewContext;
                });

                RestoredScreen(lobby);
                Assert.Single(_server.RequestsTo("bonusgame/games/ShinyTvHero"));
            }
        }

        /// <summary>
        /// An album whose hero is the shiny TV's (8, not an elevator hero) opened from the lobby resumes the hero's unfinished
        /// game ("HeroGameRestore"): the game the bonus game server lists (g-7) is offered by the restore popup, then played.
        /// </summary>
        [Fact]
        public async Task An_album_whose_shiny_hero_has_a_game_to_restore_resumes_it_when_it_opens()
        {
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000,\"restartCount\":2}," +
                "{\"id\":8,\"state\":\"UPCOMING\",\"millisecondsToClose\":172800000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("mapping", "{\"Albums\":[]}");
            _server.Store("tutorials", "{\"available\":[]}");
            // The album's hero is the shiny TV's (8).
            _server.Store("user", "{\"heroes\":[" + ShinyTvHero.Replace("\"albumId\":5", "\"albumId\":7") + "]}");
            _server.Store("bonusgame/games/ShinyTvHero", "{\"games\":[{\"gameId\":\"g-7\"}]}");
            StoreRound(null);
            var session = await FeatureLogin.SignIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.FtrTutorial },
                GameFeatureString.SlotoCardsV2, GameFeatureString.ShinyTVMiniGame);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery",
                new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));

            RestoredScreen(viewContext);
            Assert.Single(_server.RequestsTo("bonusgame/games/ShinyTvHero"));
            _app.Host.Run(() => session.Dispose());
        }

        /// <summary>Taps the restore popup once shown, then waits for the restored game's minigame screen (g-7's).</summary>
        private void RestoredScreen(IViewContext context)
        {
            ShinyMinigameRecoveryPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ShinyMinigameRecoveryPopup>(Top(((ViewContext)context).View)))) != null, 30000);
            _app.Host.Run(() => popup._btn.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<PuzzleMinigameView>(Top(((ViewContext)context).View))) != null);
            Assert.Single(_server.RequestsTo("bonusgame/game/g-7"));
        }

        /// <summary>Taps the item's card once the table shows the picks left given, and waits for the pick at the server.</summary>
        private void Pick(PuzzleMinigameView screen, int item, string picksLeft)
        {
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen._txt_countPicks.TextLineRenderer.Text == picksLeft &&
                screen.GetItemView(item) != null));
            _app.Host.Run(() => ((PuzzleMinigameCellView)screen.GetItemView(item).Node).TouchZone.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-7/" + item).Count > 0);
        }

        private static string Prize(PuzzleMinigameView screen, int item) =>
            ((PuzzleMinigameCellView)screen.GetItemView(item).Node)._winAmount2.TextLineRenderer.Text;

        private static Monosyne.Scene.V3.AbstractNode Top(Monosyne.Scene.V3.AbstractNode node)
        {
            while (node.Parent != null)
                node = node.Parent;
            return node;
        }

        /// <summary>The round of two free cards (500 and 300 coins), the first one picked or not, with the purchases left given.</summary>
        private static string Round(bool firstPicked, int purchasesLeft = 1) =>
            "{\"info\":{\"roundId\":1,\"picksLeft\":" + (firstPicked ? 0 : 1) + ",\"purchasesLeft\":" + purchasesLeft + "},\"items\":[" + Item(0, 1, firstPicked) + "," +
            Item(1, 2, false) + "],\"combinations\":[" + Combination(1, 500) + "," + Combination(2, 300) + "]}";

        /// <summary>The server's answer to a pick of the item (the card it turned and the picks and purchases left).</summary>
        private static string Play(int item, int feature, int picksLeft, int purchasesLeft) =>
            "{\"roundId\":1,\"selectedItems\":[" + Item(item, feature, true) + "],\"info\":{\"picksLeft\":" + picksLeft +
            ",\"purchasesLeft\":" + purchasesLeft + "}}";

        private static string Item(int id, int feature, bool selected) =>
            "{\"itemId\":" + id + ",\"info\":{\"characteristic\":\"freePickItem\",\"feature\":" + feature + ",\"selected\":" +
            (selected ? "true" : "false") + "}}";

        private static string Combination(int feature, int coins) =>
            "{\"combinationId\":" + feature + ",\"info\":{\"featureId\":" + feature + "},\"rewards\":[{\"type\":\"COINS\",\"value\":" + coins + "}]}";

        /// <summary>The game g-7's round (StoreRound); the command sent with the lobby's context; the minigame screen, once
        /// shown in the lobby.</summary>
        private PuzzleMinigameView PlayedScreen(ILifetimeScope session, string command, Func<IViewContext, IPuzzleGameContext> context,
            Action afterSent = null, string round = null)
        {
            StoreRound(round);
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            _app.Host.Run(() => session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.PuzzleCardGame", command, context(lobby)));
            afterSent?.Invoke();

            PuzzleMinigameView screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<PuzzleMinigameView>(((ViewContext)lobby).View))) != null);
            return screen;
        }

        /// <summary>The game g-7's round (by default a free card whose prize is 500 coins) and its reward icons.</summary>
        private void StoreRound(string round)
        {
            _server.Store("bonusgame/game/g-7", round ?? "{\"info\":{\"roundId\":1,\"picksLeft\":3,\"purchasesLeft\":1},\"items\":[{\"itemId\":0," +
                "\"info\":{\"characteristic\":\"freePickItem\",\"feature\":1}}],\"combinations\":[{\"combinationId\":1,\"info\":{\"featureId\":1}," +
                "\"rewards\":[{\"type\":\"COINS\",\"value\":500}]}]}");
            _server.Store("assets", "[{\"id\":\"7\",\"data\":[{\"name\":\"extraPicks\",\"type\":2,\"data\":\"http://localhost/picks.png\"}]}," +
                "{\"id\":\"ExtraInfoBubble\",\"data\":[{\"name\":\"ExtraInfoBubble\",\"type\":2,\"data\":\"http://localhost/bubble.png\"}]}]");
        }

        /// <summary>The widget of the type given, asked of the widgets panel on the context given until one is registered.</summary>
        private (object View, WidgetModelBase Model) WidgetGiven(ILifetimeScope session, IViewContext context, WidgetType type)
        {
            var registrator = new Registrator();
            var asked = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                if (!registrator.Registered.IsEmpty)
                    return true;
                if (DateTime.UtcNow - asked > TimeSpan.FromSeconds(1))
                {
                    asked = DateTime.UtcNow;
                    _app.Host.Run(() => session.Resolve<IEventBusService>().Publish("Widgets", "GetWidgetContent",
                        new GetWidgetRequest(context, registrator, new[] { type }, WidgetFlow.MAIN, 42)));
                }
                return false;
            });
            return registrator.Registered.First();
        }

        private sealed class Registrator : IWidgetRegistrator
        {
            public ConcurrentQueue<(object View, WidgetModelBase Model)> Registered { get; } = new ConcurrentQueue<(object, WidgetModelBase)>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue((view, model));

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
