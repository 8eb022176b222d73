/*
 * Drives the inbox collect page. It turns lists of InboxGroupModel into InboxGroupViewModel rows
 * shown in a TableNode scroll, and each group row hosts an inner scroll of gift items. Group and
 * item views come from pre-cached bindings whose view factories wire view events to handlers here.
 * Those handlers collect single gifts or whole groups through commands and the event-bus command
 * proxy, then remove collected items, push _convertedModels back into the scroll's
 * DynamicListModel, and play balance animations through a child InboxBalanceAnimationController.
 * LoadContent must run before ShowCollectPage, UpdateData or any refresh, because all of them use
 * the scroll it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Common.Infra.Notifier;
using Core.Utils;
using BRITEVEX.PlayerProfile.Inbox.ViewModel;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using SF.Common.View;
using BRITEVEX.PlayerProfile.Inbox.View.Page;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using Monosyne;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Core.AdSystem.Model;
using Monosyne.Scene.V3.Widgets;
using XLog;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.API.Interface;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Configuration.Api;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Configuration;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.GiftCoupons.API.Model;
using BRITEVEX.Leaderboard.BasketOfGifts.API.Command;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.GiftCoupons.API.Model.GiftCardsExtension;
using BRITEVEX.PlayerProfile.Inbox.Controller.Core;
using SF.Common.UI;
using System.Runtime.CompilerServices;
using SF.Common.Model;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.PlayerProfile.Inbox.Analytics;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy;
using BRITEVEX.RewardedVideos.API.EventBus.CommandProxy.Params;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.Configuration.Templates;
using SF.Common.Controllers.Cdo;
using BRITEVEX.PlayerProfile.Inbox.Command.Specific.GiftCardsPurchase;
using BRITEVEX.PlayerProfile.Inbox.Model.Core;
using BRITEVEX.AutofacExtensions.Controllers;
using Core.Notifier;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using Monosyne.Ext;
using Monosyne.Utils;
using BRITEVEX.AdSystem.API.Model.RewardedVideos;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.GiftCoupons.API.Command.Game;
using BRITEVEX.PlayerProfile.Inbox.Infra;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
    /// <summary>
    /// UI controller that owns the collect scroll. After their awaits, its handlers mostly check
    /// IsControllerAlive before touching the view or the scroll, because the controller may have
    /// been stopped while a popup or command was running.
    /// </summary>
    public class InboxCollectController : UIControllerBase
    {
        #region Parameters

        /// <summary>
        /// Creation parameters; View supplies the page, the CollectScrollContainer that hosts the
        /// scroll, and the ScrollBar attached to it.
        /// </summary>
        public class Parameters
        {
            public InboxPageView View;
        }

        #endregion

        /// <summary>
        /// Raised when a collection result carries a close request or when the friends permission
        /// is granted; the default empty handler lets it be invoked without a null check.
        /// </summary>
        public event Action<PlayerProfileCloseRequestBase> CloseProfileRequested = b => { };

        private readonly ContainerNode _scrollContainer;
        private readonly InboxPageView _view;
        private readonly ICommandFactory _commandFactory;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// Cap on inner items per group, from dynamic config with a default of 100; it sizes each
        /// group's inner list and limits how many views are precached.
        /// </summary>
        private readonly int _maxItemsInGroupAmount;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Created in LoadContent and null before that, so every method that reads
        /// _scroll.DataModel depends on LoadContent having run; OnDispose checks for null.
        /// </summary>
        private TableNode _scroll;
        /// <summary>
        /// Current group rows; UpdateData replaces the list, while the removal helpers change it in
        /// place before pushing it to the scroll model.
        /// </summary>
        private List<InboxGroupViewModel> _convertedModels = new List<InboxGroupViewModel>();
        /// <summary>
        /// True while OnCollectAllClicked runs, so a second Collect All click is ignored; each
        /// return path after the first await clears it again.
        /// </summary>
        private bool _collectAllInProcess = false;
        /// <summary>
        /// Event-bus subscriptions made in OnInitialize and disposed together in OnDispose.
        /// </summary>
        private List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly InboxEventAggregator _inboxEventAggregator;
        private readonly IExtendGiftsStatisticsCollector _giftCardsStatistics;
        private readonly IExtendGiftCardsAnalytics _giftCardsAnalytics;
        private readonly IControllerFactory _controllerFactory;

        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Bonus-type-specific collect commands; CollectBonus uses the first one whose BonusTypes
        /// contains the bonus type and otherwise falls back to the generic
        /// IInboxCollectBonusCommand.
        /// </summary>
        private readonly IInboxSpecificCollectBonusCommand[] _specificCollectBonusCommands;
        /// <summary>
        /// Mouse-wheel sensitivity for the scroll, from dynamic config with a default of 1.0.
        /// </summary>
        private float _wheelSensitivity;
        /// <summary>
        /// Child controller built in OnInitialize; coin balance updates and animations for the
        /// SlotoBucksSkuId bonus all go through it, so it must exist before any collection runs.
        /// </summary>
        private InboxBalanceAnimationController _balanceAnimationController;

        private static readonly Logger Log = LogManager.Default.GetLogger("InboxCollectController");

        /// <summary>
        /// SKU id compared with a bonus MainSku cast to long; a match selects the special
        /// preparation, animation and error-popup paths in both the single and the group collection
        /// flows.
        /// </summary>
        private const long SlotoBucksSkuId = 200031;

        /// <summary>
        /// Stores the dependencies and reads two tuning values from dynamic config; no view work
        /// happens here.
        /// </summary>
        public InboxCollectController(Parameters parameters,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            GenericCommandProxy commandProxy,
            IDynamicConfig dynamicConfig,
            IEventBusService eventBusService,
            InboxEventAggregator inboxEventAggregator,
            IGameSession gameSession,
            IExtendGiftsStatisticsCollector giftCardsStatistics,
            IExtendGiftCardsAnalytics giftCardsAnalytics,
            IControllerFactory controllerFactory,
            IInboxSpecificCollectBonusCommand[] specificCollectBonusCommands
        ) : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _commandProxy = commandProxy;
            _eventBusService = eventBusService;
            _gameSession = gameSession;
            _controllerFactory = controllerFactory;
            _specificCollectBonusCommands = specificCollectBonusCommands;
            _inboxEventAggregator = inboxEventAggregator;

            // The container is both the parent that LoadContent attaches the scroll to and the
            // source of the scroll's bounding size.
            _view = parameters.View;
            _scrollContainer = parameters.View.CollectScrollContainer;

            _giftCardsStatistics = giftCardsStatistics;
            _giftCardsAnalytics = giftCardsAnalytics;
            _controllerFactory = controllerFactory;

            // If TryGet fails, the limit falls back to 100, so a group configured to show inner
            // items gets 100 slots and precaching never exceeds 100 per kind.
            if (!dynamicConfig.TryGet("inbox:items_limit_in_group", out _maxItemsInGroupAmount))
            {
                _maxItemsInGroupAmount = 100;
            }

            if (!dynamicConfig.TryGet("player_profile_settings:wheel_sensitivity", out _wheelSensitivity))
            {
                _wheelSensitivity = 1.0f;
            }
        }

        #region Context initialization

        /// <summary>
        /// Builds the balance controller on the same ViewContext and adds it as a child, so it is
        /// created and stopped along with this controller. It then resets the gift card statistics
        /// so that counts start fresh for this inbox session, and subscribes to ad updates.
        /// </summary>
        protected override void OnInitialize()
        {
            _balanceAnimationController = _controllerFactory
                .CreateEx<InboxBalanceAnimationController>()
                .WithContext(ViewContext)
                .Build();
            AddController(_balanceAnimationController);

            _giftCardsStatistics.Reset();

            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.RewardedVideos", "RewardedVideosAdsUpdated", OnAdsUpdated));
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// On stop, sends gift-card analytics for the coupons of the GiftAfterPurchase group, and
        /// only when that group exists and its coupon list is not null.
        /// </summary>
        protected override void OnStop()
        {
            var extendGiftsModel = _convertedModels.FirstOrDefault(m => m.GroupModel.Type == InboxGroupType.GiftAfterPurchase);
            if (extendGiftsModel != null && extendGiftsModel.AllCoupons != null)
            {
                _giftCardsAnalytics.SendAnalyticsEvents(extendGiftsModel.AllCoupons);
            }
        }

        /// <summary>
        /// Notifies the aggregator that the inbox closed, detaches and disposes the scroll only if
        /// LoadContent created it, then disposes the event subscriptions.
        /// </summary>
        protected override void OnDispose() 
        {
            _inboxEventAggregator.InboxClosed();

            if (_scroll != null)
            {
                _scrollContainer.RemoveChild(_scroll);
                _scroll.Dispose();
            }

            _subscriptions.DisposeAll();
        }

        #endregion

        #region Content Initialization
        
        /// <summary>
        /// Tells the view whether the player has a social profile and whether any groups exist. It
        /// then optionally refreshes gift-back status without awaiting it, optionally collapses
        /// every group, pushes the list into the scroll model and scrolls back to the top.
        /// </summary>
        public void ShowCollectPage(bool refreshReceivers = false, bool collapseGroups = false)
        {
            _view.ShowCollectPage(_gameSession.LoginMode.HasSocialProfile, _convertedModels.Count > 0);

            // Gift-back status is refreshed only when there are groups to refresh.
            if (refreshReceivers && _convertedModels.Count > 0)
            {
                UpdateGiftBackView();
            }

            if (collapseGroups)
            {
                foreach (var convertedModel in _convertedModels)
                {
                    convertedModel.IsExpanded = false;
                }
            }
            (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
            // Resetting the scroll position means reopening the page always starts at the first
            // group.
            _scroll.ScrollTo(Vector2D.Zero);
        }

        /// <summary>
        /// Builds the group binding through Task.Run, off the calling thread, then creates a
        /// TableNode sized to the container, attaches the page scroll bar and wheel sensitivity,
        /// adds it to the container, and finally fills it through UpdateData. The binding is built
        /// from the list before UpdateData strips its Empty entries, so the precache counts use the
        /// unfiltered list.
        /// </summary>
        public async Task LoadContent(List<InboxGroupModel> collectItems)
        {
            _scroll = new TableNode(_scrollContainer.Game,
                    await Task.Run( ()=> CreateAndCacheGroupBinding(collectItems)), 0)
            { BoundingRect = new Rectangle(_scrollContainer.BoundingRect.Size()) };
            _scroll.DefaultRowResizeMode = ResizeMode.Strong;
            _scroll.SizeMode = SizeMode.Steady;
            _scroll.VerticalBar = _view.ScrollBar;
            _scroll.WheelSensitivity = _wheelSensitivity;
            _scrollContainer.AddChild(_scroll);

            // The scroll has to exist before this call, because UpdateData assigns its DataModel.
            await UpdateData(collectItems);
        }

        /// <summary>
        /// Strips InboxGroupModel.Empty entries from the caller's own list, rebuilds every group
        /// view model, and assigns a new DynamicListModel instead of updating the old one.
        /// </summary>
        public async Task UpdateData(List<InboxGroupModel> collectItems)
        {
            collectItems.RemoveAll(item => item == InboxGroupModel.Empty);
            _convertedModels = await CreateGroupViewModels(collectItems);
            _scroll.DataModel = new DynamicListModel<InboxGroupViewModel>(_convertedModels);
        }

        /// <summary>
        /// Handles groups one at a time. For each group it looks up the static configuration entry
        /// with the same GroupType (First throws if there is none), sets the inner item count, and
        /// awaits both the gift-receiver and the allowance queries before moving on. Example: with
        /// the default limit, a group whose configuration has ShowInnerItems true gets 100 inner
        /// slots, and one with false gets 0.
        /// </summary>
        private async Task<List<InboxGroupViewModel>> CreateGroupViewModels(List<InboxGroupModel> collectItems)
        {
            var convertedModels = new List<InboxGroupViewModel>();
            foreach (var data in collectItems)
            {
                var innerItemsQuantity = (from config in InboxStaticConfig.AllGroupsConfiguration where config.GroupType == data.Type select config).First().ShowInnerItems
                        ? _maxItemsInGroupAmount
                        : 0;

                var viewModel = new InboxGroupViewModel(data, innerItemsQuantity);

                var giftsReceivers = CheckGiftReceivers(viewModel);
                var collectingAllowance = CheckGroupCollectingAllowance(viewModel, false);
                // The two queries run at the same time for this group, and the view model is added
                // only after both have finished updating it.
                await Task.WhenAll(giftsReceivers, collectingAllowance);

                convertedModels.Add(viewModel);
            }

            return convertedModels;
        }

        /// <summary>
        /// Only Coins and MysteryGift groups carry gift-back state. For them it gathers the sender
        /// ids per coupon type, asks for receiver info, and updates each coupon's gift-back status
        /// from the resulting map.
        /// </summary>
        private async Task CheckGiftReceivers(InboxGroupViewModel viewModel)
        {
            if (viewModel.GroupModel.Type != InboxGroupType.Coins &&
                viewModel.GroupModel.Type != InboxGroupType.MysteryGift)
            {
                return;
            }

            var sendersMap = viewModel.GetAllCouponSenders();
            var receiversMap = await GetCouponReceiversInfoMap(sendersMap);
            viewModel.UpdateCouponsGiftBackStatus(receiversMap);
        }

        /// <summary>
        /// Makes one proxy call per coupon type, one after another. A result that is not a
        /// CouponReceiversInfo is dropped, which leaves that coupon type out of the returned map.
        /// </summary>
        private async Task<Dictionary<CouponType, CouponReceiversInfo>> GetCouponReceiversInfoMap(Dictionary<CouponType, string[]> sendersMap)
        {
            var couponReceiversInfoMap = new Dictionary<CouponType, CouponReceiversInfo>();
            foreach (var type in sendersMap.Keys)
            {
                var result = await _commandProxy.Execute("BRITEVEX.GiftCoupons", "GetCouponReceiversInfo", new CouponCommandParams(type, sendersMap[type]));
                if (result is CouponReceiversInfo receiversInfo)
                {
                    couponReceiversInfoMap[type] = receiversInfo;
                }
            }
            return couponReceiversInfoMap;
        }
        
        /// <summary>
        /// Only GiftAfterPurchase groups have a collecting allowance. The proxy result is cast to
        /// int as the number of gifts still allowed, and forceUpdateAvailability is passed as
        /// ForcedUpdate; the purchase handler passes true and the other callers pass false.
        /// </summary>
        private async Task CheckGroupCollectingAllowance(InboxGroupViewModel viewModel, bool forceUpdateAvailability)
        {
            if (viewModel?.GroupModel?.Type == InboxGroupType.GiftAfterPurchase)
            {
                var externalEventResult = await _commandProxy.Execute("BRITEVEX.GiftCoupons", "GetCollectingAvailability", new GetCollectingAvailabilityParams { ForcedUpdate = forceUpdateAvailability, Type = CouponGroupType.GiftAfterPurchase }) ;
                var availableToCollect = (int)externalEventResult;
                viewModel.SetCollectingAllowance(availableToCollect);
            }
        }

        /// <summary>
        /// Binds group view models to InboxGroupItemView. Each view the factory creates gets an
        /// inner scroll using the shared inner binding and has its Collect All, purchase cap, watch
        /// video and friends permission events wired to this controller. Example: 3 groups with the
        /// default limit precache 3 group views.
        /// </summary>
        private DataViewResizableBindingEx CreateAndCacheGroupBinding(List<InboxGroupModel> groupModels)
        {
            var binding = new DataViewResizableBindingEx();

            binding.Bind<InboxGroupViewModel, InboxGroupItemView>();
            // A single inner binding is shared by every group view, and it is built before the
            // factory closure that hands it to each view's inner scroll.
            var innerBinding = CreateAndCacheInnerBinding(groupModels);
            binding.RegisterViewFactory(() =>
            {
                var view = UIFactory.CreateAndInitialize<InboxGroupItemView>();
                view.CreateInnerScroll(innerBinding);
                view.CollectAllClicked += OnCollectAllClicked;
                view.PurchaseGiftCardsCapClicked += OnPurchaseGiftCardsCapClicked;
                view.WatchVideoClicked += OnWatchVideoClicked;
                view.FriendsPermissionClicked += OnFriendsPermissionClicked;

                return view;
            });
            if (groupModels.Count > 0)
            {// why precaching with max Count maximum _maxItemsInGroupAmount? because till binding ready in async task, groupModels changing(updating), and precaching using actual data, not updated data
                binding.PreCacheItem<InboxGroupItemView>(Math.Min(groupModels.Count, _maxItemsInGroupAmount));
            }

            return binding;
        }

        /// <summary>
        /// Opens the extend gift cards controller with the clicked group's coupons and the payment
        /// page template of the GiftAfterPurchase group. Only when it completes with true is the
        /// allowance re-queried with a forced update and the list refreshed; a dismissed or
        /// unfinished result leaves the page unchanged.
        /// </summary>
        private async void OnPurchaseGiftCardsCapClicked(InboxGroupViewModel viewModel)
        {
            var groupViewModel = _convertedModels.FirstOrDefault(m=> m.GroupModel.Type == InboxGroupType.GiftAfterPurchase);
            var result = await CreateExtendGiftCardsController(viewModel, groupViewModel.GroupModel.InboxExtendGiftsModel);
            if (IsControllerAlive && result.IsCompleted)
            {
                if (result.Result)
                {
                    await CheckGroupCollectingAllowance(viewModel, true);
                    if (!IsControllerAlive)
                    {
                        return;
                    }
                    (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
                }
            }
        }

        /// <summary>
        /// Plays the ad of the group's first video inner item. An overlay stays up and the view
        /// context stays locked while the ad shows, and a failed show opens a try-again popup in a
        /// child view context if the controller is still alive. Without a video item it returns at
        /// once.
        /// </summary>
        private async void OnWatchVideoClicked(InboxGroupViewModel model)
        {
            var rewardedVideos = model.GroupModel.GetInnerItems<InboxVideoAdInnerModel>();
            if (rewardedVideos.IsNullOrEmpty())
            {
                return;
            }
            var adModel = rewardedVideos[0].VideoAdModel;

            // The using blocks release the lock and then the overlay when the call finishes,
            // including when it throws.
            using (OverlayFactory.Show(ViewContext))
            {
                using (await ViewContext.Lock(StopToken))
                {
                    var result = await _commandProxy.Execute<ShowVideoCommandResult, ShowVideoCommandParam>(
                        "BRITEVEX.RewardedVideos", "RewardedVideosShowVideo", new ShowVideoCommandParam { AdModel = adModel });
                    if (IsControllerAlive && !result.IsSuccess)
                    {
                        await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<GenericErrorPopup>().PleaseTryAgainLater(), ViewContext.CreateChild());
                    }
                }
            }
        }

        /// <summary>
        /// Asks the social network module to acquire and refresh the friends permission, using this
        /// controller's view context and stop token; only a true result closes the profile.
        /// </summary>
        private async void OnFriendsPermissionClicked()
        {
            var parameters = new AcquireFriendsPermissionAndUpdateParams
            {
                Source = "Inbox",
                StopToken = StopToken,
                ViewContext = ViewContext
            };

            var result = await _commandProxy.Execute<bool, AcquireFriendsPermissionAndUpdateParams>("SocialNetwork",
                "AcquireAndUpdateFriendsPermission", parameters);

            if (result)
            {
                CloseProfileRequested(new PlayerProfileSimpleCloseRequest());
            }
        }

        /// <summary>
        /// Runs InboxExtendGiftCardsController as a child through CreateAndAddController,
        /// configures it with the coupons and template, and hands back its
        /// OperationResult&lt;bool&gt; for the caller to inspect.
        /// </summary>
        private async Task<OperationResult<bool>> CreateExtendGiftCardsController(InboxGroupViewModel viewModel, InboxExtendGiftsModel inboxExtendGiftsModel)
        {
            return await this.CreateAndAddController<InboxExtendGiftCardsController, bool>(_controllerFactory, OverlayFactory, c =>
            {
                c.WithCoupons(viewModel.AllCoupons);
                c.WithPageTemplateOptionModel(inboxExtendGiftsModel.PaymentPageTemplateOptionModel);
            });
        }

        /// <summary>
        /// Collects a whole group. Coupons and bonuses are collected in parallel. If a bonus of the
        /// SlotoBucksSkuId SKU fails, the whole group is dropped after an error popup. The
        /// collected items are then matched to view models, removed, offered for gift-back, added
        /// to the balance and tracked.
        /// </summary>
        private async void OnCollectAllClicked(InboxGroupViewModel groupModel)
        {
            if (_collectAllInProcess)
            {
                return;
            }
            _collectAllInProcess = true;

            PrepareGroupCollectAnimation(groupModel);

            // Both tasks start as already completed defaults, so WhenAll and the later Result
            // reads work when the group has no coupons or no bonuses.
            var couponsCollectAllTask = TaskUtils.CompletedTask;
            var bonusesCollectAllTask = Task.FromResult(new CollectUserBonusResponse[0]);

            if (groupModel.AllCoupons.Count > 0)
            {
                couponsCollectAllTask = _commandProxy.Execute("BRITEVEX.GiftCoupons",
                    "CollectAllCoupons",
                    new CollectAllCommandParams
                    {
                        ErrorPopupsViewContext = ViewContext,
                        StopToken = StopToken
                    });
            }

            if (groupModel.AllBonuses.Count > 0)
            {
                bonusesCollectAllTask = _commandFactory.Get<IInboxBatchCollectBonusesCommand>().Execute(groupModel.AllBonuses.ToArray(), ViewContext, StopToken);
            }

            // After this await both tasks are complete, so the Result reads below return at once.
            await Task.WhenAll(couponsCollectAllTask, bonusesCollectAllTask);

            if (!IsControllerAlive)
            {
                _collectAllInProcess = false;
                return;
            }
            
            // Set when the group was dropped after a failed bonus; the per-item removal is then
            // skipped, but the gift-back popup, balance update and tracking still run for whatever
            // was collected.
            var isAfterSecondSlotoBucksCollection = false; 
            // Fewer responses than bonuses means some bonuses failed. Example: 3 bonuses with 2
            // responses enter this branch, but only the first bonus's SKU decides whether the
            // failure path runs.
            if (groupModel.AllBonuses.Count > bonusesCollectAllTask.Result.Length)
            {
                var firstBonus = groupModel.AllBonuses.First();
                if ((long)firstBonus.MainSku == SlotoBucksSkuId)
                {
                    _eventBusService.PublishSimple("BRITEVEX.PlayerProfile", "CollectSlotoBucksGiftWasFailed");
                    await ShowSlotoBucksErrorPopup();
                    if (!IsControllerAlive)
                    {
                        _collectAllInProcess = false;
                        return;
                    }
                    RemoveGroupByInnerViewModel(groupModel.InnerItems.First());
                    isAfterSecondSlotoBucksCollection = true;
                }
            }
            
            // The as-cast gives null when the coupon task produced anything other than a
            // GiftCollectCommandResult, and GetCollectedViewModels then adds no coupon items.
            var couponsCollectResult = couponsCollectAllTask.Result as GiftCollectCommandResult;
            var bonusesCollectResult = bonusesCollectAllTask.Result;

            var collectedViewModels = GetCollectedViewModels(groupModel, couponsCollectResult, bonusesCollectResult);

            // With nothing matched, only the error log runs and the flag is cleared.
            if (collectedViewModels.Count > 0)
            {
                if (!isAfterSecondSlotoBucksCollection)
                {
                    RemoveGiftsFromGroup(collectedViewModels, groupModel);
                }
                await ShowGiftBackPopup(collectedViewModels);
                if (!IsControllerAlive)
                {
                    _collectAllInProcess = false;
                    return;
                }
                await UpdateItemsBalance(collectedViewModels);
                if (!IsControllerAlive)
                {
                    _collectAllInProcess = false;
                    return;
                }
                TrackGiftsCollected(collectedViewModels);
            }
            else
            {
                Log.Error($"No gifts where collected during CollectAll!");
            }

            // Cleared on the normal path as well, so the next Collect All click is accepted.
            _collectAllInProcess = false;
        }

        private async Task ShowSlotoBucksErrorPopup()
        {
            await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<GenericErrorPopup>().SlotoBucksGiftUnavailable(), ViewContext.CreateChild());
        }

        /// <summary>
        /// Sends one GiftCollected notification per collected item.
        /// </summary>
        private void TrackGiftsCollected(List<InboxInnerViewModel> collectedViewModels)
        {
            foreach (var item in collectedViewModels)
            {
                _inboxEventAggregator.GiftCollected(item.Data);
            }
        }

        /// <summary>
        /// Gathers the distinct sender ids of collected coupon items and opens the GiftBack
        /// send-gifts popup for them, or completes at once when there are none. Example: three
        /// coupons from two senders give two ids.
        /// </summary>
        private Task ShowGiftBackPopup(List<InboxInnerViewModel> collectedViewModels)
        {
            var senders = collectedViewModels.Where(gift => gift.Data is InboxCouponInnerModel)
                .Select(gift => (gift.Data as InboxCouponInnerModel)?.SenderSnId).Distinct().ToArray();

            if (senders.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var parameters = new SendGiftsCommandParams(this, CouponType.GiftBack, senders, true);
            return _commandProxy.Execute("BRITEVEX.GiftCoupons", "ShowSendGiftsPopup", parameters);
        }

        /// <summary>
        /// If every collected item is a bonus with the SlotoBucksSkuId SKU, it sums their main-SKU
        /// amounts and plays that animation. Otherwise it sums CoinsAmount over the items that
        /// implement IInboxCoinsProvider and animates the coin balance. Example: bonuses of 50 and
        /// 30 on that SKU animate 80, and a zero total animates nothing.
        /// </summary>
        private Task UpdateItemsBalance(List<InboxInnerViewModel> collectedViewModels)
        {
            if (collectedViewModels.TrueForAll(i => i.Data is InboxBonusInnerModel bonusInnerModel && (long)bonusInnerModel.MainSku == SlotoBucksSkuId))
            {
                var amount = collectedViewModels.Select(item => item.Data).OfType<InboxBonusInnerModel>().Sum(i => i.GetMainSkuBonusAmount);
                if (amount > 0)
                {
                    return _balanceAnimationController.ShowSlotoBucksAnimation(amount);
                }

                return Task.CompletedTask;
            }
            
            var totalAmount = collectedViewModels
                .Select(item => item.Data).OfType<IInboxCoinsProvider>().Sum(i => i.CoinsAmount);

            Log.Info($"CollectAll result: {collectedViewModels.Count} gift collected, with total amount of {totalAmount} coins");
            if (totalAmount > 0)
            {
                return _balanceAnimationController.UpdateBalanceByAmount(totalAmount, true);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Coupon items are matched by Token against CollectedTokens, and bonus items by BonusId
        /// against any response. The coupon matches form the list and the bonus matches are
        /// appended; an item of any other type is never matched.
        /// </summary>
        private List<InboxInnerViewModel> GetCollectedViewModels(InboxGroupViewModel groupModel, GiftCollectCommandResult couponsCollectResult, CollectUserBonusResponse[] bonusesCollectResult)
        {
            var result = new List<InboxInnerViewModel>();

            if (couponsCollectResult != null && couponsCollectResult.CollectedTokens.Length>0)
            {
                result = groupModel.InnerItems
                    .Where(item => couponsCollectResult.CollectedTokens.Contains((item.Data as InboxCouponInnerModel)?.Token))
                    .ToList();
            }

            if (!bonusesCollectResult.IsNullOrEmpty())
            {
                result.AddRange(groupModel.InnerItems
                    .Where(item => bonusesCollectResult.Any(bonus => bonus.BonusId == (item.Data as InboxBonusInnerModel)?.BonusId)));
            }

            return result;
        }

        /// <summary>
        /// Binds inner view models to InboxInnerItemView, gives each view the page texts, and wires
        /// its collect, collect-and-gift-back and expiry events. It precaches the largest
        /// AmountOfInnerItems of any group, capped by the limit. Example: groups with 5 and 120
        /// items precache 100 views.
        /// </summary>
        private DataViewResizableBindingEx CreateAndCacheInnerBinding(List<InboxGroupModel> collectItems)
        {
            var binding = new DataViewResizableBindingEx();
            binding.Bind<InboxInnerViewModel, InboxInnerItemView>();
            binding.RegisterViewFactory(() =>
            {
                var view = UIFactory.CreateAndInitialize<InboxInnerItemView>();
                view.WithTexts(_view);
                view.CollectClicked += OnGiftCollectClicked;
                view.CollectAndGiftBackClicked += OnCollectAndGiftBackClicked;
                view.GiftExpired += OnGiftExpired;
                return view;
            });

            if (collectItems.Any())
            {
                var itemsAmount = Math.Min(collectItems.Max(ci=> ci.AmountOfInnerItems), _maxItemsInGroupAmount);
                binding.PreCacheItem<InboxInnerItemView>(itemsAmount);
            }

            return binding;
        }

        /// <summary>
        /// Marking the item busy before collecting lets its view show progress;
        /// ProceedGiftCollection clears the flag only on failure, because a collected item is
        /// removed.
        /// </summary>
        private async void OnGiftCollectClicked(InboxInnerViewModel viewModel)
        {
            viewModel.IsCollectInProcess = true;
            await ProceedGiftCollection(viewModel);
        }

        /// <summary>
        /// Collects the item, then for coupon items sends a gift coupon of the same type back to
        /// the sender, and finally refreshes the gift-back status of all groups. The send step does
        /// not check the collection result.
        /// </summary>
        private async void OnCollectAndGiftBackClicked(InboxInnerViewModel model)
        {
            model.IsCollectInProcess = true;
            await ProceedGiftCollection(model);
            if (model.Data is InboxCouponInnerModel giftCardData)
            {
                await _commandProxy.Execute("BRITEVEX.GiftCoupons", "SendGiftCoupons", 
                    new CouponCommandParams(giftCardData.TypeId, new[] { giftCardData.SenderSnId }, true));
            }
            UpdateGiftBackView();
        }

        /// <summary>
        /// An expired gift is removed from its group and the list refreshed straight away.
        /// </summary>
        private void OnGiftExpired(InboxInnerViewModel giftViewModel)
        {
            RemoveGift(giftViewModel);
        }

        /// <summary>
        /// Starts a receiver query per group without awaiting it, so each group's gift-back status
        /// updates when its own query finishes.
        /// </summary>
        private void UpdateGiftBackView()
        {
            _convertedModels.Each(viewModel => CheckGiftReceivers(viewModel));
        }

        /// <summary>
        /// Chooses the collect path by inner model type: coupon, bonus, mystery gift or promo code;
        /// any other type keeps the Empty result and counts as not collected. On success it may
        /// play the SKU animation, then removes the item, notifies the aggregator and animates
        /// coins. On failure it runs the SlotoBucksSkuId error handling and re-enables the item.
        /// </summary>
        private async Task ProceedGiftCollection(InboxInnerViewModel viewModel)
        {
            var collectionResult = InboxGiftCollectionResult.Empty;
            if (viewModel.Data is InboxCouponInnerModel coupon)
            {
                collectionResult = await _commandFactory.Get<IInboxCollectCouponCommand>()
                    .Execute(_giftCardsStatistics, coupon, ViewContext, OverlayFactory, StopToken);

                // Coupon follow-up actions run only after a successful collection.
                if (collectionResult.IsCollected)
                {
                    await PostCouponCollectAction(viewModel, coupon);
                }
            }
            else if (viewModel.Data is InboxBonusInnerModel bonus)
            {
                collectionResult = await CollectBonus(bonus);
            }
            else if (viewModel.Data is InboxMysteryGiftInnerModel)
            {
                collectionResult = await _commandFactory.Get<IInboxPlayMysteryGiftCommand>()
                    .Execute(this, ViewContext, OverlayFactory);
            }
            else if (viewModel.Data is InboxPromoCodeInnerModel promoCode)
            {
                collectionResult = await _commandFactory.Get<IInboxRedeemPromoCodeCommand>()
                    .Execute(this, promoCode);
            }

            // Stops here if the controller died during the command, before any view or model
            // change.
            if (!IsControllerAlive)
            {
                return;
            }

            if (collectionResult.IsCollected)
            {
                // The animation is awaited before the item is removed and the balance updated.
                await CheckAndShowSlotoBucksAnimation(viewModel.Data);
                if (!IsControllerAlive)
                {
                    return;
                }
                RemoveGift(viewModel);
                _inboxEventAggregator.GiftCollected(viewModel.Data);
                await UpdateBalance(viewModel.Data);
            }
            else
            {
                await ErrorHandlingForSlotoBucks(viewModel);
                viewModel.IsCollectInProcess = false;
            }

            // A non-empty close request is raised whether or not the gift was collected.
            if (collectionResult.CloseRequest != PlayerProfileCloseRequestBase.Empty)
            {
                CloseProfileRequested(collectionResult.CloseRequest);
            }
        }

        /// <summary>
        /// Returns Empty for a null or expired bonus, which counts as not collected and carries no
        /// close request. A type-specific command's result is turned into a collection result, and
        /// events are published about it. The generic command's result is returned unchanged, with
        /// nothing published.
        /// </summary>
        private async Task<InboxGiftCollectionResult> CollectBonus(InboxBonusInnerModel model)
        {
            if (model == null || model.IsExpired)
            {
                return InboxGiftCollectionResult.Empty;
            }
            
            // Prepares the animation before collecting, so the controller is ready when
            // CheckAndShowSlotoBucksAnimation runs after a success.
            PrepareCollectAnimation(model.MainSku);
            
            var specificCollectBonus = _specificCollectBonusCommands
                .FirstOrDefault(command => command.BonusTypes.Contains(model.BonusType));
            
            if (specificCollectBonus == null)
            {
                return await _commandFactory.Get<IInboxCollectBonusCommand>()
                    .Execute(model, ViewContext, StopToken);
            }
            
            // The specific command takes the raw bonus data, not the inner model.
            var collectResult = await specificCollectBonus.Execute(model.RawData, ViewContext, StopToken);

            if (IsControllerAlive && collectResult != null)
            {
                // Both events are published only while the controller is alive and the command
                // returned a result.
                _eventBusService.Publish(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollected",
                    new[]
                    {
                        new BonusCollectedItemParams
                        {
                            // This reads only the first SKU unit; a response with no units or no
                            // reward result gives a null Result.
                            SkuId = collectResult.BonusSkuId,
                            Result = collectResult.SkuUnitResults.FirstOrDefault()?.RewardResult?.Result.ToString()
                        }
                    });

                _eventBusService.Publish(
                    "BRITEVEX.Arena:GiftUserBonuses",
                    "UserBonusCollectedWithResult",
                    collectResult);
            }

            // A successful type-specific collection always asks for the profile to close; a null
            // result asks for nothing.
            var closeRequest = collectResult == null
                ? PlayerProfileCloseRequestBase.Empty
                : new PlayerProfileSimpleCloseRequest();

            return new InboxGiftCollectionResult
            {
                IsCollected = collectResult != null,
                CloseRequest = closeRequest
            };
        }

        /// <summary>
        /// Runs after a successful coupon collection. A mystery reward plays the mystery gift for
        /// this coupon, gifted cards ask the cards module to show them without awaiting, and other
        /// gift card types refresh their group's allowance without awaiting.
        /// </summary>
        private async Task PostCouponCollectAction(InboxInnerViewModel viewModel, InboxCouponInnerModel model)
        {
            switch (model.TypeId)
            {
                case CouponType.GiftMysteryReward:
                    await _commandFactory.Get<IInboxPlayMysteryGiftCommand>()
                        .Execute(this, ViewContext, OverlayFactory, model);
                    break;
                case CouponType.GiftedGiftCards:
                    _commandProxy.Execute("BRITEVEX.SlotoCardsV2",
                        "ShowReceivedGiftedCards",
                        null);
                    break;
                default:
                    if (model.TypeId.IsGiftCardType())
                    {
                        UpdateGroupCollectAllowance(viewModel);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Applies only to a non-expired bonus with the SlotoBucksSkuId SKU. It shows the error
        /// popup, removes the item, and also drops the whole group when the item is marked as the
        /// group's last.
        /// </summary>
        private async Task ErrorHandlingForSlotoBucks(InboxInnerViewModel viewModel)
        {
            if (viewModel.Data is InboxBonusInnerModel bonusInnerModel 
                && (long)bonusInnerModel.MainSku == SlotoBucksSkuId
                && !bonusInnerModel.IsExpired)
            {
                await ShowSlotoBucksErrorPopup();
                RemoveGift(viewModel);

                if (viewModel.IsLastItem)
                {
                    RemoveGroupByInnerViewModel(viewModel);
                }
            }
        }

        /// <summary>
        /// Items without a ParentGroup are ignored; otherwise the item leaves its group and the
        /// list is refreshed.
        /// </summary>
        private void RemoveGift(InboxInnerViewModel viewModel)
        {
            var group = viewModel.ParentGroup;
            if (group != null)
            {
                group.RemoveInnerItem(viewModel);
                UpdateGiftsView(group);
            }
        }
        
        /// <summary>
        /// Resets the group's last-item marking before pushing the whole list to the scroll model.
        /// </summary>
        private void UpdateGiftsView(InboxGroupViewModel groupModel)
        {
            groupModel.ResetLastItem();
            (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
        }

        /// <summary>
        /// Removes every item first and then refreshes once, instead of once per item.
        /// </summary>
        private void RemoveGiftsFromGroup(List<InboxInnerViewModel> viewModels, InboxGroupViewModel groupModel)
        {
            foreach (var data in viewModels)
            {
                groupModel.RemoveInnerItem(data);
            }
            UpdateGiftsView(groupModel);
        }

        /// <summary>
        /// Animates only models that provide a positive coin amount; it passes false where the
        /// group path passes true.
        /// </summary>
        private async Task UpdateBalance(InboxInnerModelBase model)
        {
            if (model is IInboxCoinsProvider innerModel && innerModel.CoinsAmount > 0)
            {
                await _balanceAnimationController.UpdateBalanceByAmount(innerModel.CoinsAmount, false);
            }
        }

        /// <summary>
        /// A Bonus data source is read as an InboxBonusInnerModel, and only the SlotoBucksSkuId SKU
        /// plays its amount animation.
        /// </summary>
        private async Task CheckAndShowSlotoBucksAnimation(InboxInnerModelBase viewModelData)
        {
            if (viewModelData.DataSourceType == InboxItemDataSourceType.Bonus
                && (long)((InboxBonusInnerModel)viewModelData).MainSku == SlotoBucksSkuId)
            {
                var slotoBucksAmount = ((InboxBonusInnerModel)viewModelData).GetMainSkuBonusAmount;
                await _balanceAnimationController.ShowSlotoBucksAnimation(slotoBucksAmount);
            }
        }

        /// <summary>
        /// At group level the animation is prepared by group type SlotoBucks rather than by each
        /// bonus SKU.
        /// </summary>
        private void PrepareGroupCollectAnimation(InboxGroupViewModel groupModel)
        {
            if (groupModel.GroupModel.Type == InboxGroupType.SlotoBucks)
            {
                _balanceAnimationController.PrepareSlotoBucksAnimation();
            }
        }

        private void PrepareCollectAnimation(SkuId mainSku)
        {
            if ((long)mainSku == SlotoBucksSkuId)
            {
                _balanceAnimationController.PrepareSlotoBucksAnimation();
            }
        }

        /// <summary>
        /// Finds the group containing the item, re-queries its allowance without forcing an update,
        /// and refreshes the list; an item in no group does nothing.
        /// </summary>
        private async Task UpdateGroupCollectAllowance(InboxInnerViewModel viewModel)
        {
            var groupViewModel = _convertedModels.FirstOrDefault(m => m.InnerItems.Contains(viewModel));
            if (groupViewModel != null)
            {
                await CheckGroupCollectingAllowance(groupViewModel, false);
                (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
            }
        }

        /// <summary>
        /// On each ads-updated event it fetches the current inbox ad without forcing an update,
        /// swaps it into the group's first video item and refreshes. Nothing happens when there is
        /// no RewardedVideos group.
        /// </summary>
        private async void OnAdsUpdated()
        {
            var groupViewModel = _convertedModels?.FirstOrDefault(model => model.GroupModel.Type == InboxGroupType.RewardedVideos);
            if (groupViewModel != null)
            {
                AdModel adModel = await _commandProxy.Execute<AdModel, AdModelByPlacementParam>("BRITEVEX.RewardedVideos",
                        "RewardedVideosGetAdByPlacement",
                        new AdModelByPlacementParam { Placement = AdPlacement.Inbox, ForceUpdate = false }
                );
                var rewardedVideos = groupViewModel.GroupModel.GetInnerItems<InboxVideoAdInnerModel>();
                if (!rewardedVideos.IsNullOrEmpty())
                {
                    rewardedVideos[0].UpdateAdModel(adModel);
                }
                (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
            }
        }

        /// <summary>
        /// Drops the item's whole parent group from the rows and refreshes; both failure paths use
        /// this to hide a group whose SlotoBucksSkuId bonus could not be collected.
        /// </summary>
        private void RemoveGroupByInnerViewModel(InboxInnerViewModel viewModel)
        {
            var group = viewModel.ParentGroup;
            _convertedModels.Remove(group);
            (_scroll.DataModel as DynamicListModel<InboxGroupViewModel>)?.Update(_convertedModels);
        }
        #endregion
    }
}
