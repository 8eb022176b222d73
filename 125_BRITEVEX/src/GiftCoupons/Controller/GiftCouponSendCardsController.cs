/*
 * Drives the card-gifting variant of the send-gift flow. After the shared friend picker reports
 * the chosen friends, ProceedSend fetches the tradable albums through a remote command and
 * prepares card views for those album ids. It then opens a second popup where the player picks
 * cards. The picked card ids are gifted through the collectibles API, then the send is tracked and
 * a social request goes out. Each await is followed by an IsControllerAlive check, and the paths
 * out of ProceedSend end in Complete with Unit.Nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using EventBus.Extensions.RemoteApi;
using Linq.Extras;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Presenter;
using BRITEVEX.GiftCoupons.Presenter.SelectCard;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.GiftCoupons.View.SelectCard;
using BRITEVEX.GiftCoupons.View.SelectCard.Interface;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCards.API.API;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.API.Tradable;
using BRITEVEX.Social.Friends;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.GiftCoupons.Controller
{
    public class GiftCouponSendCardsController : GiftCouponSendController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger($"GiftCouponSendCardsController");

        /// <summary>
        /// Runs the remote command that returns the tradable album list; it is used only in
        /// ProceedSend.
        /// </summary>
        private readonly GenericCommandProxy _genericCommandProxy;
        /// <summary>
        /// Has to be initialized with the tradable album ids before the card selection popup is
        /// shown.
        /// </summary>
        private readonly IExternalCardViewManager _cardViewManager;
        private readonly ICollectiblesApi _collectiblesApi;

        public GiftCouponSendCardsController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IGiftCouponService couponService,
            IAllCouponsStatsModelStorage statsModelStorage,
            IPresenterFactory presenterFactory,
            IAllCouponsStatsModelStorage couponsStatsStorage,
            IRemoteAssetsHandler assetsHandler,
            ISocialFriendsCache friendsCache,
            GenericCommandProxy genericCommandProxy,
            IExternalCardViewManager cardViewManager,
            ICollectiblesApi collectiblesApi,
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
            _genericCommandProxy = genericCommandProxy;
            _cardViewManager = cardViewManager;
            _collectiblesApi = collectiblesApi;
            // Set in the constructor so the base flow filters friends and builds its view model
            // under the card coupon type.
            CouponType = CouponType.SendCardsAsGift;
        }

        /// <summary>
        /// Unlike the coins and mystery variants, this popup gets a mode toggle presenter and no
        /// selection-limit or select-all presenter; the base class feeds the presenters in array
        /// order.
        /// </summary>
        protected override ISendPopupPresenter[] CreatePresenters(View.SendGifts.GiftCouponSendPopup popup)
        {
            return new ISendPopupPresenter[]
            {
                PresenterFactory.Create<SendPopupTitleTextPresenter, View.SendGifts.Interface.IGiftCouponSendPopupView>(
                    popup),
                PresenterFactory.Create<SendPopupScrollPresenter, View.SendGifts.Interface.IGiftCouponSendPopupView>(
                    popup),
                PresenterFactory
                    .Create<SendPopupSendButtonPresenter, View.SendGifts.Interface.IGiftCouponsSendButtonView>(
                        popup),
                PresenterFactory
                    .Create<SendPopupToggleModePresenter, View.SendGifts.Interface.IGiftCouponsSendButtonView>(popup)
            };
        }

        protected override void SetSelectionLimit(SendGiftViewModel viewModel)
        {
            // The cap comes straight from the stats model's send limit for cards and, unlike the
            // mystery variant, is not reduced by how many were already sent. StatsModel is set by
            // GetFriendsToSend before the base class builds the view model.
            viewModel.SelectionLimit = StatsModel.GetSendLimit(CouponType.SendCardsAsGift);
        }

        protected override async Task ProceedSend(string[] friendsToSend)
        {
            // The result is cast with as, so any response that is not a TradableAlbumInfo array
            // becomes null and is handled like an empty list below.
            var response = await _genericCommandProxy.Execute("BRITEVEX.SlotoCardsV2", "GetTradableInfo", true);
            var tradable = response as TradableAlbumInfo[];
            // When the list is empty but the controller is already gone, this branch is skipped
            // and the alive check below ends the flow without an error popup.
            if (tradable.IsNullOrEmpty() && IsControllerAlive)
            {
                Log.Error($"No tradables available anymore. Tradable is {tradable}");
                await ShowGenericError();
                Complete(Unit.Nothing);
                return;
            }

            if (!IsControllerAlive)
            {
                Log.Error("Tradable is available, bu controller died!");
                Complete(Unit.Nothing);
                return;
            }

            // The ids of all tradable albums are passed, so every album the selection popup can
            // show has its card views prepared.
            var albumIds = tradable.Select(album => album.Id).ToArray();
            var initialized = await _cardViewManager.Initialize(albumIds);

            // A failed initialization shows the generic error only while the controller is alive;
            // a dead controller falls through straight to Complete.
            if (IsControllerAlive && initialized)
            {
                var cardsToSend = await ShowSelectionPopup(tradable);
                // An empty array means the selection popup was dismissed, returned no cards or
                // outlived the controller, so nothing is gifted.
                if (IsControllerAlive && cardsToSend.Length > 0)
                {
                    Log.Info("Sending selected cards.");
                    // Cards go to the first selected friend only. A failed gift call ends the flow
                    // before tracking and the social request.
                    try
                    {
                        await _collectiblesApi.GiftCard(friendsToSend.FirstOrDefault(), cardsToSend);
                    }
                    catch (Exception e)
                    {
                        Log.Error($"Gifting cards failed: {e}");
                        if (IsControllerAlive)
                        {
                            await ShowGenericError();
                        }

                        Complete(Unit.Nothing);
                        return;
                    }
                    // Tracking receives every selected friend even though the gift call above used
                    // only the first.
                    StatsModel.TrackCouponsSent(CouponType.SendCardsAsGift, friendsToSend);

                    if (IsControllerAlive)
                    {
                        await SendSocialRequest(friendsToSend);
                    }
                }
            }
            else if (IsControllerAlive)
            {
                await ShowGenericError();
            }

            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Shows the generic error popup in a child view context and returns when it closes or
        /// StopToken cancels.
        /// </summary>
        private Task ShowGenericError()
        {
            return this.CreateAndShowPopup(OverlayFactory,
                () => UIFactory.CreateAndInitialize<GenericErrorPopup>(),
                ViewContext.CreateChild(),
                null,
                StopToken);
        }

        /// <summary>
        /// Returns the ids of the cards picked in the selection popup, or an empty array when the
        /// controller dies while the popup loads, the popup does not complete, or nothing was
        /// picked. For example, a completed result holding card models with ids 12 and 40 yields
        /// [12, 40].
        /// </summary>
        private async Task<int[]> ShowSelectionPopup(TradableAlbumInfo[] albums)
        {
            var popup = await UIFactory.CreateAndInitializeAsync<GiftCouponSelectCardPopup>(StopToken);
            if (!IsControllerAlive)
            {
                return new int[0];
            }

            // The presenter is handed the album list before the popup is shown so the view opens
            // filled.
            PresenterFactory.Create<SelectCardPopupPresenter, IGiftCouponSelectCardPopup>(popup)
                .SetTradableInfo(albums);

            var popupResult = await this.ShowPopup(popup, ViewContext.CreateChild());
            if (popupResult.IsCompleted && popupResult.Result.Length > 0 && IsControllerAlive)
            {
                return popupResult.Result.Select(model => model.Id).ToArray();
            }

            return new int[0];
        }
    }
}
