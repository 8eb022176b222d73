/*
 * Drives the player profile's Inbox tab end to end: each test stores canned JSON answers on
 * `_server`, opens the profile on the Inbox page through the event bus, taps buttons through
 * `_app.Host.Run`, then waits for and inspects the requests that reached the server. The
 * constructor fixes the order: environment settings, Facebook account and authentication, coupon
 * stats, app start, login, and finally the profile layout. `Open` and `FirstGift` are shared by
 * the tests to reach a profile view and its first gift row. Every test ends in `Dispose`, which
 * tears down the session, app and server and clears the environment.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Segmentation.API;
using Com.Facebook;
using DynamicConfig;
using EventBus;
using Facebook.Common;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 088's Inbox tab of the player profile for a player signed in with Facebook, whose friends' coupon gifts it lists
    /// from the page's "coupons-full" data and collects through 125's gift coupons ("BRITEVEX.GiftCoupons").
    /// </summary>
    [Collection("App")]
    public sealed class PlayerProfileInboxTests : IDisposable
    {
        /// <summary>
        /// A per-instance temporary directory, unique through the Guid, used as the app's content
        /// root and deleted in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "inbox-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The logged-in scope from FeatureLogin.LogIn; features such as the event bus and friends
        /// cache are resolved from it rather than from the app.
        /// </summary>
        private readonly ILifetimeScope _session;

        public PlayerProfileInboxTests()
        {
            // Both settings are written before TestApp.Start below, so the started app is given
            // this run's root and this run's server URL; Dispose clears them again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            FacebookSdkStandIn.Reset();
            FacebookSdkStandIn.RegisterUser(Ann());
            // The coupon user stats are stored before the app starts and logs in; the cap test
            // counts later requests to this path to see the stats read again.
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":1,\"sendLimit\":5,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":1,\"sent\":0,\"collected\":0,\"receivers\":[]}]}]}");
            _app = TestApp.Start();
            // Authentication with the friends permission runs before LogIn is called with
            // LoginMode.Facebook; GetResult blocks the constructor until it finishes.
            _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile", "user_friends" }, ignoreCachedToken: true).GetAwaiter().GetResult();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Facebook, new[] { GameFeature.PlayerProfile },
                GameFeatureString.PlayerProfile, GameFeatureString.Inbox, GameFeatureString.AdditionalGiftCards).GetAwaiter().GetResult();
            // The profile layout is stored only after login and lists a single sub-feature, inbox.
            _server.Store("player_profile/info", "{\"name\":\"Ann\",\"subFeatures\":[{\"name\":\"inbox\",\"priority\":2,\"position\":\"Left\",\"info\":{}}]}");
        }

        [Fact]
        public void A_friends_coins_gift_is_collected_at_the_coupon_server()
        {
            // One coins coupon from account 200 with token t1; the stored collect answer echoes
            // that token and its typeId 6 and quantity 5000.
            _server.Store("player_profile/details", Coupons("t1"));
            _server.Store("coupons/collect", "{\"token\":\"t1\",\"giftTypeId\":6,\"quantity\":5000}");
            var view = Open();

            var gift = FirstGift(view);
            _app.Host.Run(() => gift._collectBtn.Tap());

            // Collection is asynchronous after the tap, so the test polls the request log before
            // reading the single request body.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("coupons/collect").Any());
            Assert.Contains("token=t1", _server.RequestsTo("coupons/collect").Single().Body);
        }

        [Fact]
        public void Collect_all_takes_every_coupon_of_the_group_at_once()
        {
            // Two coupons, a and b, share group 1 in Coupons, so they sit under one group item
            // whose collect-all button covers both.
            _server.Store("player_profile/details", Coupons("a", "b"));
            _server.Store("coupons/collectAll", "{\"collectedCoupons\":[{\"token\":\"a\"},{\"token\":\"b\"}]}");
            var view = Open();
            // Called only to wait until the group exists and is expanded; its returned row is not
            // needed here.
            FirstGift(view);

            _app.Host.Run(() => view.FindByType<InboxGroupItemView>().First()._collectAllBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("coupons/collectAll").Any());
            // No per-coupon collect request may appear: the two tokens go through the one
            // collectAll call.
            Assert.Empty(_server.RequestsTo("coupons/collect"));
        }

        [Fact]
        public void Collect_and_gift_back_sends_the_same_gift_to_the_friend_who_sent_it()
        {
            _server.Store("player_profile/details", Coupons("t1"));
            _server.Store("coupons/collect", "{\"token\":\"t1\",\"giftTypeId\":6,\"quantity\":5000}");
            _server.Store("coupons/createSend", "{}");
            var view = Open();

            var gift = FirstGift(view);
            // The gift-back button first collects and then sends; the wait is on createSend
            // because it comes last.
            _app.Host.Run(() => gift._collectGiftBackBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("coupons/createSend").Any());
            Assert.Contains("token=t1", _server.RequestsTo("coupons/collect").Single().Body);
            var sent = _server.RequestsTo("coupons/createSend").Single().Body;
            // typeId=6 and receiver=200 are traced from the collected coupon: typeId 6 and
            // senderSnId 200 in Coupons.
            Assert.Contains("typeId=6", sent);
            Assert.Contains("receiver=200", sent);
        }

        [Fact]
        public void The_send_tab_opens_the_send_gifts_popup_for_coins()
        {
            _server.Store("player_profile/details", Coupons("t1"));
            // The send tab is opened only once the friends cache holds the one friend of the Ann()
            // account, so the popup has someone to list.
            FeatureLogin.WaitUntil(() => _session.Resolve<BRITEVEX.Social.Friends.ISocialFriendsCache>().GetAllFriends().Length == 1);
            var view = Open();
            FirstGift(view);
            var page = _app.Host.Run(() => view.FindByType<BRITEVEX.PlayerProfile.Inbox.View.Page.InboxPageView>().Single());

            _app.Host.Run(() => page._sendBtn.Tap());
            _app.Host.Run(() => page._btnCoins.Tap());

            // The popup can appear in either of the two view contexts, so both are searched on
            // each poll.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<BRITEVEX.GiftCoupons.View.SendGifts.GiftCouponSendPopup>().Any() ||
                _app.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext.View.FindByType<BRITEVEX.GiftCoupons.View.SendGifts.GiftCouponSendPopup>().Any()));
        }

        [Fact]
        public void A_gift_card_group_at_its_cap_buys_more_cards_with_gems_and_reads_the_cap_again()
        {
            // One gift-card coupon in group 5, plus a payment page template whose single Coins
            // option carries pageAttributeId 46 and cost 20; these two values are what the buy
            // request must carry.
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"coupons-full\",\"data\":{\"aggregate\":[" +
                "{\"createdDate\":1,\"groupId\":5,\"token\":\"g1\",\"typeId\":24,\"quantity\":1}]}}," +
                "{\"service\":{\"code\":0},\"source\":\"payment-page-template\",\"data\":{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\"," +
                "\"options\":[{\"optionId\":31,\"pageAttributeId\":46,\"cost\":20,\"currencyId\":2,\"mainBenefits\":[{\"data\":{\"delta\":3}}]}]}]}]}}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            var view = Open();
            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);
            // The number of stats requests made so far; a later count above it shows the stats
            // were requested again after the purchase.
            var statsBefore = _server.RequestsTo("coupons/userStats").Count;

            _app.Host.Run(() => group._giftCardBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("coupons/userStats").Count > statsBefore);
            // The body is unescaped first so the key=value pairs can be matched as plain text.
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            Assert.Contains("page_attribute_id=46", buy);
            Assert.Contains("cost=20", buy);
        }

        [Fact]
        public void More_gift_cards_are_paid_for_in_gems()
        {
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"coupons-full\",\"data\":{\"aggregate\":[" +
                "{\"createdDate\":1,\"groupId\":5,\"token\":\"g1\",\"typeId\":24,\"quantity\":1}]}}," +
                "{\"service\":{\"code\":0},\"source\":\"payment-page-template\",\"data\":{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\"," +
                "\"options\":[{\"optionId\":31,\"pageAttributeId\":46,\"cost\":20,\"currencyId\":2,\"mainBenefits\":[{\"data\":{\"delta\":3}}]}]}]}]}}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            var view = Open();
            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);

            _app.Host.Run(() => group._giftCardBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("second_currency/buy").Any());
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            // The currency is checked against the Gems enum value cast to int, matching how the
            // buy body writes it.
            Assert.Contains("currency_id=" + (int)BRITEVEX.Payments.API.Model.CurrencyId.Gems, buy);
        }

        [Fact]
        public void A_bonus_without_sku_units_is_listed_in_its_group()
        {
            // The bonus has an empty skuUnits array; the test passes once a group item is shown at
            // all.
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"bonus-frontend-full\",\"data\":{\"aggregate\":[" +
                "{\"bonusId\":\"b1\",\"bonusType\":\"COMPENSATION\",\"isAvailableToCollect\":false,\"skuUnits\":[]}]}}]}");
            var view = Open();

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view.FindByType<InboxGroupItemView>().Any()));
        }

        [Fact]
        public void A_bonus_whose_collect_answer_lists_no_units_is_still_announced_as_collected()
        {
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"bonus-frontend-full\",\"data\":{\"aggregate\":[" +
                "{\"bonusId\":\"b1\",\"bonusType\":\"COMPENSATION\",\"isAvailableToCollect\":false,\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}}]}]}}]}");
            // The collect answer lists no sku units, yet the test expects the UserBonusCollected
            // event to fire.
            _server.Store("user_bonuses/b1/collect", "{\"skuUnitResults\":[]}");
            var announced = 0;
            // The subscription counts every UserBonusCollected publication on that topic; the
            // using block ends it before Dispose runs.
            using (_session.Resolve<IEventBusService>().Subscribe<BonusCollectedItemParams[]>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", _ => announced++))
            {
                var gift = FirstGift(Open());

                _app.Host.Run(() => gift._collectBtn.Tap());

                FeatureLogin.WaitUntil(() => announced > 0);
            }
        }

        [Fact]
        public void The_friends_permission_prompt_asks_for_the_permission_and_closes_the_profile_once_granted()
        {
            FacebookSdkStandIn.RegisterUser(Ann());
            // Authenticating again asks only for public_profile and ignores the cached token, so
            // the inbox opens after a sign-in that did not ask for user_friends.
            _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile" }, ignoreCachedToken: true).GetAwaiter().GetResult();
            _server.Store("player_profile/details", "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"bonus-frontend-full\",\"data\":{\"aggregate\":[" +
                "{\"bonusId\":\"b1\",\"bonusType\":\"COMPENSATION\",\"isAvailableToCollect\":false,\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}}]}]}}]}");
            var view = Open();
            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);

            _app.Host.Run(() => group._acceptBtn.Tap());

            // Success is the profile view leaving the view context, followed by a direct check
            // that the friends permission is now held.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !_app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().Any()));
            Assert.True(_session.Resolve<SocialNetwork.Permissions.IPermissionsManager>().HasPermissionAsync(SocialNetwork.Permissions.Permission.Friends).GetAwaiter().GetResult());
        }

        /// <summary>
        /// Waits for the first group, expands it, then waits for its first inner row. Each poll
        /// reads the view inside Host.Run, and the assignment inside the lambda keeps the found
        /// item.
        /// </summary>
        private InboxInnerItemView FirstGift(PlayerProfileView view)
        {
            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);
            _app.Host.Run(() => group._expandButton.Tap());
            InboxInnerItemView gift = null;
            FeatureLogin.WaitUntil(() => (gift = _app.Host.Run(() => view.FindByType<InboxInnerItemView>().FirstOrDefault())) != null);
            return gift;
        }

        private PlayerProfileView Open()
        {
            // Published through Host.Run like every other view action here; the Inbox page type
            // makes the profile open on that tab.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", PlayerProfilePageType.Inbox));
            PlayerProfileView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault())) != null);
            return view;
        }

        /// <summary>
        /// Account id 100 holds the friends permission and has one friend, id 200, who uses the
        /// app. Id 200 is also the senderSnId in Coupons and the receiver expected on gift back.
        /// </summary>
        private static FacebookAccount Ann() => new FacebookAccount
        {
            Id = "100", Name = "Ann Lee", FirstName = "Ann", LastName = "Lee",
            AcceptedPermissions = { "public_profile", "user_friends" },
            Friends = { new FacebookAccount { Id = "200", Name = "Bob Doe", FirstName = "Bob", LastName = "Doe", UsesApp = true } }
        };

        /// <summary>The Inbox page's details: coins coupons a friend sent, one per token.</summary>
        private static string Coupons(params string[] tokens) =>
            "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"coupons-full\",\"data\":{\"aggregate\":[" +
            string.Join(",", tokens.Select(t => "{\"createdDate\":1,\"groupId\":1,\"senderSnId\":\"200\",\"senderFirstName\":\"Bob\"," +
                                                "\"token\":\"" + t + "\",\"typeId\":6,\"quantity\":5000}")) + "]}}]}";


        /// <summary>
        /// The session is disposed through the host before the app is disposed. The environment is
        /// then reset, and a directory that cannot be deleted is left behind without failing the
        /// test.
        /// </summary>
        public void Dispose()
        {
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
