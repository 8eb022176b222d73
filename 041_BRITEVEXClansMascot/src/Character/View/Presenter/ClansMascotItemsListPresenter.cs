/*
 * Runs the mascot items scroll list. It creates the list view, builds scroll models from four
 * interactor sources, runs a tutorial child presenter, then centres the list on the first item
 * whose basic progress is unfinished. The item models are shared state: Subscribe hooks their
 * try-it button state changes, and UnSubscribeAndStopTimers unhooks them and stops their
 * buy-button timers. Rebuilds and dispose both go through the latter. Buy clicks launch a payment
 * child presenter, guarded by the tutorial flag and by a set of item ids already paying or bought.
 * The outcome is reported through events that the owner uses to show, hide or refresh mascot
 * items.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data.Interactor;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotItemsListPresenter : PresenterBase
    {
        /// <summary>
        /// Every event starts with an empty handler, so it is invoked without null checks. Their
        /// string arguments are item ids, either an extend item or a basic item.
        /// </summary>
        public event Action<string> ShowMascotItemWithAnimation = b => { };
        
        public event Action<string> ShowMascotItem =  b => { };

        public event Action<string> HideMascotItem = b => { };

        public event Action RefreshAllMascotItems = () => { };

        public event Action<string> BuySuccessful = b => { };

        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotItemsListPresenter");
        private readonly ControlNode _itemsListHolder;
        private readonly ContainerNode _mainHolder;
        private readonly IUIFactory _uiFactory;
        private readonly IMascotInfoInteractor _mascotInfoInteractor;
        private readonly IMascotChallengeInfoInteractor _mascotChallengeInfoInteractor;
        private readonly ItemList.Payments.Interactor.IClansMascotPaymentInteractor _paymentInteractor;
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly ClanMascotItemScrollModelsBuilder _scrollModelsBuilder;
        private readonly string _clanId;
        private IClansMascotItemsListView _itemsListView;
        /// <summary>
        /// Only the item entries from the last build, not the full model array. The unsubscribe
        /// walk relies on this array.
        /// </summary>
        private ClansMascotScrollItemModel[] _itemModels;
        /// <summary>
        /// True while the tutorial child runs. While it is set, buy clicks are ignored and an item
        /// switching to the Buy state has its buy-button timer stopped.
        /// </summary>
        private bool _isTutorialShowingNow;
        /// <summary>
        /// Row index saved by UpdateScrollData and used to centre the list once the tutorial ends.
        /// </summary>
        private int _progressItemIndex;

        public ClansMascotItemsListPresenter(Parameters parameters,
            IUIFactory uiFactory,
            IMascotInfoInteractor mascotInfoInteractor,
            IMascotChallengeInfoInteractor mascotChallengeInfoInteractor,
            ItemList.Payments.Interactor.IClansMascotPaymentInteractor paymentInteractor, 
            IClansMascotCharacterContext mascotContext, ClanMascotItemScrollModelsBuilder scrollModelsBuilder)
        {
            _clanId = parameters.ClanId;
            _itemsListHolder = parameters.ItemsListHolder;
            _mainHolder = parameters.MainHolder;
            _uiFactory = uiFactory;
            _mascotInfoInteractor = mascotInfoInteractor;
            _mascotChallengeInfoInteractor = mascotChallengeInfoInteractor;
            _paymentInteractor = paymentInteractor;
            _mascotContext = mascotContext;
            _scrollModelsBuilder = scrollModelsBuilder;
        }

        /// <summary>
        /// Holds the extend item ids whose payment is in progress or has succeeded. An id is added
        /// before the payment await and removed only on failure, so a double click or a second
        /// purchase of the same item is ignored.
        /// </summary>
        readonly HashSet<string> _payingOrBoughtItems = new HashSet<string>();

        protected override async Task OnInitialize()
        {
            var itemsListView = await _uiFactory.CreateAndInitializeAsync<ClansMascotItemsListView>(DisposeToken);
            
            // The presenter can be completed while the view is being created. It returns without
            // touching the holder or adding subscriptions.
            if (Completed)
            {
                return;
            }
            
            if (itemsListView == null)
            {
                Log.Error("Failed to init Mascot items list. ItemsListView is null.");
                Complete();
                return;
            }

            _itemsListView = itemsListView;
            _itemsListHolder.AddChild(_itemsListView.GetView);

            // Must run before the tutorial starts, because the tutorial parameter reads
            // _itemModels and _itemsListView.
            UpdateScrollData();
            AddListAnalytic(itemsListView);
            
            // The returned task is not awaited. OnInitialize goes on to add its subscriptions
            // while the tutorial is still running.
            ShowMascotItemTabTutorialIfNeeded();
           
            _itemsListView.BuyButtonClicked += OnBuyClicked;
            // A challenge data update only raises RefreshAllMascotItems. The scroll models are not
            // rebuilt here.
            _mascotChallengeInfoInteractor.ModelUpdated += OnChallengeModelUpdated;
        }
        
        private void OnChallengeModelUpdated()
        {
            RefreshAllMascotItems();
        }

        private async Task ShowMascotItemTabTutorialIfNeeded()
        {
            // Set before the child is added, so a buy click arriving during the tutorial is
            // already blocked.
            _isTutorialShowingNow = true;

            var parameter = new ClansMascotItemPageTutorialPresenter.Parameter(_itemModels, _itemsListHolder,
                _itemsListView, _mainHolder);
            await AddChild<ClansMascotItemPageTutorialPresenter, ClansMascotItemPageTutorialPresenter.Parameter>(
                parameter).Observe();
            _isTutorialShowingNow = false;

            // If the presenter completed while the tutorial ran, the list is left alone.
            if (!Completed)
            {
                CenterToProgressItemAfterTutorial();
            }
        }

        private void AddListAnalytic(ClansMascotItemsListView itemsListView)
        {
            var param = new ClansMascotItemsListAnalyticEventsPresenter.Parameters(_clanId, itemsListView);
            AddChild<ClansMascotItemsListAnalyticEventsPresenter, ClansMascotItemsListAnalyticEventsPresenter.Parameters>(param);
        }

        private void UpdateScrollData()
        {
            // The models are rebuilt from current data: the mascot info for the context's clan,
            // the challenge data, the header text and the payment info.
            var models = _scrollModelsBuilder.Build(_mascotInfoInteractor.GetMascotInfo(_mascotContext.ClanId),
                _mascotChallengeInfoInteractor.GetMascotChallengeData(),
                _mascotInfoInteractor.GetHeaderText(),
                _paymentInteractor.GetPaymentInfo());

            // Must come before the list model is set, so the old item models have stopped their
            // timers and are unhooked before the new ones take their place.
            Subscribe(models);

            var itemsModel = new SF.Common.UI.ModelView.WrappedListModel<ClansMascotScrollModelBase>(models, 1);
            
            _itemsListView.SetDataModel(itemsModel);
            // The index runs over the full models array, including entries that are not items. For
            // example, [header, done, 3/5] gives 2.
            _progressItemIndex = GetItemsWithProgress(models);
        }

        private void CenterToProgressItemAfterTutorial()
        {
            if (_progressItemIndex >= 0)
            {
                _itemsListView.TryCenteringScrollByRowId(_progressItemIndex);
            }
        }

        private void Subscribe(ClansMascotScrollModelBase[] itemModels)
        {
            // Clears the hooks and timers of the previous build. On the first call the array is
            // still null and nothing happens.
            UnSubscribeAndStopTimers();

            var itemModelsList = new List<ClansMascotScrollItemModel>(itemModels.Length);

            foreach (var itemModelBase in itemModels)
            {
                // Entries of other scroll model types get no subscription and are kept out of
                // _itemModels.
                if (itemModelBase is ClansMascotScrollItemModel itemModel)
                {
                    itemModelsList.Add(itemModel);
                    itemModel.TryItButtonStateChanged += TryItButtonStateChanged;
                }
            }

            _itemModels = itemModelsList.ToArray();
        }

        private void UnSubscribeAndStopTimers()
        {
            if (_itemModels == null)
            {
                return;
            }
            
            foreach (var itemModel in _itemModels)
            {
                itemModel.TryItButtonStateChanged -= TryItButtonStateChanged;
                itemModel.StopBuyButtonTimer();
            }
        }

        /// <summary>
        /// TryIt swaps the mascot back from the extend item to the basic item. Buy shows the extend
        /// item with an animation. During the tutorial, the Buy case also stops that item's
        /// buy-button timer. Any other state value throws.
        /// </summary>
        private void TryItButtonStateChanged(ClansMascotTryItButtonState state, ClansMascotScrollItemModel model)
        {
            switch (state)
            {
                case ClansMascotTryItButtonState.TryIt:
                    HideMascotItem.Invoke(model.ExtendItemId);
                    ShowMascotItem.Invoke(model.BasicItemId);
                    break;
                case ClansMascotTryItButtonState.Buy:
                    ShowMascotItemWithAnimation.Invoke(model.ExtendItemId);
                    
                    if (_isTutorialShowingNow)
                    {
                        model.StopBuyButtonTimer();
                    }
                    
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// The guards are ordered: the tutorial flag first, then the paying-or-bought set. Only a
        /// click that passes both reaches the payment.
        /// </summary>
        private async void OnBuyClicked(ClansMascotScrollItemModel itemModel)
        {
            if (_isTutorialShowingNow)
            {
                Log.Info($"Buy click was ignored because 'TryIt tutorial' is showed.");
                return;
            }
            
            if (_payingOrBoughtItems.Contains(itemModel.ExtendItemId))
            {
                Log.Info($"Extend Item with id = '{itemModel.ExtendItemId}' is being paid now or has been already bought.");
                return;
            }
            
            // Added before the await, so a repeat click on the same item during payment hits the
            // guard above.
            _payingOrBoughtItems.Add(itemModel.ExtendItemId);

            var payParam = new ItemList.Payments.Presenter.ClansMascotPaymentPresenter.Parameters(itemModel.ExtendPaymentInfo);
            // Waits for the payment child presenter's boolean result: true means the purchase
            // succeeded.
            var isPaymentSuccess = await AddChild<ItemList.Payments.Presenter.ClansMascotPaymentPresenter, ItemList.Payments.Presenter.ClansMascotPaymentPresenter.Parameters>(payParam).ObserveWithResult();
            
            // If the presenter completed during payment, the id stays in the set and no event or
            // view update runs.
            if (Completed)
            {
                return;
            }
            
            if (isPaymentSuccess)
            {
                Log.Info($"ItemId '{itemModel.ExtendItemId}' was successfully bought.");
                // On success the id stays in the set for the rest of this presenter's life, which
                // blocks a second purchase.
                itemModel.SetItemBought();
                BuySuccessful.Invoke(itemModel.ExtendItemId);
            }
            else
            {
                // On failure the id is freed so the item can be bought again. The mascot returns
                // to the basic item, the button goes back to TryIt, and the list is redrawn and
                // refreshed.
                _payingOrBoughtItems.Remove(itemModel.ExtendItemId);
                HideMascotItem.Invoke(itemModel.ExtendItemId);
                ShowMascotItem.Invoke(itemModel.BasicItemId);
                
                Log.Info($"Payment for ItemId '{itemModel.ExtendItemId}' was unsuccessfully.");
                itemModel.SetTryItButtonState(ClansMascotTryItButtonState.TryIt);
                _itemsListView.Invalidate();
                RefreshAllMascotItems();
            }
        }

        /// <summary>
        /// Returns the index of the first item whose basic progress is below its goal; falls
        /// back to 0 when all are done or the list is empty, e.g. models [header, done, 3/5] give
        /// 2.
        /// </summary>
        private int GetItemsWithProgress(ClansMascotScrollModelBase[] models)
        {
            for (var i = 0; i < models.Length; i++)
            {
                if (models[i] is ClansMascotScrollItemModel model && model.BasicProgress < model.BasicGoal)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds the models from the interactors' current data and hands them to the view. The
        /// old item models are unhooked and have their timers stopped first.
        /// </summary>
        public void RefreshExistItems()
        {
            Log.Info("Refresh exist items in the scroll of items");
            UnSubscribeAndStopTimers();
            UpdateScrollData();
        }

        protected override void OnDispose()
        {
            // The view is null if creation failed or the presenter completed before creation
            // returned. In that case there is no buy handler to remove.
            if (_itemsListView != null)
            {
                _itemsListView.BuyButtonClicked -= OnBuyClicked;
            }
            
            // Stops any buy-button timers still running on the current item models and removes the
            // try-it hooks.
            UnSubscribeAndStopTimers();
            _mascotChallengeInfoInteractor.ModelUpdated -= OnChallengeModelUpdated;
        }

        /// <summary>
        /// Carries the clan id for the analytics child, plus the list holder and main holder that
        /// are passed on to the tutorial.
        /// </summary>
        internal class Parameters
        {
            public Parameters(string clanId, ControlNode itemsListHolder, ContainerNode mainHolder)
            {
                ClanId = clanId;
                ItemsListHolder = itemsListHolder;
                MainHolder = mainHolder;
            }

            public string ClanId { get; }

            public ControlNode ItemsListHolder { get;}
            
            public ContainerNode MainHolder { get; }
        }
    }
}
