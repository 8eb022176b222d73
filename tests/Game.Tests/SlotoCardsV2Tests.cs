using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.API.Model;
using BRITEVEX.SlotoCardsV2.API.Tradable;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Welcome.View;
using DynamicConfig;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Utils.TaskResultNode;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's card album (SlotoCardsV2) in the started program, its albums on the collectibles server stand-in: the
    /// gallery opened on "BRITEVEX.SlotoCardsV2"/"OpenGallery" shows the current album with its sets and cards from the
    /// server and tells it opened ("GalleryOpened").
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsV2Tests : IDisposable
    {
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        // The cards-received popups' texts by trigger (none given: each popup takes its default text).
        private const string Assets = "[{\"id\":\"crs\",\"data\":[{\"name\":\"receivePopupTriggersAssets\",\"type\":3," +
            "\"data\":\"{\\\"aceTriggerTexts\\\":[],\\\"regularTriggerTexts\\\":[]}\"}]}]";

        private static readonly GameFeatureString[] Features =
        {
            GameFeatureString.SlotoCardsV2, GameFeatureString.ClansAlbumMilestoneSetCompletion, GameFeatureString.SlotoShowMiniGame,
            GameFeatureString.AlbumRecompletion
        };

        private readonly string _root = Path.Combine(Path.GetTempPath(), "slotocardsv2-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsV2Tests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            // Cards of the trigger "HELD" are held back (accumulated) for a second.
            _app.Resolve<DynamicConfigStore>().Set("collectibles_accumulation_trigger_types", "HELD");
            _app.Resolve<DynamicConfigStore>().Set("collectibles_accumulation_trigger_time", 1000.0);
            _server.Store("assets", Assets);
            _session = FeatureLogin.SignIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new[] { GameFeature.FtrTutorial },
                Features).GetAwaiter().GetResult();
            // The cards received observers subscribe as their presenter starts, on the game thread's frame.
            FeatureLogin.WaitForFrame(_app);
        }

        [Fact]
        public void The_gallery_opened_from_the_lobby_shows_the_current_album_with_its_sets_and_cards_from_the_server()
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"ACTIVE\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\"}]}," +
                "{\"id\":71,\"name\":\"Second\",\"cards\":[{\"id\":710,\"setId\":71,\"name\":\"c\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2}]},{\"Id\":71,\"Cards\":[]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[]," +
                "\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]},{\"id\":71,\"reward\":200000,\"bundleRewards\":[]}]}");
            _server.Store("assets", Assets);
            var opened = new ConcurrentQueue<IDictionary<string, object>>();
            var bus = _session.Resolve<IEventBusService>();
            using (bus.Subscribe<IDictionary<string, object>>(Topic, "GalleryOpened", opened.Enqueue))
            {
                var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                    new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));

                FeatureLogin.WaitUntil(() => !opened.IsEmpty, 30000);
            }

            Assert.NotEmpty(_server.RequestsTo("collectibles/album/7/state"));
            var viewContext2 = _app.Resolve<IObservableViewContext>().ViewContext;
            var album = _app.Host.Run(() => FeatureLogin.Find<AlbumView>(viewContext2.View));
            Assert.NotNull(album);
        }

        [Fact]
        public void An_album_of_a_milestone_skin_shows_the_starter_kits_progress_from_the_milestone_service()
        {
            OpenMilestoneAlbum();
            Assert.Single(_server.RequestsTo("milestones/COLLECTIBLES_SET_COMPLETION"));
        }

        /// <summary>The starter kit's strip tapped on Show More expands: its milestones (300 of the 500 points) tell their points.</summary>
        [Fact]
        public void The_starter_kits_strip_shown_more_tells_the_points_of_its_milestones()
        {
            var strip = OpenMilestoneAlbum();
            var pin = _app.Host.Run(() => FeatureLogin.Find<BitmapTextNode>(strip, "txtNum"));
            Assert.Equal("", _app.Host.Run(() => pin.TextRenderer.Text));

            _app.Host.Run(() => strip._btnSeeMore.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => pin.TextRenderer.Text) == "300");
        }

        /// <summary>The album restarted once (its second round): the starter kit's strip tells the round's sets completed
        /// (one of two) and shows the round's final prize, not the milestones' points.</summary>
        [Fact]
        public void The_starter_kits_strip_of_a_restarted_album_tells_its_sets_completed_and_shows_the_final_prize()
        {
            _server.Store("tutorials", "{\"available\":[]}");
            var strip = OpenMilestoneAlbum(restartCount: 1, shown: "1/2");
            var prize = _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(strip._coinsBoxHolder));
            Assert.Equal("http://cdn/90/coins_big.png", _app.Host.Run(() => prize.Url));
        }

        /// <summary>The milestone service refusing the call (400, not retried) as the milestone album opens: the album shows
        /// its header, not the starter kit's strip.</summary>
        [Fact]
        public void A_milestone_album_whose_milestones_fail_to_load_shows_its_header_not_the_starter_kits_strip()
        {
            _server.Enqueue("milestones/COLLECTIBLES_SET_COMPLETION", 400);

            Assert.Null(OpenMilestoneAlbum(shown: null));
            Assert.Single(_server.RequestsTo("milestones/COLLECTIBLES_SET_COMPLETION"));
        }

        /// <summary>The milestone album opened by its id (which leaves no album chosen as the current one): the album still
        /// shows the starter kit's strip with the player's points.</summary>
        [Fact]
        public void The_milestone_album_opened_by_its_id_shows_the_starter_kits_strip()
        {
            Assert.NotNull(OpenMilestoneAlbum(albumId: 26));
        }

        /// <summary>Album 26 (the jungle skin, whose album shows the starter kit's milestone strip; restarted as many times as
        /// given, its first set completed) opened from the lobby, as the current album unless its id is given; the strip once
        /// it shows the progress given (by default the player's 350 of 500 points; with none given, once the album shows its
        /// header).</summary>
        private AlbumStarterKitIndicationView OpenMilestoneAlbum(int restartCount = 0, string shown = "350/500", int albumId = -1)
        {
            // The current album, 26, has the jungle skin, whose album shows the starter kit's milestone strip.
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":26,\"state\":\"OPENED\",\"millisecondsToClose\":86400000,\"restartCount\":" + restartCount + "}]}");
            _server.Store("collectibles/album/26/config", "{\"id\":26,\"name\":\"Jungle\",\"sets\":[{\"id\":260,\"name\":\"First\",\"cards\":[{\"id\":2600,\"setId\":260,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}," +
                "{\"id\":261,\"name\":\"Second\",\"cards\":[{\"id\":2610,\"setId\":261,\"name\":\"b\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/26/state", "{\"Id\":26,\"Sets\":[{\"Id\":260,\"Cards\":[{\"Id\":2600,\"Count\":1}]},{\"Id\":261,\"Cards\":[]}]}");
            _server.Store("collectibles/album/26/benefits", "{\"id\":26,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":260,\"reward\":100000,\"bundleRewards\":[]}," +
                "{\"id\":261,\"reward\":100000,\"bundleRewards\":[]}]}");
            // The player's starter kit: 350 of 500 points, two milestones with their case pictures, and the kit's card pictures.
            _server.Store("milestones/COLLECTIBLES_SET_COMPLETION", "{\"milestoneId\":\"sk-1\",\"currentPoints\":350,\"maxPoints\":500,\"assetId\":90," +
                "\"milestones\":[{\"points\":500,\"assetId\":92,\"rewards\":[]},{\"points\":300,\"assetId\":91,\"rewards\":[]}]}");
            JObject Pack(string id, IEnumerable<string> names) => new JObject
            {
                ["id"] = id, ["data"] = new JArray(names.Select(name => new JObject { ["name"] = name, ["type"] = 1, ["data"] = "http://cdn/" + id + "/" + name + ".png" }))
            };
            var cases = new[] { "case_small", "case_big" };
            _server.Store("assets", new JArray(JArray.Parse(Assets).Concat(new[] { Pack("91", cases), Pack("92", cases),
                Pack("90", Enum.GetNames(typeof(SlotoCardType)).Select(type => "card_" + type.ToLower()).Append("card_wild").Append("coins_big").Distinct()) })).ToString());
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                new GalleryContext(viewContext, albumId, -1, GalleryOpenSource.Lobby)));

            BitmapTextNode progress = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => shown == null ? FeatureLogin.Find<AlbumHeaderView>(viewContext.View)?.Hidden == false
                : (progress = FeatureLogin.Find<BitmapTextNode>(viewContext.View, "statterKitProgressTxt")) != null && progress.TextRenderer.Text == shown), 30000);
            return _app.Host.Run(() => FeatureLogin.Find<AlbumStarterKitIndicationView>(viewContext.View));
        }

        [Fact]
        public void The_shiny_album_opened_from_the_lobby_plays_its_onboarding_tutorials_welcome_step()
        {
            // Album 30 (the shiny album) is current; the tutorial service has the onboarding's welcome on its first step.
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":30,\"state\":\"OPENED\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/30/config", "{\"id\":30,\"name\":\"Shiny\",\"sets\":[{\"id\":300,\"name\":\"First\",\"cards\":[{\"id\":3000,\"setId\":300,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/30/state", "{\"Id\":30,\"Sets\":[{\"Id\":300,\"Cards\":[]}]}");
            _server.Store("collectibles/album/30/benefits", "{\"id\":30,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":300,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("public/tutorials/step", "{\"tutorials\":[{\"type\":\"slotocards_onboarding.welcome\",\"currentStep\":{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}}]}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                new GalleryContext(viewContext, -1, -1, GalleryOpenSource.Lobby)));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<WelcomeStepView>(_app.Resolve<BRITEVEX.Arena.Navigator>().Root)) != null, 30000);
        }

        [Fact]
        public void An_album_whose_hero_has_a_game_to_restore_resumes_the_heros_elevator_game_when_it_opens()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[]}");
            // The album's hero is the hotel's (10, registered by the elevator mini-game at the start).
            _server.Store("user", "{\"heroes\":[{\"id\":10,\"albumId\":7,\"level\":1,\"cooldown\":0,\"actualityState\":\"ACTIVE\"," +
                "\"power\":{\"configuration\":{\"gameType\":\"Hero10\"}}}]}");
            var launched = new ConcurrentQueue<ElevatorMiniGamePlayParameters>();
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.ElevatorMiniGame",
                       "ShowElevatorMiniGame", r => launched.Enqueue((ElevatorMiniGamePlayParameters)r.Payload.PayLoad)))
            {
                var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
                _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                    new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));

                FeatureLogin.WaitUntil(() => !launched.IsEmpty, 30000);
            }
            var game = launched.First().MiniGameContext;
            Assert.Equal((10, "Hero10", "RecoveryOnAlbumOpen", ElevatorMiniGamePlayMode.Activation), (game.HeroId, game.GameType, game.ActivationSource, game.PlayMode));
        }

        /// <summary>The album menu's archive button, enabled once the player's archive is read, opens the archive: it lists
        /// the player's past album (5, closed, in the archive the server gives) with its archive cover from its assets.</summary>
        [Fact]
        public void The_album_archive_opened_from_the_album_menu_lists_the_players_past_albums_with_their_covers()
        {
            var archived = OpenArchive();
            Assert.Equal((5, "http://cdn/5/archive.png"), _app.Host.Run(() =>
                (archived.ViewData.AlbumId, FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(archived).Url)));
        }

        /// <summary>The archive marks the past album's completed round as completed, as its round picker does.</summary>
        [Fact]
        public void The_album_archive_marks_a_completed_round_as_completed()
        {
            var archived = OpenArchive();
            Assert.True(_app.Host.Run(() => FeatureLogin.Find<ArchivedAlbumItemView>(archived)._indicationCompleted.IsInState("appear")));
        }

        /// <summary>A past album tapped in the archive opens its gallery in place of the current album's: album 5's set
        /// with its cards.</summary>
        [Fact]
        public void A_past_album_tapped_in_the_archive_opens_its_gallery_with_its_sets_and_cards()
        {
            _server.Store("collectibles/album/5/config", "{\"id\":5,\"name\":\"Five\",\"sets\":[{\"id\":50,\"name\":\"Old\",\"cards\":[" +
                "{\"id\":500,\"setId\":50,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"},{\"id\":501,\"setId\":50,\"name\":\"b\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/5/state", "{\"Id\":5,\"Sets\":[{\"Id\":50,\"Cards\":[{\"Id\":500,\"Count\":1}]}]}");
            _server.Store("collectibles/album/5/benefits", "{\"id\":5,\"reward\":1000000,\"bundleRewards\":[],\"sets\":[{\"id\":50,\"reward\":100000,\"bundleRewards\":[]}]}");
            var archived = OpenArchive();

            _app.Host.Run(() => FeatureLogin.Find<ArchivedAlbumItemView>(archived)._albumBtn.Tap());

            var view = _app.Resolve<IObservableViewContext>().ViewContext.View;
            AlbumSetItemContainerView set = null;
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => view.FindByType<AlbumSetItemContainerView>()
                .FirstOrDefault(item => item.ViewData?.State.Id == 50))) != null, 30000);
            Assert.Equal(new[] { 500, 501 }, _app.Host.Run(() => set.ViewData.State.Cards.Select(card => card.Id).ToArray()));
        }

        /// <summary>The current album 7 opened from the lobby, and its menu's archive opened on the player's past album 5
        /// (closed, with its archive cover); the archive's item once it shows.</summary>
        private ArchivedAlbumItemContainerView OpenArchive()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[]}");
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":5,\"state\":\"CLOSED\",\"millisecondsToClose\":0}," +
                "{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000,\"restartCount\":2}]}");
            _server.Store("collectibles/archive", "{\"albums\":[5]}");
            _server.Store("assets", new JArray(JArray.Parse(Assets).Append(new JObject
            {
                ["id"] = "SlotoCardsAlbumCover_5",
                ["data"] = new JArray(new JObject { ["name"] = "AlbumCover_archive_0", ["type"] = 1, ["data"] = "http://cdn/5/archive.png" })
            })).ToString());
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            AlbumMenuView menu = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (menu = FeatureLogin.Find<AlbumMenuView>(viewContext.View)) != null
                && !menu._archiveBtn.Disabled), 30000);

            _app.Host.Run(() => menu._archiveBtn.Tap());

            ArchivedAlbumItemContainerView archived = null;
            FeatureLogin.WaitUntil(() => (archived = _app.Host.Run(() => FeatureLogin.Find<ArchivedAlbumItemContainerView>(viewContext.View))) != null, 30000);
            return archived;
        }

        [Fact]
        public void Cards_the_server_pushes_are_shown_in_the_cards_received_popup()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("c1", "SPIN", 701));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View)) != null, 30000);
        }

        /// <summary>A cards message that names no album (its handler fails on it) is passed over: the cards pushed after it
        /// are still shown in the cards received popup.</summary>
        [Fact]
        public void Cards_pushed_after_a_cards_message_naming_no_album_are_still_shown()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("n1", "SPIN", 700).Replace("\"affectedAlbums\":[7],", ""));
            _server.Push("messaging", CardsMessage("c2", "SPIN", 701));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View)) != null, 30000);
        }

        /// <summary>The pushed card completes the album's set (the message's set payload): once the player closes the cards
        /// received popup (which opens no gallery), the set's completion popup shows, counting up to the set's coins reward
        /// from the album's benefits.</summary>
        [Fact]
        public void A_set_completed_by_pushed_cards_shows_its_completion_popup_with_the_sets_coins()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("s1", "SPIN", 701).Replace("\"setPayloads\":[]", "\"setPayloads\":[{\"setId\":70}]"));

            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => cards._closeBtn.Tap());
            SetCompletionView completion = null;
            FeatureLogin.WaitUntil(() => (completion = _app.Host.Run(() => FeatureLogin.Find<SetCompletionView>(viewContext.View))) != null, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<AlbumView>(viewContext.View)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => completion._amountTxt.TextRenderer.Text) == "+100,000");
        }

        /// <summary>The album paid by bonuses (the reward-by-bonus segment on, album 7 the first the config pays so): the
        /// completed set's popup counts up to the coins of the set's completion bonus among the player's bonuses, and its
        /// collect collects that bonus from the server and flies its coins.</summary>
        [Fact]
        public void A_completed_sets_reward_paid_by_its_bonus_is_collected_and_its_coins_fly()
        {
            StoreAlbum();
            _app.Resolve<DynamicConfigStore>().Set("collectibles:minimum_supported_album_with_completion_bonus", 7);
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sb-1\",\"bonusType\":\"SlotoCardsSetCompletionBonus\"," +
                "\"bonusInfo\":{\"collectiblesAlbumId\":7,\"collectiblesSetId\":70,\"collectiblesAlbumRunNumber\":2}," +
                "\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":250000}}]}]}");
            _server.Store("user_bonuses/sb-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":250000}}}]}");
            // The player's segments read again, now with the set and album completions paid by bonuses.
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray((int)GameFeature.FtrTutorial),
                ["featureIds"] = new JArray(Features.Append(GameFeatureString.SlotoCardsSetAlbumCompletionViaBonus).Select(feature => feature.Id))
            }.ToString());
            new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var flown = new ConcurrentQueue<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>();

            _server.Push("messaging", CardsMessage("b1", "SPIN", 701, ",\"affectedIterations\":[{\"albumId\":7,\"iteration\":2}]")
                .Replace("\"setPayloads\":[]", "\"setPayloads\":[{\"setId\":70}]"));

            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => cards._closeBtn.Tap());
            SetCompletionView completion = null;
            FeatureLogin.WaitUntil(() => (completion = _app.Host.Run(() => FeatureLogin.Find<SetCompletionView>(viewContext.View))) != null, 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => completion._amountTxt.TextRenderer.Text) == "+250,000");
            using (_app.Resolve<IEventBusService>().Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>(
                       "BRITEVEX.Arena:Coins", "StartCoinsAnimation", flown.Enqueue))
            {
                _app.Host.Run(() => completion._collectBtn.Tap());
                FeatureLogin.WaitUntil(() => !flown.IsEmpty, 30000);
            }

            Assert.Single(_server.RequestsTo("user_bonuses/sb-1/collect"));
            Assert.Equal(250000, flown.Single().CoinsDecreaseDelta);
        }

        /// <summary>The pushed card completes the album (the message's album payload), the lobby having asked the album's
        /// statuses (as 125's album round and conversion banner do), which reads the player's albums: once the cards
        /// received popup is closed, the album's completion popup shows the album's cover from its assets and counts up
        /// to the album's coins from its benefits.</summary>
        [Fact]
        public void An_album_completed_by_pushed_cards_shows_its_completion_popup_with_its_cover_and_coins()
        {
            StoreAlbum();
            _server.Store("assets", new JArray(JArray.Parse(Assets).Append(new JObject
            {
                ["id"] = "SlotoCardsAlbumCover_7",
                ["data"] = new JArray(new JObject { ["name"] = "AlbumCover_0", ["type"] = 1, ["data"] = "http://cdn/7/cover.png" })
            })).ToString());
            var proxy = _session.Resolve<GenericCommandProxy>();
            _app.Host.Run(() => proxy.Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false))).GetAwaiter().GetResult();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("a1", "SPIN", 701).Replace("\"albumPayloads\":[]", "\"albumPayloads\":[{\"albumId\":7}]"));

            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => cards._closeBtn.Tap());
            BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View.AlbumCompletedPopupView completion = null;
            FeatureLogin.WaitUntil(() => (completion = _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View.AlbumCompletedPopupView>(viewContext.View))) != null, 30000);
            Assert.Equal("http://cdn/7/cover.png", _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(completion).Url));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => completion._win.TextRenderer.Text).Contains("5,000,000"));
        }

        /// <summary>
        /// A card of the clan album (trigger "CLANS_ALBUM") is queued for the clan's screen, and once the lobby's delay of the
        /// clan album's trigger has passed (15 s by default) the cards received flow shows it in the clan's cards-received
        /// popup, here to a player in no clan (the popup's header without the clan's logo).
        /// </summary>
        [Fact]
        public void A_card_of_the_clan_album_the_server_pushes_is_shown_in_the_clans_cards_received_popup()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("k1", "CLANS_ALBUM", 701));

            ClansCRSView popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClansCRSView>(viewContext.View))) != null, 30000);
            Assert.NotNull(_app.Host.Run(() => FeatureLogin.Find<AnimatedCard>(popup)));
        }

        /// <summary>
        /// The same popup for a player in the clan Lions (the clans segment with its compact clan summary, Ways): it shows
        /// the clan's logo from the clans' logo pack and the sender's avatar and name, read from the clan's members.
        /// </summary>
        [Fact]
        public void A_card_of_the_clan_album_sent_by_a_clan_member_shows_the_clans_logo_and_the_senders_avatar()
        {
            StoreAlbum();
            _app.Resolve<DynamicConfigStore>().Set("clans:logo_assets_id", "clans-art");
            _server.Store("clan", "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"avatarId\":\"logo-1\",\"members\":[{\"userId\":7},{\"userId\":5}]}");
            _server.Store("clans/public/v2/clans/clan-1/members", "{\"clanId\":\"clan-1\",\"members\":[" +
                "{\"userId\":\"7\",\"userRole\":\"Officer\",\"userInfo\":{\"userName\":\"Me\"}}," +
                "{\"userId\":\"5\",\"userRole\":\"Owner\",\"userInfo\":{\"userName\":\"Anna\",\"photoUrl\":\"http://social/5.png\"}}]}");
            var logos = "{\"items\":[{\"id\":\"logo-1\",\"smallLogoUrl\":\"http://cdn/1-small.png\",\"mediumLogoUrl\":\"http://cdn/1.png\",\"bigLogoUrl\":\"http://cdn/1-big.png\"}]}";
            _server.Store("assets", new JArray(JArray.Parse(Assets).Append(new JObject
            {
                ["id"] = "clans-art", ["data"] = new JArray(new JObject { ["name"] = "clansLogo", ["type"] = 3, ["data"] = logos })
            })).ToString());
            // The player's segments read again, now with the clans and their compact summary.
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray((int)GameFeature.FtrTutorial, (int)GameFeature.Clans, (int)GameFeature.Ways),
                ["featureIds"] = new JArray(Features.Select(feature => feature.Id))
            }.ToString());
            new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("k2", "CLANS_ALBUM", 701, ",\"triggerInfo\":{\"senderUserId\":\"5\"}"));

            ClansCRSView popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClansCRSView>(viewContext.View))) != null, 30000);
            Assert.Equal("http://cdn/1.png", _app.Host.Run(() => FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(popup._pH).Url));
            var sender = _app.Host.Run(() => FeatureLogin.Find<AvatarsView>(popup));
            Assert.Equal(("Anna", "http://social/5.png"), _app.Host.Run(() =>
                (sender._userNameTxt.LayeredTextLineRenderer.Text, FeatureLogin.Find<SF.Common.UI.Controls.V3.WebImageNode>(sender).Url)));
        }

        [Fact]
        public void Gifted_cards_are_queued_when_they_arrive_and_shown_when_the_album_opens()
        {
            StoreAlbum();
            var proxy = _session.Resolve<GenericCommandProxy>();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            var stored = _app.Host.Run(() => proxy.Execute(Topic, "ShowReceivedGiftedCards", Monosyne.Unit.Nothing));
            _server.Push("messaging", CardsMessage("g1", "GIFT", 700));
            stored.GetAwaiter().GetResult();
            _app.Host.Run(() => proxy.Execute(Topic, "ShowCardsReceived", new CardsReceivedShowContext("AlbumOpening")));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View)) != null, 30000);
        }

        /// <summary>Gifted cards awaited with no GIFT message: the wait ends at the config's gift timeout (1 s), queuing
        /// nothing.</summary>
        [Fact]
        public void Gifted_cards_awaited_with_no_gift_message_end_at_the_gift_timeout()
        {
            _app.Resolve<DynamicConfigStore>().Set("collectibles_gift_timeout", "00:01.000");
            var started = DateTime.UtcNow;

            var stored = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowReceivedGiftedCards", Monosyne.Unit.Nothing));

            Assert.True(stored.Wait(10000));
            // The timer may end a few milliseconds before the wall clock says a second has passed.
            Assert.InRange(DateTime.UtcNow - started, TimeSpan.FromSeconds(0.9), TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void A_cards_info_opens_on_the_card_of_the_album_on_the_server()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowCardInfo", new ShowCardInfoContext(7, 701, viewContext)));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardInfoView>(viewContext.View)) != null, 30000);
            Assert.NotEmpty(_server.RequestsTo("collectibles/album/7/state"));
        }

        [Fact]
        public void The_ace_challenge_progress_is_offered_only_for_the_albums_the_config_names()
        {
            _app.Resolve<DynamicConfigStore>().Set("collectibles:albums_with_ace_challenge_indication", new[] { 7 });
            var proxy = _session.Resolve<GenericCommandProxy>();
            var viewContextId = _app.Resolve<IObservableViewContext>().ViewContext.Id;

            var seven = (AceChallengeProgressAvailability)_app.Host.Run(() => proxy.Execute("BRITEVEX.SlotoCardsV2.AceChallengeProgress",
                "CheckAvailabilityAceChallengeProgress", new AceChallengeProgressContext(7, 0, viewContextId))).GetAwaiter().GetResult();
            var eight = (AceChallengeProgressAvailability)_app.Host.Run(() => proxy.Execute("BRITEVEX.SlotoCardsV2.AceChallengeProgress",
                "CheckAvailabilityAceChallengeProgress", new AceChallengeProgressContext(8, 0, viewContextId))).GetAwaiter().GetResult();

            Assert.Equal((true, false), (seven.IsAvailable, eight.IsAvailable));
        }

        [Fact]
        public void The_album_queries_tell_the_open_album_its_round_the_next_album_and_when_it_closes()
        {
            StoreAlbum();
            var proxy = _session.Resolve<GenericCommandProxy>();

            var statuses = (CurrentAlbumInfo)_app.Host.Run(() => proxy.Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false)))
                .GetAwaiter().GetResult();
            var expire = (GetExpireResult)_app.Host.Run(() => proxy.Execute(Topic, "GetExpireTime", Monosyne.Unit.Nothing)).GetAwaiter().GetResult();

            Assert.Equal((7, 2, 8), (statuses.CurrentAlbumId, statuses.CurrentIteration, statuses.PendingAlbumId));
            Assert.InRange(expire.Result, DateTime.UtcNow.AddHours(23), DateTime.UtcNow.AddHours(25));
        }

        [Fact]
        public void A_new_album_round_reloads_the_current_album_and_tells_its_ids()
        {
            StoreAlbum();
            var proxy = _session.Resolve<GenericCommandProxy>();
            _app.Host.Run(() => proxy.Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false))).GetAwaiter().GetResult();
            var started = new ConcurrentQueue<CurrentAlbumInfo>();

            using (_session.Resolve<IEventBusService>().Subscribe<CurrentAlbumInfo>(Topic, "NewIterationStarted", started.Enqueue))
            {
                _app.Host.Run(() => proxy.Execute(Topic, "StartNewIteration", Monosyne.Unit.Nothing)).GetAwaiter().GetResult();
                FeatureLogin.WaitUntil(() => !started.IsEmpty, 30000);
            }

            Assert.Equal((7, 2, 8), (started.Single().CurrentAlbumId, started.Single().CurrentIteration, started.Single().PendingAlbumId));
        }

        [Fact]
        public void Cards_can_be_gifted_until_todays_card_gift_limit_is_reached_and_the_tradable_duplicates_are_listed()
        {
            StoreAlbum(0);
            _server.Store("collectibles/tradables", "{\"albumsWithTradables\":[7]}");
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":3,\"sendLimit\":2,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":3,\"sent\":2,\"collected\":0,\"receivers\":[\"f1\",\"f2\"]}]}]}");
            var proxy = _session.Resolve<GenericCommandProxy>();

            var limitReached = _app.Host.Run(() => proxy.Execute(Topic, "CheckGiftCardLimit", (object)null)).GetAwaiter().GetResult();
            var tradables = (TradableAlbumInfo[])_app.Host.Run(() => proxy.Execute(Topic, "GetTradableInfo", true)).GetAwaiter().GetResult();

            Assert.True((bool)limitReached);
            var album = Assert.Single(tradables);
            Assert.Equal((7, "Seven"), (album.Id, album.Name));
            var card = Assert.Single(album.Cards);
            Assert.Equal((700, 2), (card.Id, card.Count));
        }

        /// <summary>Album 7 in its third round, the move to its finished second round not yet made (the tutorial
        /// "album_to_archive_7_1" available): the gallery opened from the lobby shows that round's album and tells the
        /// tutorial service the move is made.</summary>
        [Fact]
        public void The_gallery_opened_after_a_finished_round_shows_that_round_and_marks_the_move_made()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[\"album_to_archive_7_1\"]}");

            var view = OpenGallery();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Any(r => (r.Query + r.Body).Contains("album_to_archive_7_1")), 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AlbumView>(view)) != null, 30000);
        }

        /// <summary>The album's ace indication (the ace machine on, 3 spins on the machine's server) tapped opens the ace
        /// machine of the album, the current one, with its name.</summary>
        [Fact]
        public void The_albums_ace_indication_tapped_opens_the_albums_ace_machine()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[]}");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            _server.Store("ace/7/state", "{\"user\":{\"spins\":3}}");
            ReadFeatures(GameFeatureString.AceMachince);
            var opened = new ConcurrentQueue<AceMachineContext>();
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.AceMachine", "OpenAceMachine",
                       r => opened.Enqueue((AceMachineContext)r.Payload.PayLoad)))
            {
                var view = OpenGallery();
                AlbumAceIndicationView ace = null;
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => (ace = FeatureLogin.Find<AlbumAceIndicationView>(view)) != null && !ace.Hidden), 30000);

                _app.Host.Run(() => ace._aceGameBtn.Tap());

                FeatureLogin.WaitUntil(() => !opened.IsEmpty, 30000);
            }
            Assert.Equal((7, "Seven", true), (opened.Single().AlbumId, opened.Single().Name, opened.Single().IsCurrentAlbum));
        }

        /// <summary>The album menu's rules load the pages the rules' assets name from the server.</summary>
        [Fact]
        public void The_album_menus_rules_load_the_pages_of_the_rules_assets()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[]}");
            _app.Resolve<DynamicConfigStore>().Set("collectibles:collection_one_rules_assets_id", "rules");
            _server.Store("assets", new JArray(JArray.Parse(Assets).Append(new JObject
            {
                ["id"] = "rules", ["data"] = new JArray(new JObject { ["name"] = "rulesPages", ["type"] = 3,
                    ["data"] = "{\"pages\":[{\"orderId\":2,\"imageUrl\":\"" + _server.BaseUrl + "rules2\"},{\"orderId\":1,\"imageUrl\":\"" + _server.BaseUrl + "rules1\"}]}" })
            })).ToString());
            _server.Store("rules1", "{}");
            _server.Store("rules2", "{}");
            var view = OpenGallery();
            AlbumMenuView menu = null;
            FeatureLogin.WaitUntil(() => (menu = _app.Host.Run(() => FeatureLogin.Find<AlbumMenuView>(view))) != null, 30000);

            _app.Host.Run(() => menu._rulesBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("rules1").Count > 0 && _server.RequestsTo("rules2").Count > 0, 30000);
        }

        /// <summary>The album menu counts the cards of the history the player has not seen (3, from the storage service).</summary>
        [Fact]
        public void The_album_menu_counts_the_history_cards_not_yet_seen()
        {
            StoreAlbum();
            _server.Store("tutorials", "{\"available\":[]}");
            _server.Store("collectibles_storage/history/unseenCards", "{\"unseenCardsAmount\":3}");

            var view = OpenGallery();

            AlbumMenuView menu = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (menu = FeatureLogin.Find<AlbumMenuView>(view)) != null
                && !menu._smallIndication.Hidden && menu._smallIndicationTxt.TextLineRenderer.Text == "3"), 30000);
        }

        /// <summary>The current round (2) of album 7, an unlimited album, completed by a pushed card: once its completion
        /// popup is collected, the album asks for its new round.</summary>
        [Fact]
        public void An_unlimited_album_completed_in_its_current_round_starts_its_new_round()
        {
            // The album's round and strategy from the storage service (the legacy collection's albums are all limited).
            _server.Store("collectibles_storage/common/brief", "{\"briefAlbums\":[{\"id\":7,\"iteration\":2,\"albumState\":\"OPENED\"," +
                "\"remainingTimeMs\":86400000,\"iterationStrategy\":\"UNLIMITED\"}]}");
            _server.Store("collectibles_storage/album/7", "{\"id\":7,\"albums\":[{\"iteration\":2,\"sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2},{\"Id\":701,\"Count\":1}]}]}]}");
            ReadFeatures(GameFeatureString.CollectiblesStorageService);
            var started = new ConcurrentQueue<GuidableObject<PayloadWithFactory>>();
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.AlbumRecompletion", "StartNewAlbumRound", started.Enqueue))
            {
                var completion = AlbumCompletedPopup();

                _app.Host.Run(() => completion._collectBtn.Tap());

                FeatureLogin.WaitUntil(() => !started.IsEmpty, 30000);
            }
        }

        /// <summary>The album's completion popup collected with its share box ticked shares the album's completion.</summary>
        [Fact]
        public void The_album_completed_popup_collected_with_share_ticked_shares_the_albums_completion()
        {
            var shared = new ConcurrentQueue<BRITEVEX.Sharing.API.Command.ShareParams>();
            using (_app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>("BRITEVEX.Sharing", "Share",
                       r => shared.Enqueue((BRITEVEX.Sharing.API.Command.ShareParams)r.Payload.PayLoad)))
            {
                var completion = AlbumCompletedPopup();

                _app.Host.Run(() => { completion._ckx_share.Tap(); completion._collectBtn.Tap(); });

                FeatureLogin.WaitUntil(() => !shared.IsEmpty, 30000);
            }
            Assert.IsType<BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model.FinishAlbumSharing>(shared.Single().Sharing);
        }

        /// <summary>Two cards of a held-back trigger are shown together, in one cards received popup, once held.</summary>
        [Fact]
        public void Cards_of_a_held_back_trigger_are_shown_together_once_held()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("h1", "HELD", 700));
            _server.Push("messaging", CardsMessage("h2", "HELD", 701));

            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            Assert.Equal(2, _app.Host.Run(() => cards.FindByType<AnimatedCard>().Count()));
        }

        /// <summary>Held-back cards of two rounds (700 of no round, then 700 and 701 of round 2): each round's cards are
        /// shown together, round 2's two cards in one popup once the first round's popup is closed.</summary>
        [Fact]
        public void Held_back_cards_of_a_new_round_are_shown_together_after_the_previous_rounds()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var round2 = ",\"affectedIterations\":[{\"albumId\":7,\"iteration\":2}]";

            _server.Push("messaging", CardsMessage("r1", "HELD", 700));
            _server.Push("messaging", CardsMessage("r2", "HELD", 700, round2));
            _server.Push("messaging", CardsMessage("r3", "HELD", 701, round2));

            CardsReceivedPopupView first = null;
            FeatureLogin.WaitUntil(() => (first = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => first._closeBtn.Tap());
            CardsReceivedPopupView second = null;
            FeatureLogin.WaitUntil(() => (second = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null
                && second != first, 30000);
            Assert.Equal(2, _app.Host.Run(() => second.FindByType<AnimatedCard>().Count()));
        }

        /// <summary>Pushed cards in a message with no set or album payloads at all are shown in the cards received popup.</summary>
        [Fact]
        public void Cards_pushed_with_no_set_or_album_payloads_are_shown_in_the_cards_received_popup()
        {
            StoreAlbum();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _server.Push("messaging", CardsMessage("p1", "SPIN", 701).Replace("\"setPayloads\":[],\"albumPayloads\":[],", ""));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View)) != null, 30000);
        }

        /// <summary>A set completion paid by a bonus and never shown (album 7's set 70, round 2, its bonus among the player's
        /// bonuses): at the login trigger (15 s after the sign-in) the cards received flow restores it, its popup counting
        /// up to the bonus's coins.</summary>
        [Fact]
        public void A_set_completion_left_unshown_is_restored_at_the_login_trigger()
        {
            StoreAlbum();
            _app.Resolve<DynamicConfigStore>().Set("collectibles:minimum_supported_album_with_completion_bonus", 7);
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sb-1\",\"bonusType\":\"SlotoCardsSetCompletionBonus\"," +
                "\"bonusInfo\":{\"collectiblesAlbumId\":7,\"collectiblesSetId\":70,\"collectiblesAlbumRunNumber\":2}," +
                "\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":250000}}]}]}");
            ReadFeatures(GameFeatureString.SlotoCardsSetAlbumCompletionViaBonus);
            // The player's bonuses read again (the sign-in's read came before this bonus), as the bonus screens read them.
            _app.Host.Run(() => _session.Resolve<BRITEVEX.UserBonuses.API.IUserBonusService>().Refresh()).GetAwaiter().GetResult();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            SetCompletionView completion = null;
            FeatureLogin.WaitUntil(() => (completion = _app.Host.Run(() => FeatureLogin.Find<SetCompletionView>(viewContext.View))) != null, 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => completion._amountTxt.TextRenderer.Text) == "+250,000");
        }

        /// <summary>Cards 700 and 701 pushed while the player's bingo board runs (700's cell not yet collected, 701's
        /// collected): the cards received popup marks 700 as new on the board and 701 as collected.</summary>
        [Fact]
        public void Pushed_cards_of_the_running_bingo_board_are_marked_in_the_cards_received_popup()
        {
            StoreAlbum();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:sloto_cards_bingo_service_path", _server.BaseUrl + "bingo/");
            _server.Store("bingo/state", "{\"boards\":[{\"boardId\":\"b-1\",\"startAt\":\"" + DateTime.UtcNow.AddHours(-1).ToString("o") +
                "\",\"endAt\":\"" + DateTime.UtcNow.AddDays(1).ToString("o") + "\",\"isNew\":false,\"rows\":[[" +
                "{\"id\":0,\"cardId\":700,\"albumId\":7,\"status\":\"INACTIVE\"},{\"id\":1,\"cardId\":701,\"albumId\":7,\"status\":\"ACTIVE\"}]],\"combinations\":[]}]}");
            ReadFeatures(new[] { GameFeature.SlotoCardsBingo });
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            // The popup asks the board for its cards: the board's feature starts in the background, so it is waited for.
            var proxy = _session.Resolve<GenericCommandProxy>();
            FeatureLogin.WaitUntil(() =>
            {
                try { return _app.Host.Run(() => proxy.Execute("BRITEVEX.SlotoCardsBingo", "GetBingoCards", Monosyne.Unit.Nothing)).Wait(5000); }
                catch (Exception) { return false; }
            });

            _server.Push("messaging", CardsMessage("n1", "SPIN", 700).Replace("[700]", "[700,701]"));

            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            Assert.Equal(new[] { "show", "showNew" }, _app.Host.Run(() => cards.FindByType<CardIndicationView>()
                .Select(card => card._bingoBadge.StateMachine.ActiveState.Id).OrderBy(id => id).ToArray()));
        }

        /// <summary>Album 12 (the worldwide skin) in round 2 (from the storage service), its finished round 1 shown as the
        /// gallery opens: the album's conversion indication (2 duplicates to convert on the server) tapped opens the
        /// conversion's popup.</summary>
        [Fact]
        public void The_albums_conversion_indication_tapped_opens_the_duplicates_conversion()
        {
            _server.Store("assets", Assets);
            _server.Store("mapping", "{\"Albums\":[]}");
            _server.Store("tutorials", "{\"available\":[\"album_to_archive_12_1\"]}");
            _server.Store("collectibles_storage/common/brief", "{\"briefAlbums\":[{\"id\":12,\"iteration\":2,\"albumState\":\"OPENED\"," +
                "\"remainingTimeMs\":86400000,\"iterationStrategy\":\"UNLIMITED\"}]}");
            _server.Store("collectibles/album/12/config", "{\"id\":12,\"name\":\"Twelve\",\"sets\":[{\"id\":120,\"name\":\"First\"," +
                "\"cards\":[{\"id\":1200,\"setId\":120,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\"}]}]}");
            _server.Store("collectibles/album/12/benefits", "{\"id\":12,\"reward\":100000,\"bundleRewards\":[],\"sets\":[{\"id\":120,\"reward\":1000,\"bundleRewards\":[]}]}");
            _server.Store("collectibles_storage/album/12", "{\"id\":12,\"albums\":[{\"iteration\":1,\"sets\":[{\"Id\":120,\"Cards\":[{\"Id\":1200,\"Count\":3}]}]}," +
                "{\"iteration\":2,\"sets\":[{\"Id\":120,\"Cards\":[]}]}]}");
            _server.Store("collectibles_storage/convert/check/12", "{\"available\":true,\"duplicates\":2,\"remainingTime\":90000}");
            _server.Store("collectibles_storage/convert/preview/12", "{\"duplicates\":2,\"compensationAmount\":25000}");
            ReadFeatures(new GameFeature[0], GameFeatureString.CollectiblesStorageService, GameFeatureString.AlbumRecompletionV2);
            var view = _app.Resolve<IObservableViewContext>().ViewContext.View;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                new GalleryContext(_app.Resolve<IObservableViewContext>().ViewContext, 12, -1, GalleryOpenSource.Lobby)));
            BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View.AlbumConversionDuplicatesIndicationView indication = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (indication = FeatureLogin.Find<
                BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View.AlbumConversionDuplicatesIndicationView>(view)) != null
                && indication._btn_ConversionDuplicates.Active), 30000);

            _app.Host.Run(() => indication._btn_ConversionDuplicates.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ConversionDuplicatesPopup>(view)) != null, 30000);
        }

        /// <summary>A pushed card completes round 2 of album 7 (the current one); the album's completion popup, shown once
        /// the cards received popup is closed, when its collect shows.</summary>
        private BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View.AlbumCompletedPopupView AlbumCompletedPopup()
        {
            StoreAlbum();
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "GetAlbumsStatuses", new GetAlbumInfoContext(false))).GetAwaiter().GetResult();
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _server.Push("messaging", CardsMessage("a2", "SPIN", 701, ",\"affectedIterations\":[{\"albumId\":7,\"iteration\":2}]")
                .Replace("\"albumPayloads\":[]", "\"albumPayloads\":[{\"albumId\":7}]"));
            CardsReceivedPopupView cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<CardsReceivedPopupView>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => cards._closeBtn.Tap());
            BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View.AlbumCompletedPopupView completion = null;
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (completion = FeatureLogin.Find<BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View.AlbumCompletedPopupView>(
                viewContext.View)) != null && !completion._collectBtn.Hidden), 30000);
            return completion;
        }

        /// <summary>The player's features read again, with the feature given on.</summary>
        private void ReadFeatures(GameFeatureString feature) => ReadFeatures(new GameFeature[0], feature);

        /// <summary>The player's features read again, with the segments and features given on.</summary>
        private void ReadFeatures(GameFeature[] segments, params GameFeatureString[] features)
        {
            _server.Store("game_features/v2", new JObject
            {
                ["segmentIds"] = new JArray(segments.Append(GameFeature.FtrTutorial).Select(s => (int)s)), ["featureIds"] = new JArray(Features.Concat(features).Select(f => f.Id))
            }.ToString());
            new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute().GetAwaiter().GetResult();
        }

        /// <summary>The gallery of album 7 opened from the lobby; the view it opens on.</summary>
        private ContainerNode OpenGallery()
        {
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery",
                new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            return viewContext.View;
        }

        private static string CardsMessage(string id, string triggerType, int cardId, string more = "") =>
            "{\"id\":\"" + id + "\",\"type\":\"collectiblesCardsReceived\",\"payload\":{\"triggerType\":\"" + triggerType + "\"," +
            "\"affectedAlbums\":[7],\"setPayloads\":[],\"albumPayloads\":[],\"cardPayload\":{\"cards\":[" + cardId + "],\"newCards\":[" + cardId + "],\"cardPackageTypes\":[\"REGULAR\"]}" + more + "}}";

        private void StoreAlbum(int restartCount = 2)
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000,\"restartCount\":" + restartCount + "}," +
                "{\"id\":8,\"state\":\"UPCOMING\",\"millisecondsToClose\":172800000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2},{\"Id\":701,\"Count\":1}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("assets", Assets);
            _server.Store("mapping", "{\"Albums\":[]}");
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try
            {
                Directory.Delete(_root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
