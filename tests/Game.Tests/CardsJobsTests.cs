/*
 * Two test classes drive the card album feature end to end against a local game server, checking
 * the requests that reach it. CardsJobsTests configures the collectibles path and triggers asset
 * id, stores assets, and logs in. Its tests store album 7 through StoreAlbum, run a feature
 * command on the host, poll the view tree for the expected view, tap it, and check the requests.
 * CardGiftJobsTests reuses the static StoreAlbum and registers a Facebook user with one friend,
 * authenticating and copying the profile before login with gifting enabled. It then walks from a
 * card info through the friend picker and card picker to a single giftCard call. Both classes
 * clean up in the same order.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using DynamicConfig;
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.WallTrade.View;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.View;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View.Communication;
using Xunit;
using BRITEVEX.Contracts.Session;
using BRITEVEX.GiftCoupons.View.SelectCard;
using BRITEVEX.GiftCoupons.View.SendGifts;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.Social.Friends;
using Com.Facebook;
using Facebook.Common;
using Monosyne.Scene.V3;
using BRITEVEX.Social.User;
using SocialNetwork;
using SocialNetwork.Features;

namespace Game.Tests
{
    /// <summary>
    /// 123's card album (SlotoCardsV2) jobs in the started program, on the collectibles server stand-in: a card picked
    /// in the wild card picker.
    /// </summary>
    [Collection("App")]
    public sealed class CardsJobsTests : IDisposable
    {
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        /// <summary>
        /// The "crs" asset that the triggers_assets_id setting names; its data is JSON held as a
        /// string inside JSON, so the inner quotes are escaped twice in this literal.
        /// </summary>
        private const string Assets = "[{\"id\":\"crs\",\"data\":[{\"name\":\"receivePopupTriggersAssets\",\"type\":3," +
            "\"data\":\"{\\\"aceTriggerTexts\\\":[],\\\"regularTriggerTexts\\\":[]}\"}]}]";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "cards-jobs-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CardsJobsTests()
        {
            // Set before TestApp.Start so the app reads the content root and server URL when it
            // starts; Dispose clears both.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            // This id must equal the "crs" id inside Assets for the trigger texts to be found.
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            _server.Store("assets", Assets);
            // Assets are stored before login, so the asset route already has a reply when the
            // session starts.
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoCardsV2).GetAwaiter().GetResult();
        }

        [Fact]
        public void A_card_picked_in_the_wild_card_picker_is_confirmed_and_played_on_its_wedge()
        {
            StoreAlbum();
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            // One wild-card game g-1 with wedge 3 whose reward is card 701 in album 7, the GOLD
            // card that StoreAlbum's state does not hold.
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":701}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            // The wedge's play route; the test expects exactly one request to it once the pick is
            // confirmed.
            _server.Store("client/game/wild-card/g-1/3", "{\"wedgeId\":3}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            // shown is the command's task; the final wait requires it to complete after the
            // confirmation.
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));
            WildCardItemView card = null;
            // The picker loads asynchronously, so the search from viewContext.View repeats for up
            // to 30000 ms until a card item appears.
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => FeatureLogin.Find<WildCardItemView>(viewContext.View))) != null, 30000);

            // The card is picked first, then "add to my album" opens the confirmation popup, whose
            // OK plays the wedge.
            _app.Host.Run(() => card._cardIconBtn.Tap());
            _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View)._addToMyAlbumBtn.Tap());
            WildCardConfirmationPopup confirmation = null;
            FeatureLogin.WaitUntil(() => (confirmation = _app.Host.Run(() => FeatureLogin.Find<WildCardConfirmationPopup>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => confirmation._okBtn.Tap());

            FeatureLogin.WaitUntil(() => shown.IsCompleted, 30000);
            Assert.Single(_server.RequestsTo("client/game/wild-card/g-1/3"));
        }

        /// <summary>An owned card picked while the missing-only filter is off is dropped when the filter goes back on, and
        /// adding is disabled again.</summary>
        [Fact]
        public void Turning_the_missing_only_filter_back_on_drops_the_owned_cards_pick_and_disables_adding()
        {
            StoreAlbum();
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            // Here the wedge offers card 700, which StoreAlbum's state holds twice.
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":700}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));
            WildCardItemView card = null;
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => FeatureLogin.Find<WildCardItemView>(viewContext.View))) != null, 30000);
            var picker = _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View));

            // The first tap turns the missing-only filter off, which lets the owned card 700 be
            // picked and enables adding.
            _app.Host.Run(() => picker._showOnlyMissingCardsCkx.Tap());
            _app.Host.Run(() => card._cardIconBtn.Tap());
            Assert.False(_app.Host.Run(() => picker._addToMyAlbumBtn.Disabled));
            // Turning the filter back on must clear the owned card's pick and disable the add
            // button again.
            _app.Host.Run(() => picker._showOnlyMissingCardsCkx.Tap());

            Assert.True(_app.Host.Run(() => picker._addToMyAlbumBtn.Disabled));
            Assert.False(_app.Host.Run(() => card.Data.Selected));
        }

        [Fact]
        public void The_ace_challenge_milestone_popup_shows_the_milestone_the_ace_machine_counts()
        {
            // Album 7 gets the ace challenge indication, and the ace service is routed under
            // "ace/".
            _app.Resolve<DynamicConfigStore>().Set("collectibles:albums_with_ace_challenge_indication", new[] { 7 });
            _app.Resolve<DynamicConfigStore>().Set("stage_data:ace_machine_service_path", _server.BaseUrl + "ace/");
            // Two milestone image assets for album 7 are served from "img/" routes, so the test
            // can count which one is fetched.
            _server.Store("assets", "[{\"id\":\"ace_challenge_7\",\"data\":[{\"name\":\"milestone_1\",\"type\":1,\"data\":\"" + _server.BaseUrl + "img/m1.png\"}," +
                "{\"name\":\"milestone_2\",\"type\":1,\"data\":\"" + _server.BaseUrl + "img/m2.png\"}]}]");
            _server.Store("img/m2.png", "png");
            _server.Store("img/m1.png", "png");
            // Six of ten aces: the second milestone (five aces) is reached.
            _server.Store("ace/challenge/7", "{\"milestoneConfiguration\":{\"totalCards\":10,\"currentCards\":6,\"milestones\":[{\"cardsRequired\":3,\"spins\":1,\"prizes\":[]}," +
                "{\"cardsRequired\":5,\"spins\":1,\"prizes\":[]},{\"cardsRequired\":10,\"spins\":2,\"prizes\":[]}]},\"aceRaritySpins\":[]}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2.AceChallengeProgress",
                "ShowAceChallengeProgress", new AceChallengeProgressContext(7, 0, viewContext.Id)));

            AceChallengeMilestoneProgressView popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<AceChallengeMilestoneProgressView>(viewContext.View))) != null, 30000);
            // Only the reached milestone's image (m2) may be requested, never m1's. The command's
            // task is still incomplete while the popup is open.
            Assert.NotEmpty(_server.RequestsTo("ace/challenge/7"));
            Assert.NotEmpty(_server.RequestsTo("img/m2.png"));
            Assert.Empty(_server.RequestsTo("img/m1.png"));
            Assert.False(shown.IsCompleted);
        }

        [Fact]
        public void The_clan_walls_card_ask_screen_lists_the_sets_with_cards_the_player_lacks()
        {
            StoreAlbum();
            // Several ask-screen commands are registered; Single takes the one for TradeArena and
            // throws unless there is exactly one.
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.TradeArena);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            _app.Host.Run(() =>
            {
                // A started ControllerBase on the same view context serves as the parent the
                // command opens its screen under; it is built inside Host.Run.
                var parent = new ControllerBase { ViewContext = (ViewContext)viewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });

            SlotoCardsTradeArenaItem set = null;
            // The wait looks for the trade item of set 70 by its name "First".
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => viewContext.View.FindByType<SlotoCardsTradeArenaItem>()
                .FirstOrDefault(item => item._setNameTxt.TextLineRenderer.Text == "First"))) != null, 30000);
            // Set 70 has cards 700 and 701; exactly one card view is visible, the card the player
            // lacks, since 700 is held twice.
            Assert.Single(_app.Host.Run(() => set.FindByType<SlotoCardsTradeArenaCardView>().Where(card => !card.Hidden).ToList()));
        }

        private void StoreAlbum() => StoreAlbum(_server);

        /// <summary>
        /// Shared with CardGiftJobsTests. It stores a collection with album 7 open for 86400000 ms
        /// (one day), a config with set 70 holding card 700 (SIMPLE) and card 701 (GOLD), and a
        /// state holding two of 700 and none of 701. It also stores the benefits, the "crs" assets
        /// and an empty album mapping.
        /// </summary>
        internal static void StoreAlbum(GameServerStandIn server)
        {
            server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000}]}");
            server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2}]}]}");
            server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            server.Store("assets", Assets);
            server.Store("mapping", "{\"Albums\":[]}");
        }

        public void Dispose()
        {
            // The session is disposed on the host before the app and server; the temp folder
            // delete swallows IOException.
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

    /// <summary>
    /// 123's card album for a player signed in with Facebook whose segments allow giving cards: a duplicate card given
    /// to a friend from its card info in the album's set, through the gift coupons' send popups (a friend, then the cards), on
    /// the collectibles server stand-in.
    /// </summary>
    [Collection("App")]
    public sealed class CardGiftJobsTests : IDisposable
    {
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "card-gift-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CardGiftJobsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The Facebook SDK test double is cleared before registering, so users from another
            // class do not linger; Dispose clears it again.
            FacebookSdkStandIn.Reset();
            // The player is registered with id 100, the friends permission and one app-using
            // friend with id 200, who is the receiver the gift assertion expects.
            FacebookSdkStandIn.RegisterUser(new FacebookAccount
            {
                Id = "100", Name = "Ann Lee", FirstName = "Ann", LastName = "Lee", AcceptedPermissions = { "public_profile", "user_friends" },
                Friends = { new FacebookAccount { Id = "200", Name = "Bob Doe", FirstName = "Bob", LastName = "Doe", UsesApp = true } }
            });
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            CardsJobsTests.StoreAlbum(_server);
            // Authentication ignores any cached token, so the user registered above is the one
            // signed in; the call blocks until done.
            _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile", "user_friends" }, ignoreCachedToken: true).GetAwaiter().GetResult();
            // The player's Facebook profile, as the Facebook login keeps it.
            _app.Resolve<ISocialNetwork>().TryGetFeature(out ISocialUserApiFeature user);
            // The profile is copied into the social network profile before login, so the session
            // starts with the player's Facebook profile.
            _app.Resolve<ISocialNetworkProfileMutator>().UpdateProfile(user.GetMe().GetAwaiter().GetResult());
            // Logs in with the Facebook login mode, the AlbumCardsGifting segment feature and the
            // SlotoCardsV2 feature.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Facebook, new[] { GameFeature.AlbumCardsGifting }, GameFeatureString.SlotoCardsV2)
                .GetAwaiter().GetResult();
        }

        [Fact]
        public void A_duplicate_card_is_given_to_a_friend_from_its_card_info_in_the_albums_set()
        {
            var viewContext = OpenTheAlbumToGift();
            AlbumSetItemContainerView set = null;
            // The wait takes the first set container whose ViewData is bound, then taps its set
            // icon to open the set screen.
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => viewContext.View.FindByType<AlbumSetItemContainerView>().FirstOrDefault(s => s.ViewData != null))) != null, 30000);
            _app.Host.Run(() => ((BRITEVEX.SlotoCardsV2.Album.Album.View.AlbumSetItemView)set.Content)._setIcon.Tap());
            // Two classes named AlbumSetItemView live in different namespaces; the full name picks
            // the set screen's card item, not the album's set item.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView.AlbumSetItemView>(viewContext.View)) != null, 30000);
            // The set's one card (the table's other rows are blank).
            _app.Host.Run(() => viewContext.View.FindByType<BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView.AlbumSetItemView>().ToList().ForEach(item => item._cardIconBtn.Tap()));

            GiveTheCardToTheFriend(viewContext);
        }

        /// <summary>The card info the album's shiny challenge opens on a card tapped ("ShowCardInfo", outside the gallery's own
        /// screens): its duplicate given to a friend, then the album's state loaded again for the collection's round.</summary>
        [Fact]
        public void A_duplicate_card_is_given_to_a_friend_from_the_card_info_opened_on_ShowCardInfo()
        {
            var viewContext = OpenTheAlbumToGift();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<AlbumView>(viewContext.View)) != null, 30000);
            // Once the album view is up, ShowCardInfo opens card 700 of album 7 directly.
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowCardInfo", new ShowCardInfoContext(7, 700, viewContext)));

            // Album-state loads are counted before the gift, so the wait afterwards can detect the
            // reload.
            var loads = _server.RequestsTo("collectibles/album/7/state").Count;
            GiveTheCardToTheFriend(viewContext);
            FeatureLogin.WaitUntil(() => _server.RequestsTo("collectibles/album/7/state").Count > loads, 30000);
        }

        /// <summary>Album 7 (one tradable card, 700, held twice), today's card gifts unused, opened from the lobby.</summary>
        private SF.Common.UI.IViewContext OpenTheAlbumToGift()
        {
            // The config is replaced with set 70 holding only card 700; StoreAlbum's state still
            // holds two of it, so one copy is a duplicate.
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true}]}]}");
            // Album 7 is listed as holding tradables.
            _server.Store("collectibles/tradables", "{\"albumsWithTradables\":[7]}");
            // Daily gift stats for group 3, type 3: 0 sent against a send limit of 5, reset in
            // 3600000 ms.
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":3,\"sendLimit\":5,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":3,\"sent\":0,\"collected\":0,\"receivers\":[]}]}]}");
            // The giftCard route replies with an empty object.
            _server.Store("collectibles/giftCard", "{}");
            // Opening waits until the friends cache holds the one registered friend, so the friend
            // picker has an entry.
            FeatureLogin.WaitUntil(() => _session.Resolve<ISocialFriendsCache>().GetAllFriends().Length == 1, 30000);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "OpenGallery", new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            return viewContext;
        }

        /// <summary>The card info shown: its send button, the friend picked, the card picked and sent: the "giftCard" call.</summary>
        private void GiveTheCardToTheFriend(SF.Common.UI.IViewContext viewContext)
        {
            CardInfoView info = null;
            // The card info view appears asynchronously after the set card tap or the ShowCardInfo
            // command.
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => FeatureLogin.Find<CardInfoView>(viewContext.View))) != null, 30000);

            _app.Host.Run(() => info._btn_canSend.Tap());
            GiftCouponSendPopup friends = null;
            // The wait requires both the friend popup and a friend item inside it, since the list
            // can fill after the popup shows.
            FeatureLogin.WaitUntil(() => (friends = _app.Host.Run(() => FeatureLogin.Find<GiftCouponSendPopup>(viewContext.View))) != null
                && _app.Host.Run(() => FeatureLogin.Find<GiftCouponFriendsPickerListItem>(friends)) != null, 30000);
            _app.Host.Run(() =>
            {
                // Checking the single friend, then pressing "btnSelect", moves to the card picker.
                friends.FindByType<GiftCouponFriendsPickerListItem>().Single().FindById<ButtonNode>("UnCheckedBtn").Tap();
                friends.FindById<ButtonNode>("btnSelect").Tap();
            });
            GiftCouponSelectCardPopup cards = null;
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => FeatureLogin.Find<GiftCouponSelectCardPopup>(viewContext.View))) != null, 30000);
            _app.Host.Run(() =>
            {
                // Find takes the first card item in the picker, here card 700; its button picks
                // the card before sending.
                FeatureLogin.Find<GiftCouponCardScrollItem>(cards)._btn.Tap();
                cards._btnSend.Tap();
            });

            // Once the call arrives, exactly one giftCard request must exist, naming receiver 200
            // and card 700 in either its query or its body.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("collectibles/giftCard").Count > 0, 30000);
            var gift = _server.RequestsTo("collectibles/giftCard").Single();
            Assert.Contains("receiver_user_sn=200", gift.Query + gift.Body);
            Assert.Contains("card_ids=700", gift.Query + gift.Body);
        }

        public void Dispose()
        {
            // The session is disposed on the host first, then the app, the server and the Facebook
            // test double; a failed folder delete is ignored.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            FacebookSdkStandIn.Reset();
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
