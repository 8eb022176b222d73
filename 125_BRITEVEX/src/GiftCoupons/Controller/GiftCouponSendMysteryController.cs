/*
 * Runs the mystery-gift variant of the send-gift flow. The number of friends that can be picked is
 * what remains of the mystery send allowance in the stats model. A send hands the selection to the
 * coupon service before posting a social request.
 */
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Presenter;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Social.Friends;

namespace BRITEVEX.GiftCoupons.Controller
{
    public class GiftCouponSendMysteryController : GiftCouponSendController
    {
        public GiftCouponSendMysteryController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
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
            CouponType = CouponType.SendMystery;
        }

        protected override ISendPopupPresenter[] CreatePresenters(
            View.SendGifts.GiftCouponSendPopup popup)
        {
            // Includes a selection-limit presenter but no select-all presenter.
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
                    View.SendGifts.Interface.IGiftCouponSendingLimitView>(popup)
            };
        }

        protected override void SetSelectionLimit(SendGiftViewModel viewModel)
        {
            // The remaining allowance is the limit minus what was already sent: a limit of 10 with
            // 3 already sent lets 7 friends be selected. The base class recomputes it on each
            // rebuild after a send, using the StatsModel reloaded by GetFriendsToSend.
            var mysteryLimit = StatsModel.GetSendLimit(CouponType.SendMystery);
            var alreadySend = StatsModel.GetAlreadySend(CouponType.SendMystery);
            viewModel.SelectionLimit = mysteryLimit - alreadySend;
        }

        protected override async Task ProceedSend(string[] friendsToSend)
        {
            // The social request is posted only if the controller is still alive after the coupon
            // service call returns.
            await CouponService.SendGiftCoupon(CouponType.SendMystery, friendsToSend);
            if (IsControllerAlive)
            {
                await SendSocialRequest(friendsToSend);
            }
        }
    }
}
