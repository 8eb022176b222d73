/*
 * Holds the flow shared by the coins, cards and mystery send-gift controllers. On start it shows a
 * loading overlay while the popup's remote assets load and the list of friends the stats model
 * allows is built. It then builds a view model, feeds it to the subclass's presenters one after
 * another, and shows the popup. Each Send click collects the checked friends, lets the subclass
 * send them, tracks the send and rebuilds the view model from a fresh friend list. StatsModel is
 * assigned inside GetFriendsToSend and must be set before BuildViewModel runs, because subclasses
 * read it in SetSelectionLimit.
 */
using System.Linq;
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.GiftCoupons.Model;
using BRITEVEX.GiftCoupons.Presenter;
using BRITEVEX.GiftCoupons.Service;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResources.API.Modules;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Social.Friends;
using SocialNetwork.Features;
using System.Threading.Tasks;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.GiftCoupons.Controller
{
    public abstract class GiftCouponSendController : UIControllerWithResultBase
    {
        /// <summary>
        /// Tag passed to the remote assets handler; the popup is shown only if loading it reports
        /// success.
        /// </summary>
        private const string SendGiftsAssetsTag = "SendGiftPopup";

        private static readonly Logger Log = LogManager.Default.GetLogger($"GiftCouponSendController");

        protected readonly IPresenterFactory PresenterFactory;
        protected readonly IGiftCouponService CouponService;
        private readonly IAllCouponsStatsModelStorage _couponsStatsStorage;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ISocialFriendsCache _friendsCache;
        private readonly ICommandFactory _commandFactory;
        private readonly IAllCouponsStatsModelStorage _statsModelStorage;

        /// <summary>
        /// Replaced on each GetFriendsToSend call and unset until the first one completes.
        /// </summary>
        protected AllCouponsStatsModel StatsModel;
        /// <summary>
        /// Set by each subclass constructor and passed on to the friend filter, the view model,
        /// tracking and the social request.
        /// </summary>
        protected CouponType CouponType;

        /// <summary>
        /// Rebuilt after every send; OnSendClicked reads the checked friends from it.
        /// </summary>
        private SendGiftViewModel _viewModel;
        private ISendPopupPresenter[] _presenters;

        protected GiftCouponSendController(IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IGiftCouponService couponService,
            IAllCouponsStatsModelStorage statsModelStorage,
            IPresenterFactory presenterFactory,
            IAllCouponsStatsModelStorage couponsStatsStorage,
            IRemoteAssetsHandler assetsHandler,
            ISocialFriendsCache friendsCache,
            ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory)
        {
            CouponService = couponService;
            PresenterFactory = presenterFactory;
            _statsModelStorage = statsModelStorage;

            _couponsStatsStorage = couponsStatsStorage;
            _assetsHandler = assetsHandler;
            _friendsCache = friendsCache;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// This is async void, so nothing awaits it; Complete is reached both after the popup
        /// closes and when there was nothing to show.
        /// </summary>
        protected override async void OnStart()
        {
            var sendsFriends = await PrepareAssetsAndData();
            if (sendsFriends.Length > 0 && IsControllerAlive)
            {
                _viewModel = BuildViewModel(sendsFriends, CouponType);

                await ShowSendPopup();
            }
            else
            {
                Log.Warn(
                    $"Send gift popup didn't show. available friends: {sendsFriends.Length}, isControllerAlive {IsControllerAlive}");
            }

            Complete(Unit.Nothing);
        }

        private async Task ShowSendPopup()
        {
            var popup = await UIFactory.CreateAndInitializeAsync<View.SendGifts.GiftCouponSendPopup>();

            _presenters = CreatePresenters(popup);

            if (popup != null && IsControllerAlive)
            {
                // The view model is pushed into every presenter before the popup is shown, so it
                // opens populated.
                await UpdatePresenters(_viewModel);

                if (!IsControllerAlive)
                {
                    popup.Dispose();
                    Complete(Unit.Nothing);
                    return;
                }

                // The click handler is attached only while the popup is showing and is detached
                // once ShowPopup returns.
                popup.SendGiftClicked += OnSendClicked;

                await this.ShowPopup(popup);

                popup.SendGiftClicked -= OnSendClicked;
            }
            else
            {
                popup?.Dispose();
            }
        }

        private async Task<SocialNetworkFriend[]> PrepareAssetsAndData()
        {
            bool loaded;
            SocialNetworkFriend[] friendsToSend;

            // Both tasks run at the same time, and the overlay stays up until both finish.
            using (OverlayFactory.Show(ViewContext))
            {
                var assetsTask = LoadAssets(StopToken);
                var friendsTask = GetFriendsToSend();

                await Task.WhenAll(assetsTask, friendsTask);

                loaded = assetsTask.Result;
                friendsToSend = friendsTask.Result;
            }

            // A failed asset load or a dead controller yields an empty array, which OnStart treats
            // as nothing to show.
            return loaded && IsControllerAlive ? friendsToSend : Array<SocialNetworkFriend>.Empty;
        }

        private Task<bool> LoadAssets(System.Threading.CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait(SendGiftsAssetsTag, stopToken);
        }

        protected virtual async Task<SocialNetworkFriend[]> GetFriendsToSend()
        {
            // The model returned here is kept for SetSelectionLimit and is also used by the friend
            // filter below.
            StatsModel = await _couponsStatsStorage.GetStatsModel(false);

            if (!IsControllerAlive)
            {
                return new SocialNetworkFriend[0];
            }

            var friends = _friendsCache.GetAllFriends();
            return await FilterFriends(friends, StatsModel);
        }

        private Task<SocialNetworkFriend[]> FilterFriends(SocialNetworkFriend[] friends,
            AllCouponsStatsModel statsModel)
        {
            // Keeps only friends the stats model allows for this coupon type; the filter runs
            // synchronously and is wrapped in a completed task.
            return Task.FromResult(friends.Where(f => statsModel.IsAllowedToSend(CouponType, f.Id)).ToArray());
        }

        protected virtual SendGiftViewModel BuildViewModel(SocialNetworkFriend[] friends, CouponType couponType)
        {
            // Friends are sorted by full name, so the list keeps the same order across rebuilds.
            var model = new SendGiftViewModel(friends
                    .OrderBy(f => f.FullName)
                    .Select(f => new SendGiftFriendViewModel
                    {
                        AvatarUri = f.PictureUrl,
                        SocialId = f.Id,
                        FirstName = f.FirstName,
                        LastName = f.LastName,
                    })
                    .ToArray(),
                couponType);

            // Called last so the limit is set on the finished model; it depends on StatsModel
            // having been loaded.
            SetSelectionLimit(model);

            return model;
        }

        /// <summary>
        /// An async void event handler; the overlay covers the send and the start of the refresh.
        /// </summary>
        private async void OnSendClicked()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                string[] friendsToSend = _viewModel.Friends
                    .Where(f => f.IsChecked)
                    .Select(f => f.SocialId)
                    .ToArray();

                // With no friend checked nothing is sent and the popup stays as it is.
                if (friendsToSend.Length == 0)
                {
                    return;
                }

                await ProceedSend(friendsToSend);

                if (IsControllerAlive)
                {
                    var statsModel = await _statsModelStorage.GetStatsModel(false);
                    statsModel.TrackCouponsSent(CouponType, friendsToSend);

                    // Refresh VM
                    var friends = await GetFriendsToSend();
                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    // Only the select-all flag is carried over to the rebuilt view model, and the
                    // coupon type is taken from the old one.
                    var isSelectAllChecked = _viewModel.IsSelectAllChecked;

                    _viewModel = BuildViewModel(friends, _viewModel.SendingCouponType);
                    _viewModel.IsSelectAllChecked = isSelectAllChecked;
                    UpdatePresenters(_viewModel);
                }
            }
        }

        protected Task SendSocialRequest(string[] friendsToSend)
        {
            // Resolves the social request command on each call and passes it the coupon type and
            // the recipients.
            return _commandFactory.Get<CommandInternal.ISendSocialRequestCommand>().Execute(CouponType, friendsToSend, false);
        }

        /// <summary>
        /// Presenters are updated in array order, each awaited before the next; if the controller
        /// dies partway, the remaining presenters keep their previous view model.
        /// </summary>
        private async Task UpdatePresenters(SendGiftViewModel viewModel)
        {
            foreach (var presenter in _presenters)
            {
                await presenter.SetViewModel(viewModel);

                if (!IsControllerAlive)
                {
                    return;
                }
            }
        }

        protected abstract ISendPopupPresenter[] CreatePresenters(View.SendGifts.GiftCouponSendPopup popup);

        protected abstract void SetSelectionLimit(SendGiftViewModel viewModel);

        protected abstract Task ProceedSend(string[] friendsToSend);

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
