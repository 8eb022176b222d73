/*
 * Drives the send gifts popup through its views. The constructor points the content and server
 * settings at a temp folder and a local server, registers a social account with two app-using
 * friends, stores daily coupon stats, starts the app, authenticates with the SDK and signs in in
 * Facebook mode. The test opens the popup with a bus command from a started base controller, then
 * taps one friend's check box and the send button. It then checks the createSend request and the
 * game request sent through the SDK. Dispose releases the screen and the session on the host, then
 * the app and the server, resets the SDK and clears the settings and the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.View.SendGifts;
using BRITEVEX.Social.Friends;
using Com.Facebook;
using Com.Facebook.Share.Model;
using Facebook.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's send gifts popup in the started program, opened on "BRITEVEX.GiftCoupons"/"ShowSendGiftsPopup" as the
    /// profile's inbox opens it: the player signed in with Facebook picks a friend by tapping the friend's check box and
    /// taps send; the coins coupon goes to the coupon server and the friend gets a Facebook game request.
    /// </summary>
    [Collection("App")]
    public sealed class GiftCouponsSendPopupTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps content folders apart between runs. Dispose deletes
        /// the folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "giftsend-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private ControllerBase _screen;

        public GiftCouponsSendPopupTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // Reset first so accounts or shared content left by an earlier test are gone before
            // this account is registered.
            FacebookSdkStandIn.Reset();
            FacebookSdkStandIn.RegisterUser(new FacebookAccount
            {
                Id = "100", Name = "Ann Lee", FirstName = "Ann", LastName = "Lee",
                AcceptedPermissions = { "public_profile", "user_friends" },
                Friends = { Friend("200", "Bob"), Friend("300", "Cid") }
            });
            // Type 1 gets a send limit of 5 with 0 sent and no receivers, so the test starts from
            // an unused daily allowance.
            _server.Store("coupons/userStats", "{\"millisToReset\":3600000,\"dailyStats\":[{\"groupId\":1,\"sendLimit\":5,\"collectLimit\":10," +
                "\"types\":[{\"typeId\":1,\"sent\":0,\"collected\":0,\"receivers\":[]}]}]}");
            _app = TestApp.Start();
            // The SDK is authenticated with both permissions before LogIn runs in Facebook mode.
            _app.Resolve<IFacebook>().Authenticate(new[] { "public_profile", "user_friends" }, ignoreCachedToken: true).GetAwaiter().GetResult();
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Facebook).GetAwaiter().GetResult();
        }

        [Fact]
        public void SendsCoinsToTheFriendsTappedAndTellsThemOnTheSocialNetwork()
        {
            _server.Store("coupons/createSend", "{}");
            // The friends cache fills after sign-in. Waiting for both friends ensures the picker
            // can list them once the popup opens.
            FeatureLogin.WaitUntil(() => _session.Resolve<ISocialFriendsCache>().GetAllFriends().Length == 2);

            _app.Host.Run(() =>
            {
                // A bare ControllerBase with the machine view context serves as the owner passed
                // in SendGiftsCommandParams. It is kept in _screen so Dispose can release it.
                _screen = new ControllerBase();
                _screen.SetViewContext(_app.Resolve<IObservableMachineViewContext>().ViewContext);
                _screen.Start();
                _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.GiftCoupons", "ShowSendGiftsPopup",
                    new SendGiftsCommandParams(_screen, CouponType.Coins));
            });
            GiftCouponSendPopup popup = null;
            // The popup appears some time after the command. Each poll searches the view tree on
            // the host and keeps the first popup found.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(FindPopup)) != null);

            _app.Host.Run(() =>
            {
                // Single throws unless exactly one list item shows the first name registered for
                // friend 200.
                var bob = popup.FindByType<GiftCouponFriendsPickerListItem>().Single(item => item._nameText1.TextRenderer.Text == "Bob");
                // Tapping the unchecked button selects that friend, so only friend 200 should end
                // up as a receiver.
                bob.FindById<ButtonNode>("UnCheckedBtn").Tap();
                popup.FindById<ButtonNode>("btnSend").Tap();
            });

            // The test waits for the game request before reading the server's recorded createSend
            // request.
            FeatureLogin.WaitUntil(() => FacebookSdkStandIn.Shared.OfType<GameRequestContent>().Any());
            var sent = Assert.Single(_server.RequestsTo("coupons/createSend")).Body;
            Assert.Contains("typeId=1", sent);
            Assert.Contains("receiver=200", sent);
            // Friend 300 was never tapped, so its id must not appear anywhere in the body.
            Assert.DoesNotContain("300", sent);
            Assert.Equal("200", FacebookSdkStandIn.Shared.OfType<GameRequestContent>().Single().To);
        }

        /// <summary>
        /// Each friend is marked as an app user, with last name Doe and a full name built from the
        /// first name.
        /// </summary>
        private static FacebookAccount Friend(string id, string firstName) =>
            new FacebookAccount { Id = id, Name = firstName + " Doe", FirstName = firstName, LastName = "Doe", UsesApp = true };

        private GiftCouponSendPopup FindPopup() =>
            _app.Resolve<IObservableMachineViewContext>().ViewContext.View.FindByType<GiftCouponSendPopup>().FirstOrDefault();

        public void Dispose()
        {
            // _screen is null if the test failed before building it. Host-bound objects are
            // disposed on the host before the app itself.
            _app.Host.Run(() => _screen?.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            FacebookSdkStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException from files still held open is ignored so that cleanup does not fail
            // the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
