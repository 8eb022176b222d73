/*
 * Exercises the wheel of stars feature of a started app through the commands it answers on its
 * topic and through its screens, against a local server that replays stored JSON and records
 * requests. The constructor points the app at that server and a temporary content root, records
 * every machine switch in the static Launched bag, and sets two dynamic config values. Each test
 * stores its replies and signs in through SignIn. Screen tests build on one another:
 * ReachTheCardSelection opens the wheel for collection 3 and keeps the command's task in _opened,
 * ReachTheWheel chooses cards and continues, and PlayRound spins and raises the wheel's animation
 * events until the winning screen shows. Most tests end by waiting for _opened to complete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.View;
using BRITEVEX.WheelOfStarsV2.WinningScreen.View;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Api.Context;
using BRITEVEX.WheelOfStarsV2.Api.Model;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using Server;
using BRITEVEX.Contracts.Session;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 114 in the started program: the wheel of stars answers the "BRITEVEX.WheelOfStarsV2" commands that the card
    /// album sends (through the command proxy, in the signed-in session): whether a collection's wheel may be spun,
    /// and opening the wheel for a collection, both only while the feature is on; and, once signed in, it asks for the
    /// unfinished wheels when the recovery lists them and the arena has loaded. A round is played and its prizes collected:
    /// a won machine opened (the machines activity asks for it), a won pachinko board (Balinko) played
    /// by 125's Pachinko once a machine is open.
    /// </summary>
    [Collection("App")]
    public sealed class WheelOfStarsV2Tests : IDisposable
    {
        /// <summary>
        /// Topic of every command that Send executes.
        /// </summary>
        private const string Topic = "BRITEVEX.WheelOfStarsV2";

        /// <summary>
        /// Per-instance content root. The GUID keeps the folders apart.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "wos-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Assigned by SignIn and null until then, hence the ?. in Dispose.
        /// </summary>
        private ILifetimeScope _session;
        /// <summary>
        /// Task of the OpenWOS command that ReachTheCardSelection starts. Tests take its completion
        /// as the feature having ended.
        /// </summary>
        private Task<object> _opened;

        public WheelOfStarsV2Tests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // A machine launch is heard as the machines activity asks for the game.
            _app = TestApp.Start();
            // Subscribed on the root bus before any sign-in. Each SwitchGame adds the game id and
            // launch source, which the wild card machine test looks for.
            _app.Resolve<IEventBusService>().Subscribe<BRITEVEX.Games.API.Events.SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => Launched.Add((e.Game.GameId, e.Game.LaunchSource.Source)));
            // Album requests then go to the collectibles/ paths that StoreWheel fills.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            // StoreWheel's asset list holds wos2_3, which is this prefix followed by collection 3.
            _app.Resolve<DynamicConfigStore>().Set("wos2:asset_id_prefix", "wos2_");
        }

        /// <summary>Whether the test signs in before the lobby is shown (FeatureLogin.SignIn).</summary>
        private bool _beforeTheLobby;

        /// <summary>
        /// With featureOn false, the sign-in passes no segments and no feature string. Otherwise it
        /// passes the WheelOfStarsV2 string in Standalone mode, plus any extra segments (the
        /// Pachinko tests add theirs). _beforeTheLobby picks SignIn over LogIn, and the awaited
        /// scope replaces _session.
        /// </summary>
        private async Task SignIn(bool featureOn = true, params GameFeature[] segments) =>
            _session = featureOn
                ? await (_beforeTheLobby ? FeatureLogin.SignIn(_app, _server, LoginMode.Standalone, segments, GameFeatureString.WheelOfStarsV2)
                    : FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments, GameFeatureString.WheelOfStarsV2))
                : await FeatureLogin.LogIn(_app, _server);

        /// <summary>
        /// Executed on the app host through the session's command proxy. Callers cast the result to
        /// WOSAvailabilityInfo for GetWOSAvailability, or to bool for OpenWOS.
        /// </summary>
        private Task<object> Send(string name, object context) =>
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, name, context));

        private IViewContext ViewContext() => _app.Resolve<IObservableViewContext>().ViewContext;

        /// <summary>
        /// Sets the application state to Lobby on the host, then returns the view context. The
        /// album and screen tests call this before opening anything.
        /// </summary>
        private IViewContext Lobby() => _app.Host.Run(() =>
        {
            _app.Resolve<ObservableViewContext>().ViewContextApplicationState = ApplicationState.Lobby;
            return ViewContext();
        });

        [Fact]
        public async Task The_availability_of_a_collections_wheel_is_its_cooldown_at_the_server()
        {
            // A nonzero timeLeft means a cooldown. 12.5 comes back unchanged as Cooldown, with the
            // spin unavailable.
            _server.Store("wheel_of_stars/cooldown", "{\"timeLeft\":12.5}");
            await SignIn();

            var info = (WOSAvailabilityInfo)await Send("GetWOSAvailability", new WOSAvailabilityContext(7));

            Assert.Equal((true, false, 12.5), (info.IsFeatureAvailable, info.IsSpinAvailable, info.Cooldown));
            var request = Assert.Single(_server.RequestsTo("wheel_of_stars/cooldown"));
            // The collection id from the context, 7, and the session id both go in the query.
            Assert.Contains("collectionId=7", request.Query);
            Assert.Contains("session_id=s-1", request.Query);
        }

        [Fact]
        public async Task The_album_of_a_collection_with_a_wheel_shows_the_wheels_cooldown_from_the_server()
        {
            // Album 19 is of collection 8, the first whose album asks the wheel of stars service.
            StoreWheel(19);
            // The album timer shows 01:00:00 for 3600000, so the album reads timeLeft as
            // milliseconds.
            _server.Store("wheel_of_stars/cooldown", "{\"timeLeft\":3600000}");
            await SignIn();
            var view = ((SF.Common.View.ViewContext)Lobby()).View;

            // Opens album 19 from the lobby through the card album's own command, as the album
            // would be opened.
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery",
                new BRITEVEX.SlotoCardsV2.API.Gallery.GalleryContext(ViewContext(), 19, -1, BRITEVEX.SlotoCardsV2.API.Gallery.GalleryOpenSource.Lobby)));

            AlbumWosIndicationView wos = null;
            // The indication can exist while still hidden, so the wait also requires that it is
            // shown. 30 seconds allows for loading the album.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (wos = FeatureLogin.Find<AlbumWosIndicationView>(view)) != null && !wos.Hidden), 30000);
            // Allows for seconds that pass before the read: 01:00:00, or 00:59:50 to 00:59:59.
            Assert.Matches("^(01:00:00|00:59:5[0-9])$", _app.Host.Run(() => wos._timerTxt.TextLineRenderer.Text));
            // The cooldown is asked for collection 8, not for the album id.
            Assert.Contains("collectionId=8", Assert.Single(_server.RequestsTo("wheel_of_stars/cooldown")).Query);
        }

        [Fact]
        public async Task With_the_feature_off_the_wheel_is_neither_available_nor_opened()
        {
            await SignIn(featureOn: false);

            var info = (WOSAvailabilityInfo)await Send("GetWOSAvailability", new WOSAvailabilityContext(7));
            var opened = (bool)await Send("OpenWOS", new WOSContext(ViewContext(), 7));

            // With the feature off, both flags are false and the cooldown is 0, and neither
            // command reaches the server.
            Assert.Equal((false, false, 0.0), (info.IsFeatureAvailable, info.IsSpinAvailable, info.Cooldown));
            Assert.False(opened);
            Assert.Empty(_server.RequestsTo("wheel_of_stars/cooldown"));
            Assert.Empty(_server.RequestsTo("wheel_of_stars/collectionGames"));
        }

        [Fact]
        public async Task A_wheel_in_cooldown_is_not_opened_after_the_unfinished_games_were_asked_for()
        {
            // An empty list of unfinished games, so OpenWOS goes on to check the cooldown.
            _server.Store("wheel_of_stars/collectionGames", "[]");
            _server.Store("wheel_of_stars/cooldown", "{\"timeLeft\":3600}");
            await SignIn();

            var opened = (bool)await Send("OpenWOS", new WOSContext(ViewContext(), 7));

            // The command reports true even though the cooldown of 3600 stops it before any
            // preview or state request.
            Assert.True(opened);
            Assert.Single(_server.RequestsTo("wheel_of_stars/collectionGames"));
            Assert.Single(_server.RequestsTo("wheel_of_stars/cooldown"));
            Assert.Empty(_server.RequestsTo("wheel_of_stars/preview"));
            Assert.Empty(_server.RequestsTo("wheel_of_stars/state"));
        }

        [Fact]
        public async Task Unfinished_wheels_are_asked_for_once_recovery_lists_them_and_the_arena_has_loaded()
        {
            _server.Store("wheel_of_stars/collectionGames", "[]");
            // Signs in before the lobby is shown, so the arena has not loaded yet.
            _beforeTheLobby = true;
            await SignIn();

            _app.Host.Run(() => _app.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                new RecoverableTypesParams { RecoverableTypes = new List<string> { "WoS" } }));
            // The recovery notice alone, given 200 ms, must not cause a request.
            _app.Host.Idle(200);
            Assert.Empty(_server.RequestsTo("wheel_of_stars/collectionGames"));

            // Showing the lobby supplies the second condition, and the request then follows.
            _app.Host.Run(() => FeatureLogin.ShowLobby(_session));
            FeatureLogin.WaitUntil(() => _server.RequestsTo("wheel_of_stars/collectionGames").Any());
            Assert.Contains("session_id=s-1", _server.RequestsTo("wheel_of_stars/collectionGames").Single().Query);
        }

        [Fact]
        public async Task A_second_recovery_notice_while_the_first_recovery_runs_asks_for_the_unfinished_wheels_once()
        {
            _server.Store("wheel_of_stars/collectionGames", "[]");
            _beforeTheLobby = true;
            await SignIn();
            _app.Host.Run(() => FeatureLogin.ShowLobby(_session));
            _app.Host.Idle(200);

            _app.Host.Run(() =>
            {
                // Both notices are published in one host run, so the second arrives while the
                // first recovery is still running.
                for (var i = 0; i < 2; i++)
                    _app.Resolve<IEventBusService>().Publish("BRITEVEX.Recovery", "PublishRecoverableTypes",
                        new RecoverableTypesParams { RecoverableTypes = new List<string> { "WoS" } });
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("wheel_of_stars/collectionGames").Any());
            // Gives a duplicate request 500 ms to arrive before the count is checked.
            _app.Host.Idle(500);
            Assert.Single(_server.RequestsTo("wheel_of_stars/collectionGames"));
        }

        /// <summary>
        /// The collection (3, album 12) that the player's wheel is opened for: three regular wheels and the special
        /// one, one card of the album that the server chooses for the player, the title screen to show first; the
        /// album's cards from the collectibles stand-in (another album's, if given).
        /// </summary>
        private void StoreWheel(int album = 12)
        {
            // No unfinished games and a zero cooldown, so OpenWOS goes straight to the preview.
            _server.Store("wheel_of_stars/collectionGames", "[]");
            _server.Store("wheel_of_stars/cooldown", "{\"timeLeft\":0}");
            // Each wheel has an index equal to its id and the same type as its price type. It has
            // two wedges, with multipliers 1 and 2 and no rewards.
            string Wheel(int id, string type, int price) => "{\"index\":" + id + ",\"id\":" + id + ",\"wheelType\":\"" + type + "\",\"priceType\":\"" + type +
                "\",\"price\":" + price + ",\"wedges\":[{\"index\":0,\"multiplier\":1,\"rewards\":[]},{\"index\":1,\"multiplier\":2,\"rewards\":[]}]}";
            // Card 120 is held twice and priced 10 for REGULAR. The wheels are three REGULAR (10,
            // 20, 30) and one SPECIAL (5). showInitialTitle makes the title screen come first.
            // chooseForMeCards picks one card 120, which the spin body later carries.
            _server.Store("wheel_of_stars/preview", "{\"cards\":[{\"id\":120,\"amount\":2,\"rarity\":1,\"type\":\"SIMPLE\",\"prices\":[{\"priceType\":\"REGULAR\",\"price\":10}]}]," +
                "\"wheels\":[" + Wheel(1, "REGULAR", 10) + "," + Wheel(2, "REGULAR", 20) + "," + Wheel(3, "REGULAR", 30) + "," + Wheel(4, "SPECIAL", 5) + "]," +
                "\"previousBalance\":[],\"showInitialTitle\":true,\"showIntroTooltip\":false,\"chooseForMeCards\":[{\"id\":120,\"amount\":1}]}");
            _server.Store("assets", "[{\"id\":\"wos2_3\",\"data\":[]}]");
            // The album is active and closes in 86400000 ms.
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":" + album + ",\"state\":\"ACTIVE\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/" + album + "/config", "{\"id\":" + album + ",\"name\":\"Twelve\",\"sets\":[{\"id\":121,\"name\":\"First\",\"cards\":[{\"id\":120,\"setId\":121,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            // The state's count of 2 for card 120 matches the amount in the preview.
            _server.Store("collectibles/album/" + album + "/state", "{\"Id\":" + album + ",\"Sets\":[{\"Id\":121,\"Cards\":[{\"Id\":120,\"Count\":2}]}]}");
            _server.Store("collectibles/album/" + album + "/benefits", "{\"id\":" + album + ",\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":121,\"reward\":100000,\"bundleRewards\":[]}]}");
        }

        /// <summary>
        /// The round played from the lobby: the player has the cards chosen for them and goes on; the wheel the cards
        /// reach is spun (its start, loop and stop: the scene's events, raised here) and stops on the server's wedge
        /// (the spin's answer, with these final rewards); the winning screen, once shown.
        /// </summary>
        private async Task<WOSWinningSceenView> PlayRound(string extraRewards, params GameFeature[] segments)
        {
            // The spin finishes the game on wedge 1 of wheel 1 (multiplier 2), with no next
            // wheels. The final rewards are 25000 RegularReward followed by extraRewards, which
            // must start with a comma when not empty.
            _server.Store("wheel_of_stars/spin", "{\"gameFinished\":true,\"previousWheels\":[{\"index\":1,\"id\":1,\"wheelType\":\"REGULAR\",\"winningWedge\":1," +
                "\"wedges\":[{\"index\":0,\"multiplier\":1,\"rewards\":[]},{\"index\":1,\"multiplier\":2,\"rewards\":[]}]}],\"nextWheels\":[]," +
                "\"finalRewards\":{\"extraRewards\":[{\"skuId\":\"RegularReward\",\"skuData\":{\"amount\":25000}}" + extraRewards + "]}}");
            // No deselecting on the way to the wheel.
            var (view, wheel) = await ReachTheWheel(false, segments);
            _app.Host.Run(() => wheel._spinBtn.Tap());
            WOSWinningSceenView win = null;
            // Each poll raises the start, loop end and stop events, in that order, on every filter
            // of the move animation, then looks for the winning screen. Events raised before the
            // spin's answer are simply raised again on the next poll.
            FeatureLogin.WaitUntil(() => (win = _app.Host.Run(() =>
            {
                foreach (var name in new[] { "EndStartAnimation", "finishLoop", "EndStopAnimation" })
                    foreach (var filter in wheel._wheelMoveAnimation.EventFilters.ToList())
                        filter.Handle(new Monosyne.Events.Event(name));
                return FeatureLogin.Find<WOSWinningSceenView>(view);
            })) != null);
            return win;
        }

        /// <summary>
        /// The wheel opened from the lobby for the cards chosen for the player, not yet spun; if asked, the player first
        /// deselects the chosen cards (the same button, once they are chosen) and has them chosen again.
        /// </summary>
        private async Task<(ContainerNode view, WOSWheelView wheel)> ReachTheWheel(bool deselectedOnce, params GameFeature[] segments)
        {
            var (view, screen) = await ReachTheCardSelection(segments);
            // The first tap chooses the server's cards for the player.
            _app.Host.Run(() => screen._btnChooseForMebtnChooseForMe.Tap());
            if (deselectedOnce)
            {
                // On chosen cards the same button deselects, so these two taps deselect once and
                // choose again.
                _app.Host.Run(() => screen._btnChooseForMebtnChooseForMe.Tap());
                _app.Host.Run(() => screen._btnChooseForMebtnChooseForMe.Tap());
            }
            WOSWheelView wheel = null;
            FeatureLogin.WaitUntil(() =>
            {
                // Continue is tapped again every 200 ms until the wheel view appears.
                _app.Host.Run(() => screen._continueBtn.Tap());
                _app.Host.Idle(200);
                return (wheel = _app.Host.Run(() => FeatureLogin.Find<WOSWheelView>(view))) != null;
            });
            return (view, wheel);
        }

        /// <summary>The wheel opened from the lobby for the collection: its title screen passed, the card selection shown.</summary>
        private async Task<(ContainerNode view, CardsSelectionScreenView screen)> ReachTheCardSelection(params GameFeature[] segments)
        {
            // The default album 12 of collection 3.
            StoreWheel();
            await SignIn(true, segments);
            var view = ((SF.Common.View.ViewContext)Lobby()).View;
            // Not awaited: the OpenWOS task completes only when the feature ends, so it is kept in
            // _opened for the tests to wait on.
            _opened = _app.Host.Run(() => Send("OpenWOS", new WOSContext(ViewContext(), 3)));
            WOSTitleScreenView title = null;
            FeatureLogin.WaitUntil(() => (title = _app.Host.Run(() => FeatureLogin.Find<WOSTitleScreenView>(view))) != null);
            // Closing the title screen leads to the card selection.
            _app.Host.Run(() => title._titleCloseBigBtn.Tap());
            CardsSelectionScreenView screen = null;
            FeatureLogin.WaitUntil(() => (screen = _app.Host.Run(() => FeatureLogin.Find<CardsSelectionScreenView>(view))) != null);
            return (view, screen);
        }

        [Fact]
        public async Task The_card_selection_closed_is_told_to_analytics_and_ends_the_feature_with_no_wheel()
        {
            var (view, screen) = await ReachTheCardSelection();

            // Closing the card selection must end OpenWOS without any wheel shown.
            _app.Host.Run(() => screen._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
            Assert.Contains("WOS2_CARDS_SELECTION_SCREEN_CLOSE", _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Select(e => e.Name));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<WOSWheelView>(view)));
        }

        [Fact]
        public async Task The_wheel_screen_closed_before_its_spin_ends_the_feature_with_nothing_spun_and_tells_analytics_the_close_and_the_buttons_used()
        {
            // The round goes through one deselect, for the counter event checked below.
            var (view, wheel) = await ReachTheWheel(true);

            // The close button is taken once the wheels are set up (until then it is disabled).
            FeatureLogin.WaitUntil(() =>
            {
                // Close is tapped every 200 ms until the wheel view is gone.
                _app.Host.Run(() => wheel._closeBtn.Tap());
                _app.Host.Idle(200);
                return _app.Host.Run(() => FeatureLogin.Find<WOSWheelView>(view)) == null;
            });

            FeatureLogin.WaitUntil(() => _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Any(e => e.Name == "WOS2_WHEELS_SCREEN_CLOSE"));
            // The feature ends there, with no spin and no winning screen.
            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
            Assert.Empty(_server.RequestsTo("wheel_of_stars/spin"));
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<WOSWinningSceenView>(view)));
            // At the end, the buttons the player used are counted: the chosen cards deselected once.
            var counter = _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Single(e => e.Name == "Wos2ButtonsClickedCounterEvent");
            // The counter is sent once. "1" is the single deselect made by ReachTheWheel(true).
            Assert.Contains(new KeyValuePair<string, string>("deselectedChoose", "1"), counter.Fields);
        }

        [Fact]
        public async Task A_round_chooses_the_cards_for_the_player_spins_the_wheel_at_the_server_and_shows_its_win()
        {
            var win = await PlayRound("");

            // The 25000 RegularReward is shown with a thousands separator.
            Assert.Equal("25,000", _app.Host.Run(() => win._winTxt.TextLineRenderer.Text));
            var spin = Assert.Single(_server.RequestsTo("wheel_of_stars/spin"));
            Assert.Contains("collectionId=3", spin.Query);
            // The chosen card and amount come from the preview's chooseForMeCards.
            Assert.Contains("\"cards\":[{\"id\":120,\"amount\":1}]", spin.Body);
            Assert.Contains("\"chosenForMe\":true", spin.Body);
            var sent = _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Select(e => e.Name).ToList();
            Assert.Contains("WOS2_CARD_SELECTION_ENTER", sent);
            Assert.Contains("Wos2CardsSelectionScreenGoSpinClickEvent", sent);
        }

        [Fact]
        public async Task The_prizes_are_collected_at_the_server_with_their_bonuses_and_a_won_machine_shows_its_icon()
        {
            // Registers machine 42 in the games repository, so that the machine reward has a known
            // game to show.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Sevens" }) }, "lobby");
            // The collect reply names bonus b-1, which the feature then collects with its bonus
            // type.
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[{\"skuId\":1,\"bonusId\":\"b-1\"}]}");
            _server.Store("user_bonuses/b-1/collect", "{\"skuUnitResults\":[]}");
            var win = await PlayRound(",{\"skuId\":\"GameManiaSku\",\"skuData\":{\"machine\":42}}");
            // The won machine puts exactly one icon under the first icon holder.
            Assert.Single(_app.Host.Run(() => win._icon0machineIconHolder.Children.ToList()));

            _app.Host.Run(() => win._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<WOSWinningSceenView>(ViewContext().View)));
            Assert.Contains("collectionId=3", Assert.Single(_server.RequestsTo("wheel_of_stars/collect")).Body);
            // The bonus collect body is form encoded, so it is unescaped before the bonus type is
            // checked.
            Assert.Contains("bonusType=SmWheelOfStars2", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("user_bonuses/b-1/collect")).Body));
            Assert.Contains("WOS2_WINNING_SCREEN_CONTINUE", _app.Resolve<EventStreaming.EventStreamingService>().SentEvents.Select(e => e.Name));
        }

        [Fact]
        public async Task A_prize_that_closes_the_wheel_once_collected_ends_it_without_the_error_popup()
        {
            // No bonus ids, so no bonus collect follows the wheel's own collect.
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            var win = await PlayRound(",{\"skuId\":\"FreeSpins\",\"skuData\":{\"amount\":5}}");

            _app.Host.Run(() => win._collectBtn.Tap());

            // Free spins need nothing more of the wheel: the SKU handler closes it, and the feature ends there.
            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
            // The wheel closed by the SKU handler must not surface as an error.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ErrorPopup>(ViewContext().View)));
        }

        [Fact]
        public async Task A_wild_card_prize_of_a_known_machine_opens_that_machine_once_the_wheel_is_closed()
        {
            // Machine 42 must be known for the wild card to launch it.
            _app.Resolve<IGamesProvider>().GamesRepository.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 42, name = "Sevens" }) }, "lobby");
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            var win = await PlayRound(",{\"skuId\":\"WildCard\",\"skuData\":{\"machine\":42}}");

            _app.Host.Run(() => win._collectBtn.Tap());

            // Launched is shared by all the class's tests, so membership is checked rather than a
            // count.
            FeatureLogin.WaitUntil(() => Launched.Contains((42, GameLaunchSource.FromWheelOfStars)));
            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
        }

        [Fact]
        public async Task A_balinko_prize_won_in_the_lobby_is_played_on_the_arena()
        {
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            // The Pachinko segments turn on the feature that plays the board.
            var win = await PlayRound(",{\"skuId\":\"Balinko\",\"skuData\":{\"boardId\":\"b-7\"}}", GameFeature.Pachinko, GameFeature.PachinkoEnabled);
            var orchestrator = _session.Resolve<ModulesOrchestrator>();
            // Collecting before the Pachinko root controller is registered would leave nothing to
            // play the board.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag("PachinkoRootController")) != null);

            _app.Host.Run(() => win._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            // The board id is accepted in either the body or the query.
            Assert.Contains("boardId=b-7", _server.RequestsTo("pachinko/start").Single().Body + _server.RequestsTo("pachinko/start").Single().Query);
        }

        [Fact]
        public async Task A_balinko_prize_is_played_on_its_pachinko_board_once_a_machine_is_open()
        {
            // Won before the lobby's arena is ready (in the lobby it is played on the arena's controller).
            _beforeTheLobby = true;
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            var win = await PlayRound(",{\"skuId\":\"Balinko\",\"skuData\":{\"boardId\":\"b-7\"}}", GameFeature.Pachinko, GameFeature.PachinkoEnabled);
            var orchestrator = _session.Resolve<ModulesOrchestrator>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => orchestrator.GetByTag("PachinkoRootController")) != null);

            _app.Host.Run(() => win._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => _opened.IsCompleted);
            // The wheel ends without starting the board while no machine is open.
            Assert.Empty(_server.RequestsTo("pachinko/start"));

            // A machine opened: its slot controller bound to its tag as 064's SlotCompositeController does, and the slot ready.
            _app.Host.Run(() =>
            {
                // A minimal slot screen, initialized before its controller gets the view context
                // and starts.
                var screen = new ContainerNode(_app.Game) { Id = "slot" };
                screen.Initialize();
                var slot = new SlotController();
                slot.SetViewContext(new SF.Common.View.ViewContext(screen, "slot"));
                slot.Start();
                // Bound under the tag the Pachinko feature waits for. SlotReady, with its payload
                // of 15, then marks the slot as ready.
                orchestrator.BindControllerToTag(slot, "SlotController");
                _session.Resolve<IEventBusService>().Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15);
            });
            FeatureLogin.WaitUntil(() => _server.RequestsTo("pachinko/start").Any());
            var start = _server.RequestsTo("pachinko/start").Single();
            Assert.Contains("boardId=b-7", start.Body + start.Query);
        }

        [Fact]
        public async Task A_wild_card_collection_prize_opens_the_wild_card_popup_whose_card_is_played_before_the_wheel_ends()
        {
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            // One wild card game, g-1. Wedge 3 rewards card 120 and affects album 12, the album
            // that StoreWheel stores.
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":120}}]}],\"info\":{\"affectedAlbums\":[12]}}");
            // Reply to playing wedge 3. The test expects this request exactly once.
            _server.Store("client/game/wild-card/g-1/3", "{\"wedgeId\":3}");
            var win = await PlayRound(",{\"skuId\":\"Collection\",\"skuData\":{\"game\":{\"templateId\":5,\"gameType\":\"wild-card\"}}}");
            var view = ViewContext().View;

            _app.Host.Run(() => win._collectBtn.Tap());
            WildCardItemView card = null;
            // The album's card, on one of the table's items (the others are spare rows, without a card).
            IEnumerable<WildCardItemView> Items(AbstractNode node) => node is WildCardItemView item ? new[] { item }
                : (node as ContainerNode)?.Children.SelectMany(Items).ToList() ?? Enumerable.Empty<WildCardItemView>();
            // Only the item whose card data has id 120 counts. Items without data are skipped by
            // the ?. operator.
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => Items(view).FirstOrDefault(item => item.Data?.CardViewData.Id == 120))) != null, 30000);
            // The player holds that card already: the owned cards are shown (not only the missing ones) to pick it.
            var popup = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(view));
            _app.Host.Run(() => popup._showOnlyMissingCardsCkx.Tap());
            _app.Host.Run(() => card._cardIconBtn.Tap());
            _app.Host.Run(() => popup._addToMyAlbumBtn.Tap());
            WildCardConfirmationPopup confirmation = null;
            FeatureLogin.WaitUntil(() => (confirmation = _app.Host.Run(() => FeatureLogin.Find<WildCardConfirmationPopup>(view))) != null, 30000);
            _app.Host.Run(() => confirmation._okBtn.Tap());

            // OpenWOS completes only after the wild card is played, which the single request to
            // wedge 3 confirms.
            FeatureLogin.WaitUntil(() => _opened.IsCompleted, 30000);
            Assert.Single(_server.RequestsTo("client/game/wild-card/g-1/3"));
        }

        [Fact]
        public async Task A_wild_card_mini_game_prize_opens_the_wild_card_popup()
        {
            _server.Store("wheel_of_stars/collect", "{\"rewardId\":\"r-1\",\"bonusIds\":[]}");
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":120}}]}],\"info\":{\"affectedAlbums\":[12]}}");
            var win = await PlayRound(",{\"skuId\":\"MiniGame\",\"skuData\":{\"game\":{\"templateId\":5,\"gameType\":\"wild-card\"}}}");
            var view = ViewContext().View;

            _app.Host.Run(() => win._collectBtn.Tap());

            WildCardPopupView popup = null;
            // Also stops when OpenWOS completes, so a run without the popup fails at the assert
            // instead of waiting out the 30 seconds.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(view))) != null || _opened.IsCompleted, 30000);
            Assert.NotNull(popup);
        }

        /// <summary>
        /// An empty controller that the Pachinko test creates and binds as the open machine's slot
        /// controller.
        /// </summary>
        private sealed class SlotController : ControllerBase
        {
        }


        /// <summary>
        /// Static, so entries persist across this class's tests. It is a concurrent bag because the
        /// bus handler adds to it outside the test's own code.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentBag<(int, GameLaunchSource)> Launched =
            new System.Collections.Concurrent.ConcurrentBag<(int, GameLaunchSource)>();

        [Fact]
        public async Task A_wheel_whose_state_comes_empty_from_the_server_shows_the_error_popup_whose_ok_ends_it()
        {
            StoreWheel();
            // An empty preview replaces the one StoreWheel stored, so the wheel has no state to
            // show.
            _server.Store("wheel_of_stars/preview", "{}");
            await SignIn();
            var view = ((SF.Common.View.ViewContext)Lobby()).View;

            var opened = _app.Host.Run(() => Send("OpenWOS", new WOSContext(ViewContext(), 3)));

            ErrorPopup error = null;
            FeatureLogin.WaitUntil(() => (error = _app.Host.Run(() => FeatureLogin.Find<ErrorPopup>(view))) != null);
            // The popup shows the generic SomethingWentWrong text. Its OK button is what ends
            // OpenWOS.
            Assert.Equal(AppResources.SomethingWentWrong, _app.Host.Run(() => error._messageText.Text));
            _app.Host.Run(() => error._okBtn.Tap());
            FeatureLogin.WaitUntil(() => opened.IsCompleted);
        }

        [Fact]
        public async Task A_recovered_wheel_whose_wheels_cannot_be_shown_shows_the_error_popup()
        {
            StoreWheel();
            // Collection 3 is listed as unfinished, so OpenWOS asks for its state and offers
            // recovery.
            _server.Store("wheel_of_stars/collectionGames", "[{\"collectionId\":3}]");
            // The state is not finished and has one previous wheel but no next wheels, so there
            // are no wheels to show.
            _server.Store("wheel_of_stars/state", "{\"gameFinished\":false,\"previousWheels\":[{\"index\":1,\"id\":1,\"wheelType\":\"REGULAR\",\"winningWedge\":1," +
                "\"wedges\":[{\"index\":0,\"multiplier\":1,\"rewards\":[]},{\"index\":1,\"multiplier\":2,\"rewards\":[]}]}],\"nextWheels\":[]}");
            await SignIn();
            var view = ((SF.Common.View.ViewContext)Lobby()).View;

            _app.Host.Run(() => Send("OpenWOS", new WOSContext(ViewContext(), 3)));
            BRITEVEX.WheelOfStarsV2.Recovery.View.RecoveryPopupView recovery = null;
            FeatureLogin.WaitUntil(() => (recovery = _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.WheelOfStarsV2.Recovery.View.RecoveryPopupView>(view))) != null);
            // Continuing the recovery leads to the error popup.
            _app.Host.Run(() => recovery._btn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ErrorPopup>(view)) != null);
        }

        public void Dispose()
        {
            // The session scope is disposed before the app that owns it, and the server after
            // both.
            _session?.Dispose();
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
        }
    }
}
