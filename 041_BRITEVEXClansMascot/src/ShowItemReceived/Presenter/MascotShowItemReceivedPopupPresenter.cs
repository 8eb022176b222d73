/*
 * Drives the mascot item-received popup from loading to closing. Initialization loads the reward
 * icons, adds and initializes the mascot character child, and creates the popup view in parallel.
 * It then waits until a view context can show the popup, wires the view's events, locks that
 * context and shows the popup modally. After that, view events advance the sequence: claim lays
 * out the reward icons, animation events play mascot moods and show the new item, and either the
 * collect button or the full progress button marks the reward as handled and runs the collect
 * child alongside the ending animation. A per-session storage of processed reward ids keeps one
 * reward from being shown twice.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.ItemList;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.View;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.ClansMascot.Common.SyncViewContext;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.ClansMascot.PrepareItemReceived.Storage;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.ClansMascot.ShowItemReceived.Interactor;
using BRITEVEX.ClansMascot.ShowItemReceived.View;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using XLog;
using static Monosyne.Ext.EnumerableExt;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Presenter
{
    public class MascotShowItemReceivedPopupPresenter: PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(MascotShowItemReceivedPopupPresenter).Name);
        /// <summary>
        /// Upper bound on how many reward icons AddRewardItems places. Any extra icons are loaded
        /// but never attached, and DisposeSkuItems still releases them.
        /// </summary>
        private const int MaxSkuAmount = 3;
        private readonly IMascotSyncPopupContext _mascotSyncPopupContext;
        private readonly IMascotShowItemReceivedContext _itemReceivedContext;
        private readonly IMascotSkuIconsInteractor _skuIconsInteractor;
        private readonly IMascotInfoInteractor _mascotInfoInteractor;
        private readonly IMascotItemViewFactory _itemViewFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// Stays null until the view is created and the flow gets past the early exits. OnDispose
        /// checks it before disposing the view and unsubscribing.
        /// </summary>
        private IMascotShowItemReceivedPopupView _popup;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IMascotItemReceivedProcessedRewardsStorage _processedRewardsStorage;
        /// <summary>
        /// Icon views returned by the icons interactor. This presenter owns them and releases them
        /// in DisposeSkuItems.
        /// </summary>
        private MascotRewardItemView[] _skuItems;
        private ClansMascotCharacterPresenter _characterPresenter;
        /// <summary>
        /// Overlay shown after the ending animation. It is kept here so OnDispose can dispose it.
        /// </summary>
        private IDisposable _overlay;
        /// <summary>
        /// Assigned while the modal is shown inside the using block. CollectRewardHandler passes it
        /// to the collect child as the context for that child's error popup.
        /// </summary>
        private IViewContext _lockedViewContext;

        public MascotShowItemReceivedPopupPresenter(
            IMascotSyncPopupContext mascotSyncPopupContext,
            IMascotShowItemReceivedContext itemReceivedContext,
            IMascotInfoInteractor mascotInfoInteractor,
            IMascotSkuIconsInteractor skuIconsInteractor,
            IMascotItemViewFactory itemViewFactory,
            IOverlayFactory overlayFactory,
            IViewContextProvider viewContextProvider,
            IUIFactory uiFactory,
            IMascotItemReceivedProcessedRewardsStorage processedRewardsStorage)
        {
            _mascotSyncPopupContext = mascotSyncPopupContext;
            _itemReceivedContext = itemReceivedContext;
            _skuIconsInteractor = skuIconsInteractor;
            _itemViewFactory = itemViewFactory;
            _overlayFactory = overlayFactory;
            _viewContextProvider = viewContextProvider;
            _uiFactory = uiFactory;
            _mascotInfoInteractor = mascotInfoInteractor;
            _processedRewardsStorage = processedRewardsStorage;
        }

        protected override async Task OnInitialize()
        {
            ClansMascotInfoModel mascotInfoModel = _mascotInfoInteractor.GetMascotInfo(_itemReceivedContext.ClanId);
            SkuModel[] allSkuUnits = _itemReceivedContext.BundleModel.AllSkuUnits;
            // All three tasks are started before any await, so icon loading, character setup and
            // view creation run concurrently.
            var getIconsTask = _skuIconsInteractor.GetIcons(allSkuUnits, mascotInfoModel.AssetId, DisposeToken);
            var addCharacterPresenterTask = AddAndInitCharacterPresenter();
            var createAndInitPopupViewTask = CreateAndInitPopupView();
            
            // WhenAll waits for all three tasks, so the Result reads below do not block.
            await Task.WhenAll(getIconsTask, addCharacterPresenterTask, createAndInitPopupViewTask);
            _skuItems = getIconsTask.Result;
            // The new view is not stored in _popup yet, so it is disposed directly here. The icons
            // are released too, since nothing will display them.
            if (Completed)
            {
                DisposeSkuItems();
                createAndInitPopupViewTask.Result?.Dispose();
                return;
            }
            // A null view means creation produced no popup, and the flow ends without showing
            // anything.
            if (createAndInitPopupViewTask.Result == null)
            {
                Log.Info("Mascot item flow canceled. PopupView is null.");
                Complete();
                return;
            }
            _popup = createAndInitPopupViewTask.Result;
            // The context's own stop token is checked separately from DisposeToken, which lets the
            // caller cancel the flow once loading is done.
            if (_itemReceivedContext.StopToken.IsCancellationRequested)
            {
                Log.Info("Mascot item flow canceled by token.");
                Complete();
                return;
            }
            
            // A false result means no context became ready, and the popup is skipped.
            var isViewContextWaiting = await WaitViewContext();
            if (Completed)
            {
                return;
            }
            
            if (!isViewContextWaiting)
            {
                Log.Warn("View context is not ready to show, skipping popup.");
                Complete();
                return;
            }
            
            PreparePopup();
            IViewContext viewContext = GetViewContext();
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("Item received can not be shown. ViewContext viewContext == null || !viewContext.IsAlive");
                Complete();
                return;
            }
            // Lock returns a context that the using block releases when disposed, either after the
            // modal closes or on the early return below.
            IViewContext lockedViewContext = await viewContext.Lock(DisposeToken);
            using (_lockedViewContext = lockedViewContext)
            {
                // The processed-reward check runs after the lock is acquired, so a reward marked
                // as processed while this flow waited for the lock is not shown again.
                if (Completed || IsRewardAlreadyHandled())
                {
                    Complete();
                    return;
                }
                // _lockedViewContext stays assigned for as long as the modal is open, which is
                // when CollectRewardHandler reads it.
                await _lockedViewContext.ShowModal(_popup, DisposeToken);
            }
            Complete();
        }

        /// <summary>
        /// This method and GetViewContext resolve a custom context by id in the same way, so they
        /// agree on which context is used. A known custom context needs no waiting; otherwise the
        /// synced popup context decides when showing is possible.
        /// </summary>
        private Task<bool> WaitViewContext()
        {
            var customViewContextId = _itemReceivedContext.ViewContextId;
            if (!string.IsNullOrEmpty(customViewContextId) && _viewContextProvider.TryGet(customViewContextId, out IViewContext customContext))
            {
                Log.Info($"Custom view context no need to be awaited. Return completed task");
                return Task.FromResult(true);
            }
            Log.Info($"Start waiting observable view context when it will be ready");
            return _mascotSyncPopupContext.WaitSyncedContextCanShow(DisposeToken);
        }
        
        private IViewContext GetViewContext()
        {
            var customViewContextId = _itemReceivedContext.ViewContextId;
            if (!string.IsNullOrEmpty(customViewContextId) && _viewContextProvider.TryGet(customViewContextId, out IViewContext customContext))
            {
                Log.Info($"Current ViewContext is custom view contextId:{customContext.Id}");
                return customContext;
            }
            // Fallback used when no custom id is given or the provider does not know it. It may be
            // null, which OnInitialize treats as a reason to end the flow.
            IViewContext viewContext = _mascotSyncPopupContext.ViewContext;
            if (viewContext == null)
            {
                Log.Error("Can not get observable view context. It is null");
                return null;
            }
            Log.Info($"Current ViewContext is observable view contextId:{viewContext.Id}");
            return viewContext;
        }

        private async Task<IMascotShowItemReceivedPopupView> CreateAndInitPopupView()
        {
            // Creation is cancelled through DisposeToken, and OnInitialize handles a null result.
            return await _uiFactory.CreateAndInitializeAsync<MascotShowItemReceivedPopupView>(DisposeToken);
        }
        
        private async Task AddAndInitCharacterPresenter()
        {
            // The character child is built from the clan id and the items to hide. It counts as
            // ready only once its own initialization has been observed, so PreparePopup can place
            // it in the popup's holder.
            var parameters = new ClansMascotCharacterPresenter.Parameters(_itemReceivedContext.ClanId, _itemReceivedContext.ItemsToHide);
            _characterPresenter = AddChild<ClansMascotCharacterPresenter, ClansMascotCharacterPresenter.Parameters>(parameters);
            await _characterPresenter.ObserveInitialize();
        }
        
        private void PreparePopup()
        {
            // The received item's view is built from the item id, and PrepareAndShow places it in
            // the popup's item holder.
            IClanMascotItemView mascotItemView = _itemViewFactory.Create(_itemReceivedContext.ItemId);
            if (mascotItemView == null)
            {
                Log.Error("Mascot item creation failed. Skipping popup");
                Complete();
                return;
            }
            // ProgressButtonFullEvent and CollectButtonClicked both lead to CollectRewardHandler.
            // Once either fires, UnSubscribe removes both.
            _popup.ClaimButtonClicked += OnClaimClicked;
            _popup.MascotDoWinHandUpEvent += OnDoWinHandUpEvent;
            _popup.ReadyToShowItemEvent += OnReadyToShowItemEvent;
            _popup.ProgressButtonFullEvent += CollectRewardHandler;
            _popup.CollectButtonClicked += CollectRewardHandler;
            _popup.PrepareAndShow(mascotItemView.GetView);
            // The character is added after PrepareAndShow, into the holder that the view exposes.
            _characterPresenter.AddCharacterInHolder(_popup.MascotCharacterHolder);
        }

        /// <summary>
        /// The order matters here. The reward is marked as processed and the handlers are removed
        /// first, so the other trigger cannot start a second collection. Then the ending animation
        /// and the collect child run in parallel, and the presenter completes once both finish.
        /// </summary>
        private async void CollectRewardHandler()
        {
            MarkRewardAsHandled();
            UnSubscribe();
            Task showEndingAnimationTask = ShowEndingAnimation();
            // The locked context is passed so the collect child can show its error popup in the
            // same context that holds the modal.
            MascotItemReceivedCollectRewardPresenter collectPresenter = AddChild<MascotItemReceivedCollectRewardPresenter, IViewContext>(_lockedViewContext);
            Task collectTask = collectPresenter.Observe();
            await Task.WhenAll(showEndingAnimationTask, collectTask);
            Complete();
        }

        private async Task ShowEndingAnimation()
        {
            // A final reward plays the suit-completed animation, whose task in the view ends only
            // after the continue button is pressed. Any other reward plays the default ending
            // animation.
            if (!_itemReceivedContext.IsFinalReward)
            {
                await _popup.ShowDefaultEndingAnimation();
            }
            else
            {
                await _popup.ShowEndingSuitCompletedAnimation();
            }

            if (Completed)
            {
                return;
            }
            // The overlay covers the current context and stays in _overlay until OnDispose
            // disposes it.
            _overlay = _overlayFactory.Show(GetViewContext());
        }

        private void OnClaimClicked()
        {
            // Icons are placed before the view switches to its earned-rewards state, then the
            // mascot plays the twisting mood.
            AddRewardItems();
            _popup.ShowEarnedRewards();
            _characterPresenter.ShowMoodAnimation(MascotMoodType.TwistingAnim);
        }

        private void OnDoWinHandUpEvent()
        {
            _characterPresenter.ShowMoodAnimation(MascotMoodType.WinHandUpAnim);
        }

        private void OnReadyToShowItemEvent()
        {
            _characterPresenter.ShowItem(_itemReceivedContext.ItemId);
        }

        private void AddRewardItems()
        {
            // Icons are centred as one row, and every icon is assumed to have the first icon's
            // width. Example: container width 600, icon width 150 and 3 icons give offsetX (600 -
            // 450) / 2 = 75, so the icons sit at x 75, 225 and 375. With no icons, amount is 0 and
            // nothing is added.
            var amount = Math.Min(_skuItems.Length, MaxSkuAmount);
            var itemWidth = _skuItems.FirstOrDefault()?.BoundingRect.Width ?? 0;
            var offsetX = (_popup.RewardIconsContainer.BoundingRect.Width - itemWidth * amount) / 2;
            for (var i = 0; i < amount; i++)
            {
                MascotRewardItemView reward = _skuItems[i];
                _popup.RewardIconsContainer.AddChild(reward);
                reward.SetPositionX(offsetX + itemWidth * i);
            }
        }

        private bool IsRewardAlreadyHandled()
        {
            // Reads the per-session storage that MarkRewardAsHandled writes. A true result is
            // logged as an error, and OnInitialize then ends the flow.
            bool isAlreadyProcessed = _processedRewardsStorage.IsAlreadyProcessed(_itemReceivedContext.RewardId);
            if (isAlreadyProcessed)
            {
                Log.Error($"Reward with rewardId:{_itemReceivedContext.RewardId} is already processed in current session, skipping.");
            }

            return isAlreadyProcessed;
        }
        
        private void MarkRewardAsHandled()
        {
            _processedRewardsStorage.MarkAsProcessed(_itemReceivedContext.RewardId);
        }
        
        protected override void OnDispose()
        {
            // Icons are released first, then the overlay. The view is disposed and unsubscribed
            // only if it was ever stored, because UnSubscribe dereferences _popup.
            DisposeSkuItems();
            _overlay?.Dispose();
            if (_popup != null)
            {
                _popup.Dispose();
                UnSubscribe();
            }
        }

        private void UnSubscribe()
        {
            _popup.ClaimButtonClicked -= OnClaimClicked;
            _popup.MascotDoWinHandUpEvent -= OnDoWinHandUpEvent;
            _popup.ReadyToShowItemEvent -= OnReadyToShowItemEvent;
            _popup.ProgressButtonFullEvent -= CollectRewardHandler;
            _popup.CollectButtonClicked -= CollectRewardHandler;
        }
        
        private void DisposeSkuItems()
        {
            // Each icon is detached from any parent before disposal. The IsDisposed check lets
            // this run more than once, since both OnInitialize and OnDispose call it.
            if (_skuItems.IsNullOrEmpty())
            {
                return;
            }
            foreach (MascotRewardItemView view in _skuItems)
            {
                view.DetachFromParent();
                if (!view.IsDisposed)
                {
                    view.Dispose();
                }
            }
        }
    }
}
