/*
 * Exercises the gift coupon commands through the session's GenericCommandProxy. The constructor
 * stores daily stats in which type 1 has 1 sent and 2 collected, against limits of 5 and 10, with
 * f1 already a receiver; it then signs in, so every test starts from the same counts. Collect
 * results are checked against the server requests and the remaining collecting allowance. Sending
 * is checked through the createSend form body and the receivers list merged with the stored one.
 * The availability test relies on a sign-in without a social network.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's gift coupons in the started program, over their bus commands as the profile's inbox sends them: a gift is
    /// collected by its token, or all pending at once, and counted against today's limits read from the coupon server;
    /// coins are sent to friends and the friends they went to are told apart; a player with no social network may not
    /// send.
    /// </summary>
    [Collection("App")]
    public sealed class GiftCouponsTests : IDisposable
    {
        private const string Topic = "BRITEVEX.GiftCoupons";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly GenericCommandProxy _proxy;

        public GiftCouponsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // These starting counts are shared by every test. A collectLimit of 10 with 2
            // collected leaves 8; the sendLimit is 5 with 1 sent; and f1 has already received a
            // gift today.
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":1,\"sendLimit\":5,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":1,\"sent\":1,\"collected\":2,\"receivers\":[\"f1\"]}]}]}");
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _proxy = _session.Resolve<GenericCommandProxy>();
        }

        [Fact]
        public async Task CollectsOneGiftByItsTokenAndCountsItAgainstTodaysLimit()
        {
            // The reply names token t1 and 5000 coins of gift type 1.
            _server.Store("coupons/collect", "{\"token\":\"t1\",\"giftTypeId\":1,\"quantity\":5000}");

            var result = (GiftCollectCommandResult)await _proxy.Execute(Topic, "CollectUserGift", new GiftCollectCommandParams
            {
                Token = "t1", Type = CouponType.Coins, ErrorPopupsViewContext = ViewContext()
            });

            Assert.True(result.IsCollectedSuccessfully);
            Assert.Equal(new[] { "t1" }, result.CollectedTokens);
            Assert.Contains("token=t1", Assert.Single(_server.RequestsTo("coupons/collect")).Body);
            var allowance = await _proxy.Execute(Topic, "GetCollectingAvailability",
                new GetCollectingAvailabilityParams { Type = CouponGroupType.Money });
            // The collect limit of 10, minus the 2 already collected, minus this 1, gives 7.
            Assert.Equal(7, (int)allowance);
        }

        [Fact]
        public async Task CollectsAllPendingGifts()
        {
            // Two tokens, a and b, are collected in one call.
            _server.Store("coupons/collectAll", "{\"collectedCoupons\":[{\"token\":\"a\"},{\"token\":\"b\"}]}");

            var result = (GiftCollectCommandResult)await _proxy.Execute(Topic, "CollectAllCoupons", new CollectAllCommandParams
            {
                Type = CouponType.Coins, ErrorPopupsViewContext = ViewContext()
            });

            Assert.True(result.IsCollectedSuccessfully);
            Assert.Equal(new[] { "a", "b" }, result.CollectedTokens);
            // 10 − 2 − 2 = 6, so each token collected through collectAll counts once against the
            // limit.
            Assert.Equal(6, (int)await _proxy.Execute(Topic, "GetCollectingAvailability",
                new GetCollectingAvailabilityParams { Type = CouponGroupType.Money }));
        }

        [Fact]
        public async Task SendsCoinsToFriendsAndKnowsWhomTheyWentTo()
        {
            _server.Store("coupons/createSend", "{}");

            await _proxy.Execute(Topic, "SendGiftCoupons", new CouponCommandParams(CouponType.Coins, new[] { "f2", "f3" }));

            var sent = Assert.Single(_server.RequestsTo("coupons/createSend")).Body;
            Assert.Contains("typeId=1", sent);
            // The two receivers are joined with a comma, which form-encodes as %2C.
            Assert.Contains("receiver=f2%2Cf3", sent);
            var info = (CouponReceiversInfo)await _proxy.Execute(Topic, "GetCouponReceiversInfo",
                new CouponCommandParams(CouponType.Coins, new[] { "f1", "f2", "f4" }));
            // f1 comes from the stored daily stats and f2 from the send just made. f4 was never
            // sent to, so it is left out. The list is sorted so that its order does not matter.
            Assert.Equal(new[] { "f1", "f2" }, info.Receivers.OrderBy(f => f));
            // The send limit of 5 is not reached after this send.
            Assert.False(info.IsSendLimitReached);
        }

        [Fact]
        public async Task APlayerWithNoSocialNetworkMayNotSend()
        {
            var result = (GetSendingAvailabilityResult)await _proxy.Execute(Topic, "GetSendingAvailability",
                new GetSendingAvailabilityParams(CouponType.Coins));

            // The sign-in here has no social network, so the status is NoSn. The counts still come
            // from the stored stats: 1 sent of a limit of 5.
            Assert.Equal(CouponSendingAvailabilityStatus.NoSn, result.Status);
            Assert.Equal(1, result.AlreadySend);
            Assert.Equal(5, result.SendLimit);
        }

        /// <summary>
        /// The collect params carry the app's machine view context for any error popups.
        /// </summary>
        private SF.Common.UI.IViewContext ViewContext() => _app.Resolve<IObservableMachineViewContext>().ViewContext;

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
