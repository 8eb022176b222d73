/*
 * Plays the elevator mini-game in a signed-in session against a local test server: hero
 * registration, picks, bombs, paid extra picks, grab and go, the last floor and recovery. Most
 * tests store canned responses first and then call PickingScreen. PickingScreen stores the hero,
 * the activation, the game state and the art, logs in, switches to the lobby, asks the bus to play
 * game g-1, passes the intro on level 0 and waits for the picking screen. Picks post to round 0 of
 * g-1, and the tests store round 2000 for bomb follow-ups, 1000 for grab and go and 3000 for the
 * last floor's collect. Assertions read the level text, popups under the screen's parent and the
 * server's recorded requests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.View;
using BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.Intro.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone.View;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View.SlotoShow;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.View;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 048 in the started program: the elevator mini-game registers its hero games with the hero games hub when the
    /// signed-in session starts, so the hub serves its hero without any other registration; a game played from the bus
    /// command activates its hero, shows the intro and the picking screen, and a floor's pick goes to the bonus game
    /// service and takes the player up a level.
    /// </summary>
    [Collection("App")]
    public sealed class ElevatorMiniGameTests : IDisposable
    {
        /// <summary>Hero 10 with its game g-1 (art key k) under the client config label given, up to the top floor given.</summary>
        private static string Hero(string label = "c", int topFloor = 5) =>
            "{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":" +
            "{\"gameType\":\"Hero10\",\"assetKey\":\"k\"},\"powerUpActivationData\":{\"gameUid\":\"g-1\",\"clientInfo\":{\"configLabel\":\"" + label + "\"," +
            "\"maxCoinsReward\":1000,\"premiumLevelMaxId\":" + topFloor + ",\"freemiumLevelMaxId\":3,\"specialLevels\":[]}}}}";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "elevator-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set by each test's login; it stays null when login is never reached, which Dispose
        /// checks.
        /// </summary>
        private ILifetimeScope _session;

        public ElevatorMiniGameTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_elevator_hero_game_is_registered_at_the_start()
        {
            // Only the user's hero list is stored, so the hub answering with hero 10 shows that
            // the elevator registered it when the session started.
            _server.Store("user", "{\"heroes\":[{\"id\":10,\"albumId\":3,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\",\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}]}");
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoShowMiniGame);

            // The bus command's result is cast to an array of hero infos.
            var heroes = (HeroGameInfo[])await _session.Resolve<GenericCommandProxy>()
                .Execute("BRITEVEX.HeroGameCore", "HeroGameGetAvailableHeroes", new GetAvailableHeroGamesParameters(false));

            Assert.Equal(10, Assert.Single(heroes).Id);
        }

        /// <summary>The game's art (asset key k, the label given) as the assets service lists it (its theme, scene, covers,
        /// tooltips and intro), each an image here.</summary>
        private void StoreArt(string label = "c")
        {
            // One stored body answers every art URL; its content does not matter here.
            _server.Store("art", "{}");
            // Builds one asset item with the given name and type 1 whose data is the URL of the
            // stored art.
            string Art(string name) => "{\"name\":\"" + name + "\",\"type\":1,\"data\":\"" + _server.BaseUrl + "art\"}";
            // Two packs: the key pack with the theme, scene, cover and end-game images, and the
            // key-and-label pack with tooltip_0 to tooltip_9 and intro; for example, label c gives
            // the id ending in _k_c.
            _server.Store("assets", "[{\"id\":\"slotoshow_k\",\"data\":[" + string.Join(",", new[] { "theme_bg_regular", "scene_bg_regular",
                "pickzone_item_cover_regular", "pickzone_reward_end_game" }.Select(Art)) + "]},{\"id\":\"slotoshow_k_" + label + "\",\"data\":[" +
                string.Join(",", Enumerable.Range(0, 10).Select(i => Art("tooltip_" + i)).Append(Art("intro"))) + "]}]");
        }

        /// <summary>
        /// The hero's game (g-1) played from the bus in the lobby, as a feature asks it: its hero activated, its state and
        /// art lists read from the server, its intro's play button pressed; the picking screen, once shown.
        /// </summary>
        private SlotoShowGamePopup PickingScreen(int level = 0, string label = "c", int topFloor = 5, params GameFeatureString[] features)
        {
            // The same hero JSON answers both the user fetch and activateHero, so the hero reads
            // the same before and after activation.
            _server.Store("user", "{\"heroes\":[" + Hero(label, topFloor) + "]}");
            _server.Store("activateHero", "{\"heroes\":[" + Hero(label, topFloor) + "]}");
            // Game state: the given level, maxLevelId equal to topFloor, one pick left and four
            // free pick items with ids 0 to 3.
            _server.Store("bonusgame/game/g-1", "{\"info\":{\"simpleValues\":{\"level\":" + level + ",\"maxLevelId\":" + topFloor + "},\"picksLeft\":1},\"items\":[" +
                string.Join(",", Enumerable.Range(0, 4).Select(i => "{\"itemId\":" + i + ",\"info\":{\"characteristic\":\"freePickItem\"}}")) + "],\"combinations\":[]}");
            StoreArt(label);
            // The mini-game's feature string is appended after any extra features passed in.
            _session = FeatureLogin.LogIn(_app, _server, features.Append(GameFeatureString.SlotoShowMiniGame).ToArray()).GetAwaiter().GetResult();
            var lobby = _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                return _app.Resolve<IObservableViewContext>().ViewContext;
            });
            var proxy = _session.Resolve<GenericCommandProxy>();
            // Plays on the lobby's context for hero 10, game type Hero10 and source "Test" in Play
            // mode.
            _app.Host.Run(() => proxy.Execute("BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame",
                new ElevatorMiniGamePlayParameters(lobby.Id, 10, "Hero10", "Test", ElevatorMiniGamePlayMode.Play)));

            var view = ((ViewContext)lobby).View;
            SlotoShowGamePopup screen = null;
            if (level == 0)
            {
                // A game on its first floor opens with its intro (a game past it does not).
                ElevatorMiniGameIntroPopup intro = null;
                FeatureLogin.WaitUntil(() => (intro = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameIntroPopup>(view))) != null);
                // The intro's play button leads on to the picking screen.
                _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(intro, "playBtn").Tap());
            }
            // Polls until the picking screen appears in the lobby's view.
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<SlotoShowGamePopup>(view))) != null);
            return screen;
        }

        [Fact]
        public void A_floor_picked_is_played_at_the_bonus_game_service_and_takes_the_player_up_a_level()
        {
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":1,\"selectedItems\":[{\"itemId\":0,\"info\":{\"selected\":true," +
                "\"characteristic\":\"freePickItem\"}}],\"combinations\":[],\"gameOver\":false,\"info\":{\"simpleValues\":{\"level\":1,\"maxLevelId\":5},\"picksLeft\":1}}");
            var screen = PickingScreen();
            // The text reads level + 1 over maxLevelId + 1: level 0 of maxLevelId 5 reads 1/6.
            Assert.Equal("1/6", _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text));

            PickFirstItem(screen);

            // The pick response's level 1 turns the text into 2/6.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text) == "2/6");
            // The pick reaches round 0 as a single POST.
            Assert.Equal("POST", Assert.Single(_server.RequestsTo("bonusgame/game/g-1/0")).Method);
        }

        [Fact]
        public void A_cover_loaded_anew_keeps_its_newer_image_when_the_image_asked_before_arrives_late()
        {
            // A second image URL to race against the first.
            _server.Store("art2", "{}");
            var screen = PickingScreen();
            var cover = _app.Host.Run(() => FeatureLogin.Find<ImageCacheNode>(screen, "pickItem0Cover"));
            // Waits for the cover's first load to set a URL, so that it does not mix with the two
            // loads below.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => cover.Url) != null);

            // Both loads start in one host step, art2 first and then art; the first load's task is
            // returned to wait on.
            var late = _app.Host.Run(() => { var load = cover.LoadImage(_server.BaseUrl + "art2"); cover.LoadImage(_server.BaseUrl + "art"); return load; });

            // Once the earlier art2 load has finished, the URL must still be art, the image asked
            // for last.
            Assert.True(late.Wait(15000));
            Assert.Equal(_server.BaseUrl + "art", _app.Host.Run(() => cover.Url));
        }

        [Fact]
        public void A_tutorial_game_picked_up_to_its_eighth_floor_shows_the_tutorial_end_popup_before_the_floor_opens()
        {
            // A tutorial game (client config label "tutorial", ten floors) on its seventh floor (level 6); the pick takes it to level 7.
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":1,\"selectedItems\":[{\"itemId\":0,\"info\":{\"selected\":true," +
                "\"characteristic\":\"freePickItem\"}}],\"combinations\":[],\"gameOver\":false,\"info\":{\"simpleValues\":{\"level\":7,\"maxLevelId\":9},\"picksLeft\":1}}");
            // Level 6 of maxLevelId 9 reads 7/10.
            var screen = PickingScreen(level: 6, label: "tutorial", topFloor: 9);
            Assert.Equal("7/10", _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text));

            PickFirstItem(screen);

            ElevatorMiniGameTutorialEndPopupView tutorialEnd = null;
            // Popups are looked up under the screen's parent, where they are shown beside the
            // picking screen.
            FeatureLogin.WaitUntil(() => (tutorialEnd = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameTutorialEndPopupView>(screen.Parent))) != null);
            _app.Host.Run(() => tutorialEnd._btnGotIt.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameTutorialEndPopupView>(screen.Parent)) == null);
            // The level moves to 8/10 only after the tutorial end popup has been dismissed.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text) == "8/10");
        }

        /// <summary>Taps the floor's first item (id 0) as the player does, once the floor takes picks (after its opening animation).</summary>
        private void PickFirstItem(SlotoShowGamePopup screen)
        {
            var item = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGamePickItemView>(screen));
            // Each round taps, lets the host idle for 200 ms and checks the server; the loop stops
            // at the first recorded pick request.
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => item.TouchZone.Tap());
                _app.Host.Idle(200);
                return _server.RequestsTo("bonusgame/game/g-1/0").Count > 0;
            });
        }

        [Fact]
        public void A_floor_pick_the_server_fails_shows_the_error_popup_whose_ok_ends_the_game()
        {
            // The pick answers with status 500.
            _server.Enqueue("bonusgame/game/g-1/0", 500);
            var screen = PickingScreen();
            var lobby = _app.Host.Run(() => screen.Parent);

            PickFirstItem(screen);

            ErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<ErrorPopup>(lobby))) != null);
            // The popup shows the generic something went wrong resource text.
            Assert.Equal(AppResources.SomethingWentWrong, _app.Host.Run(() => error._messageText.Text));
            _app.Host.Run(() => error._okBtn.Tap());
            // OK closes the error, and the picking screen is then removed from the lobby.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SlotoShowGamePopup>(lobby)) == null);
        }

        /// <summary>The floor's pick (item 0, on the level given) hits a bomb; the gems page offers the paid extra pick.</summary>
        private void StoreBombPick(int level = 0)
        {
            // Item 0 carries feature 7, which combination 1 matches with an END_GAME reward; the
            // level stays at the one given.
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":1,\"selectedItems\":[{\"itemId\":0,\"info\":{\"selected\":true,\"feature\":7," +
                "\"characteristic\":\"freePickItem\"}}],\"combinations\":[{\"combinationId\":1,\"features\":[{\"id\":7,\"matched\":true}]," +
                "\"rewards\":[{\"type\":\"END_GAME\"}]}],\"gameOver\":false,\"info\":{\"simpleValues\":{\"level\":" + level + ",\"maxLevelId\":5},\"picksLeft\":1}}");
            // The paid extra pick the screen offers: the gems page's first option.
            _server.Store("payment_pages/GemsPack", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":5," +
                "\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":20,\"currencyId\":1,\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1}}]}]}]}]}");
        }

        [Fact]
        public void A_floor_picked_with_a_bomb_shows_the_oh_no_screen()
        {
            StoreBombPick();
            var screen = PickingScreen();

            PickFirstItem(screen);

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(screen.Parent)) != null);
            // Still 1/6: the bomb does not move the player up a floor.
            Assert.Equal("1/6", _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text));
        }

        [Fact]
        public void An_extra_pick_bought_with_gems_after_a_bomb_is_confirmed_to_the_bonus_game_and_the_floor_stays_open()
        {
            StoreBombPick();
            // The purchase succeeds outright.
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            // Round 2000 keeps the game open at level 0 with one pick left.
            _server.Store("bonusgame/game/g-1/2000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":false," +
                "\"info\":{\"simpleValues\":{\"level\":0,\"maxLevelId\":5},\"picksLeft\":1}}");
            var screen = PickingScreen();
            PickFirstItem(screen);
            ElevatorMiniGameOhNoPopup ohNo = null;
            FeatureLogin.WaitUntil(() => (ohNo = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(screen.Parent))) != null);

            // Keep playing asks for the paid extra pick.
            _app.Host.Run(() => ohNo.KeepPlaying.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-1/2000").Count == 1);
            // The body is URL-encoded, so it is unescaped before checking that it carries the gems
            // option's page attribute 44 and the extra guess source.
            var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
            Assert.Contains("page_attribute_id=44", buy);
            Assert.Contains("source=ElevatorMiniGameExtraGuess", buy);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(screen.Parent)) == null);
            // The floor stays open at 1/6.
            Assert.Equal("1/6", _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text));
        }

        [Fact]
        public void An_extra_pick_short_of_gems_opens_the_gems_offer_for_the_shortfall_and_is_bought_again_once()
        {
            StoreBombPick();
            // The player lacks the gems: the store answers that gems may be bought first, each time.
            _server.Store("second_currency/buy", "{\"result\":\"PurchaseRequestSuccessful\"}");
            var screen = PickingScreen();
            var offers = new System.Collections.Concurrent.ConcurrentQueue<FeatureOfferData>();
            // Records every feature offer fired, to check which offer covers the shortfall.
            _session.Resolve<IFeatureOfferService>().TriggerFired += offer => { offers.Enqueue(offer); return Task.CompletedTask; };
            PickFirstItem(screen);
            ElevatorMiniGameOhNoPopup ohNo = null;
            FeatureLogin.WaitUntil(() => (ohNo = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(screen.Parent))) != null);

            _app.Host.Run(() => ohNo.KeepPlaying.Tap());

            // Waits for the second buy request.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Count == 2);
            var gems = Assert.IsType<FeatureOfferSecondCurrencyData>(Assert.Single(offers));
            // The needed amount of 20 is the gems option's cost from the payment page.
            Assert.Equal((FeatureOfferTrigger.ElevatorMiniGameGems, FeatureOfferType.PuzzleGemsOffer, 20L), (gems.Trigger, gems.Type, gems.NeededAmount));
            // Idles 500 ms to check that no third buy follows and that the extra pick is never
            // confirmed to round 2000.
            _app.Host.Idle(500);
            Assert.Equal(2, _server.RequestsTo("second_currency/buy").Count);
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/2000"));
        }

        [Fact]
        public void Giving_up_after_a_bomb_and_again_on_the_show_must_go_on_screen_confirms_the_bomb_without_a_purchase()
        {
            StoreBombPick();
            // gameOver with no picks left, so this confirmation ends the game.
            _server.Store("bonusgame/game/g-1/2000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":true," +
                "\"info\":{\"simpleValues\":{\"level\":0,\"maxLevelId\":5},\"picksLeft\":0}}");
            var screen = PickingScreen();
            PickFirstItem(screen);
            ElevatorMiniGameOhNoPopup ohNo = null;
            FeatureLogin.WaitUntil(() => (ohNo = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(screen.Parent))) != null);

            // Below the last floor, giving up is asked once more (the show must go on), and only then confirmed.
            _app.Host.Run(() => ohNo.GiveUpButton.Tap());
            ElevatorMiniGameShowMustGoOnPopup showMustGoOn = null;
            FeatureLogin.WaitUntil(() => (showMustGoOn = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameShowMustGoOnPopup>(screen.Parent))) != null);
            // Nothing is confirmed while the second screen is up.
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/2000"));
            _app.Host.Run(() => showMustGoOn.GiveUpButton.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-1/2000").Count == 1);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameShowMustGoOnPopup>(screen.Parent)) == null);
            // Giving up never buys anything.
            Assert.Empty(_server.RequestsTo("second_currency/buy"));
        }

        [Fact]
        public void Giving_up_after_a_bomb_on_the_last_floor_confirms_the_bomb_and_shows_the_lose_screen_which_closes_by_itself_and_ends_the_game()
        {
            // Level 5 equals maxLevelId, the last floor, so giving up skips the show must go on
            // step.
            StoreBombPick(level: 5);
            _server.Store("bonusgame/game/g-1/2000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":true," +
                "\"info\":{\"simpleValues\":{\"level\":5,\"maxLevelId\":5},\"picksLeft\":0}}");
            var screen = PickingScreen(level: 5);
            var lobby = _app.Host.Run(() => screen.Parent);
            PickFirstItem(screen);
            ElevatorMiniGameOhNoPopup ohNo = null;
            FeatureLogin.WaitUntil(() => (ohNo = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameOhNoPopup>(lobby))) != null);

            _app.Host.Run(() => ohNo.GiveUpButton.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameLosePopup>(lobby)) != null);
            Assert.Single(_server.RequestsTo("bonusgame/game/g-1/2000"));
            // The lose screen closes without a tap, and the picking screen is removed after it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameLosePopup>(lobby)) == null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SlotoShowGamePopup>(lobby)) == null);
        }

        [Fact]
        public void With_hold_on_on_grab_and_go_asks_to_hold_on_whose_ok_keeps_the_floor_and_whose_done_shows_the_shows_over_screen()
        {
            // Round 1000 is grab and go's collect; it must not be sent in this test.
            _server.Store("bonusgame/game/g-1/1000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":true,\"info\":{\"simpleValues\":{\"level\":1,\"maxLevelId\":5}}}");
            // Passes the hold on feature string as an extra feature.
            var screen = PickingScreen(level: 1, features: GameFeatureString.SlotoShowMiniGameHoldOn);
            // Retaps grab and go every 200 ms until the hold on popup appears, because taps during
            // the opening animation are not taken.
            ElevatorMiniGameHoldOnPopup HoldOn()
            {
                ElevatorMiniGameHoldOnPopup shown = null;
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => screen._btnGrabNGo.Tap());
                    _app.Host.Idle(200);
                    return (shown = _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameHoldOnPopup>(screen.Parent))) != null;
                });
                return shown;
            }

            var holdOn = HoldOn();
            // OK closes the popup, keeps the floor open and shows no shows over screen.
            _app.Host.Run(() => holdOn._btnOK.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorMiniGameHoldOnPopup>(screen.Parent)) == null);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ElevatorShowOverPopup>(screen.Parent)));
            holdOn = HoldOn();
            _app.Host.Run(() => holdOn._btnImDone.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ElevatorShowOverPopup>(screen.Parent)) != null);
            // The shows over screen appears without round 1000 having been requested.
            Assert.Empty(_server.RequestsTo("bonusgame/game/g-1/1000"));
        }

        [Fact]
        public void The_picking_screens_info_button_opens_the_elevators_feature_info_with_its_pack()
        {
            var screen = PickingScreen();
            // Stored after the picking screen opened, replacing the art packs: a manifest listing
            // page1 and page1 as an image URL.
            _server.Store("assets", "[{\"id\":\"feature_info_slotoshow_k\",\"data\":[{\"name\":\"feature_info_manifest\",\"type\":3," +
                "\"data\":\"{\\\"pageResources\\\":[\\\"page1\\\"]}\"},{\"name\":\"page1\",\"type\":2,\"data\":\"" + _server.BaseUrl + "page1.png\"}]}]");
            _server.Store("page1.png", "png");

            // Tapped as the player does, once the floor takes taps (after its opening animation).
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => screen._infoBtn.Tap());
                _app.Host.Idle(200);
                return _server.RequestsTo("assets").Any(r => r.Query.Contains("assetIds=feature_info_slotoshow_k"));
            });
            // The pack read, its page is shown in the elevator's own info popup (the skin of its feature info id).
            ElevatorFeatureInfoView info = null;
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => FeatureLogin.Find<ElevatorFeatureInfoView>(screen.Parent))) != null);
            Assert.Equal(_server.BaseUrl + "page1.png", _app.Host.Run(() => FeatureLogin.Find<WebImageNode>(info._backgroundHolder).Url));
        }

        [Fact]
        public void Grab_and_go_on_a_higher_floor_shows_the_shows_over_screen_whose_collect_force_ends_the_game()
        {
            _server.Store("bonusgame/game/g-1/1000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":true,\"info\":{\"simpleValues\":{\"level\":1,\"maxLevelId\":5}}}");
            var screen = PickingScreen(level: 1);

            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => screen._btnGrabNGo.Tap());
                _app.Host.Idle(200);
                return _app.Host.Run(() => FeatureLogin.Find<ElevatorShowOverPopup>(screen.Parent)) != null;
            });
            var showsOver = _app.Host.Run(() => FeatureLogin.Find<ElevatorShowOverPopup>(screen.Parent));
            // Level 1 reads 2/6.
            Assert.Equal("2/6", _app.Host.Run(() => showsOver._actStepTxt.TextRenderer.Text));
            _app.Host.Run(() => showsOver._colectBtn.Tap());

            // Collect sends round 1000.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-1/1000").Count == 1);
            // Looks in the current view context, since the game has ended and the screen's parent
            // may no longer hold it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SlotoShowGamePopup>(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View)) == null);
        }

        [Fact]
        public void The_last_floors_win_shows_the_complete_screen_whose_collect_ends_the_game_and_hands_on_its_pachinko_board()
        {
            // Item 0's feature 8 matches combination 2, a goods reward naming board b-7, on the
            // last level with lastLevelReached and no picks left.
            _server.Store("bonusgame/game/g-1/0", "{\"roundId\":1,\"selectedItems\":[{\"itemId\":0,\"info\":{\"selected\":true,\"feature\":8," +
                "\"characteristic\":\"freePickItem\"}}],\"combinations\":[{\"combinationId\":2,\"features\":[{\"id\":8,\"matched\":true}]," +
                "\"rewards\":[{\"type\":\"GOODS\",\"value\":146,\"info\":{\"rewardType\":\"BALLINKO\",\"boardId\":\"b-7\"}}]}],\"gameOver\":false," +
                "\"info\":{\"simpleValues\":{\"level\":5,\"maxLevelId\":5,\"lastLevelReached\":true},\"picksLeft\":0}}");
            _server.Store("bonusgame/game/g-1/3000", "{\"roundId\":2,\"selectedItems\":[],\"combinations\":[],\"gameOver\":true,\"info\":{\"simpleValues\":{\"level\":5,\"maxLevelId\":5}}}");
            string board = null;
            var screen = PickingScreen(level: 5);
            // Subscribed before the pick so that the board id is caught when it is published.
            using var pachinko = _session.Resolve<EventBus.IEventBusService>().Subscribe<string>("BRITEVEX.ElevatorMiniGame", "PachinkoReceived", b => board = b);

            PickFirstItem(screen);

            ElevatorShowOverPopup complete = null;
            FeatureLogin.WaitUntil(() => (complete = _app.Host.Run(() => FeatureLogin.Find<ElevatorShowOverPopup>(screen.Parent))) != null);
            _app.Host.Run(() => complete._colectBtn.Tap());
            // Both the collect request and the published board are needed before the check.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/g-1/3000").Count == 1 && board != null);
            Assert.Equal("b-7", board);
        }

        [Fact]
        public void An_unfinished_castle_game_the_recovery_lists_after_login_is_resumed_on_its_floor()
        {
            // The castle game g-2 the server lists as unfinished, on its second floor.
            _server.Store("bonusgame/games/SlotohotelCastleHero", "{\"games\":[{\"gameId\":\"g-2\",\"info\":{\"assetKey\":\"k\",\"configLabel\":\"c\"," +
                "\"maxCoinsReward\":1000,\"premiumLevelMaxId\":5,\"freemiumLevelMaxId\":3,\"specialLevels\":[]}}]}");
            // Game g-2's state is level 1 of maxLevelId 5, read when the game is resumed.
            _server.Store("bonusgame/game/g-2", "{\"info\":{\"simpleValues\":{\"level\":1,\"maxLevelId\":5},\"picksLeft\":1},\"items\":[" +
                string.Join(",", Enumerable.Range(0, 4).Select(i => "{\"itemId\":" + i + ",\"info\":{\"characteristic\":\"freePickItem\"}}")) + "],\"combinations\":[]}");
            // The default label c matches the configLabel of the listed game.
            StoreArt();
            // Logs in with only the castle feature, and no game is played from the bus.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoShowCastleMiniGame).GetAwaiter().GetResult();

            _app.Host.Run(() =>
            {
                _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
                // Publishing the recoverable types leads to one request for the castle hero's
                // unfinished games.
                _session.Resolve<EventBus.IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                    new BRITEVEX.Recovery.Api.EventBusParams.RecoverableTypesParams { RecoverableTypes = { "SlotohotelCastleHero" } });
            });

            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/games/SlotohotelCastleHero").Count == 1);
            SlotoShowGamePopup screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() =>
                FeatureLogin.Find<SlotoShowGamePopup>(((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View))) != null);
            // Resumed at level 1, which reads 2/6.
            Assert.Equal("2/6", _app.Host.Run(() => screen._actLevelRegular.TextLineRenderer.Text));
        }

        public void Dispose()
        {
            // Only a test that got as far as login has a session, and it is disposed on the host.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
            // Clears the server URL so that an app started later does not keep it.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
