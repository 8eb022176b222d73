/*
 * Runs the coin-gifting variant of the send-gift flow, where the player can pick up to 50 friends
 * at once. Two optional builder calls narrow the friend list to given ids and switch the popup to
 * gift-back text; GetFriendsToSend and BuildViewModel apply them on top of the base behavior.
 * Sending hands the whole selection to the coupon service and then posts a social request.
 */
using BRITEVEX.AutofacExtensions.Factories;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using EventBus.Extensions.RemoteApi;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Presenter;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResources.API.Modules;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Social.Friends;
using Monosyne.Debug;

namespace BRITEVEX.GiftCoupons.Controller
{
    public class GiftCouponSendCoinsController : GiftCouponSendController
    {
        /// <summary>
        /// Copied onto every view model this controller builds, including the one rebuilt after
        /// each send.
        /// </summary>
        private bool _isGiftBack;
        /// <summary>
        /// Empty by default, which leaves the friend list unrestricted.
        /// </summary>
        private string[] _limitedFriendSnIds = new string[0];

        public GiftCouponSendCoinsController(
            SF.Common.View.IUIFactory uiFactory,
            SF.Common.View.IOverlayFactory overlayFactory,
            IGiftCouponService couponService,
            IAllCouponsStatsModelStorage statsModelStorage,
            IPresenterFactory presenterFactory,
            IAllCouponsStatsModelStorage couponsStatsStorage,
            IRemoteAssetsHandler assetsHandler,
            ISocialFriendsCache friendsCache,
            ICommandFactory commandFactory)
            : base(
                uiFactory,
                overlayFactory,
                couponService,
                statsModelStorage,
                presenterFactory,
                couponsStatsStorage,
                assetsHandler,
                friendsCache,
                commandFactory)
        {
            CouponType = CouponType.SendCoins;
        }

        /// <summary>
        /// Returns this so it chains with WithGiftBackText. The ids are read each time the friend
        /// list is fetched, so they must be set before the controller starts to affect the first
        /// list.
        /// </summary>
        public GiftCouponSendCoinsController WithLimitedFriendsToSend(string[] limitedFriendsIds)
        {
            _limitedFriendSnIds = limitedFriendsIds;
            return this;
        }

        public GiftCouponSendCoinsController WithGiftBackText(bool isGiftBack)
        {
            _isGiftBack = isGiftBack;
            return this;
        }

        protected override ISendPopupPresenter[] CreatePresenters(
            View.SendGifts.GiftCouponSendPopup popup)
        {
            // Includes a select-all presenter, which the card and mystery variants do not have.
            return new ISendPopupPresenter[]
            {
                PresenterFactory.Create<SendPopupTitleTextPresenter, View.SendGifts.Interface.IGiftCouponSendPopupView>(
                    popup),
                PresenterFactory.Create<SendPopupScrollPresenter, View.SendGifts.Interface.IGiftCouponSendPopupView>(
                    popup),
                PresenterFactory
                    .Create<SendPopupSendButtonPresenter, View.SendGifts.Interface.IGiftCouponsSendButtonView>(
                        popup),
                PresenterFactory.Create<SendPopupSelectionLimitPresenter,
                    View.SendGifts.Interface.IGiftCouponSendingLimitView>(popup),
                PresenterFactory
                    .Create<SendPopupSelectAllPresenter, View.SendGifts.Interface.IGiftCouponSendingLimitView>(popup)
            };
        }

        protected override void SetSelectionLimit(SendGiftViewModel viewModel)
        {
            // A fixed cap that does not depend on the stats model.
            viewModel.SelectionLimit = 50;
        }

        protected override async Task ProceedSend(string[] friendsToSend)
        {
            // All selected friends go to the service in one call; the social request is skipped if
            // the controller died while it ran.
            await CouponService.SendGiftCoupon(CouponType.SendCoins, friendsToSend);
            if (IsControllerAlive)
            {
                await SendSocialRequest(friendsToSend);
            }
        }

        protected override async Task<SocialNetwork.Features.SocialNetworkFriend[]> GetFriendsToSend()
        {
            var sendFriends = await base.GetFriendsToSend();
            // An allow-list applied after the base filtering, so a friend must pass both. For
            // example, with ids [a, c] and base friends a, b, c, only a and c remain; an id absent
            // from the base list adds nothing. A null or empty list keeps the base result.
            return _limitedFriendSnIds.IsNullOrEmpty()
                ? sendFriends
                : sendFriends.Where(friend => _limitedFriendSnIds.Contains(friend.Id)).ToArray();
        }

        protected override SendGiftViewModel BuildViewModel(SocialNetwork.Features.SocialNetworkFriend[] friends,
            CouponType couponType)
        {
            var model = base.BuildViewModel(friends, couponType);
            model.IsGiftBack = _isGiftBack;
            return model;
        }
    }
}
