/*
 * Drives the bottom panel of the feature-selection store, where the player tunes a free-spin count
 * and, for some options, a multiplier, then buys the result with second currency.
 * OnSelectionUpdated loads a configuration for the chosen tile, picks the middle multiplier entry
 * and a free-spin count inside that entry's bounds, and chooses between a single-control layout
 * and a multiplier layout. Every plus/minus click changes CurrentFSNumber or
 * _currentMultiplierSpinsDataIndex, then UpdatePriceForOption looks up the price for that
 * multiplier name and spin count and enables Buy only if the stored balance covers it. Clicks are
 * ignored until a tile has been selected.
 */
using BRITEVEX.ChooseYourOwnFeature.Controllers;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using System;
using System.Threading;
using System.Linq;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public class ChooseYourOwnFeatureBottomPanelPresenter : PresenterBase<IChooseYourOwnFeatureBottomPanelView>
    {
        /// <summary>
        /// Lowest index into MultiplierSpinsData; the minus-multiplier button stops here.
        /// </summary>
        private const int MinIndex = 0;
        /// <summary>
        /// Free-spin count currently shown; together with the multiplier name it is the key for the
        /// price lookup.
        /// </summary>
        private int CurrentFSNumber;
        /// <summary>
        /// Position in CurrentConfiguration.MultiplierSpinsData; the multiplier buttons keep it
        /// within 0..MultipliersCount.
        /// </summary>
        private int _currentMultiplierSpinsDataIndex = 0;
        /// <summary>
        /// Id of the selected tile, with -1 meaning nothing is selected; every click handler
        /// returns early on -1.
        /// </summary>
        private int _currentItemId = -1;
        /// <summary>
        /// True once a selection has set up the panel; cleared by DefaultBottomPanel so the next
        /// selection starts again from DefaultFS.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// Balance the affordability check compares against; it is set only in the constructor and
        /// no method here changes it.
        /// </summary>
        private double _internalCurrencyBalance;
        /// <summary>
        /// Mirrors the Buy button state; OnPurchaseGameMode reads it, so a purchase can only start
        /// after a price has been found and judged affordable.
        /// </summary>
        private bool _buyButtonEnabled;
        /// <summary>
        /// Last price found by UpdatePriceForOption; when a lookup misses, it keeps the previous
        /// value.
        /// </summary>
        private ChooseYourOwnFeaturePaymentDetails _currentOptionPrice;
        /// <summary>
        /// Starts as an empty model and is replaced by each non-null config passed to
        /// OnSelectionUpdated.
        /// </summary>
        private ChooseYourOwnFeatureParamsModel CurrentConfiguration = new ChooseYourOwnFeatureParamsModel();

        /// <summary>
        /// Entry for the current multiplier index; an index at or past the end is first reset to
        /// the middle entry, so the getter can change _currentMultiplierSpinsDataIndex.
        /// </summary>
        private ChooseYourOwnFeatureMultiplierOptionData MultiplierOptionData
        {
            get
            {
                if (_currentMultiplierSpinsDataIndex >= CurrentConfiguration.MultiplierSpinsData.Count)
                {
                    // Middle index, e.g. Count 5 gives (5 - 1) / 2 = 2 and Count 4 gives 1.
                    _currentMultiplierSpinsDataIndex = (CurrentConfiguration.MultiplierSpinsData.Count - 1) / 2;
                }
                return CurrentConfiguration.MultiplierSpinsData[_currentMultiplierSpinsDataIndex];
            }
        }

        /// <summary>
        /// Last valid index rather than a count, e.g. 5 entries give 4.
        /// </summary>
        private int MultipliersCount => CurrentConfiguration.MultiplierSpinsData.Count - 1;
        private IPaymentFlow _paymentFlow;
        private ISecondCurrencyBalanceService _balanceService;
        private IEventBusService _eventBusService;
        private ChooseYourOwnFeatureSelectorController _parent;
        

        /// <summary>
        /// Wires the view's plus, minus and Buy buttons, shows the panel disabled, and starts with
        /// no selection and index 0.
        /// </summary>
        public ChooseYourOwnFeatureBottomPanelPresenter(PresenterParameters parameters, double internalCurrencyBalance, 
            ChooseYourOwnFeatureSelectorController parent, IPaymentFlow paymentFlow, ISecondCurrencyBalanceService balanceService, IEventBusService eventBusService) : base(parameters)
        {
            View.PlusButtonFS1Param.Clicked += OnPlusButtonFS1ParamClicked;
            View.MinusButtonFS1Param.Clicked += OnMinusButtonFS1ParamClicked;
            View.MinusButtonFS2Param.Clicked += OnMinusButtonFS2ParamClicked;
            View.PlusButtonFS2Param.Clicked += OnPlusButtonFS2ParamClicked;
            View.MinusButtonMul2Param.Clicked += OnMinusButtonMul2ParamClicked;
            View.PlusButtonMul2Param.Clicked += OnPlusButtonMul2ParamClicked;
            View.BuyButton.Clicked += OnPurchaseGameMode;
            // Only touches the View, so it can run before the services and balance are stored.
            DisableBottomPanel();
            _paymentFlow = paymentFlow;
            _balanceService = balanceService;
            _parent = parent;
            _internalCurrencyBalance = internalCurrencyBalance;
            _eventBusService = eventBusService;
            _currentMultiplierSpinsDataIndex = MinIndex;
            _currentItemId = -1;
        }

        /// <summary>
        /// Shows the disabled state with "-" in the single-control layout.
        /// </summary>
        private void DisableBottomPanel()
        {
            View.DisableBottomSingleControl();
            View.UpdateFreeSpinsValue("-", true);
        }

        private void OnPurchaseGameMode()
        {
            // The button may still be clickable while no affordable price is known; this flag is
            // the real gate.
            if (!_buyButtonEnabled)
            {
                return;
            }

            DoPayment();
        }

        /// <summary>
        /// Buys the current option through the payment flow, passing _parent, its page attribute id
        /// and cost, and waits for the result.
        /// </summary>
        private async void DoPayment()
        {
            var result = await _paymentFlow.BuyWithSecondCurrency(_parent, _currentOptionPrice.PageAttributeId,
                _currentOptionPrice.Cost, TransactionSourceType.IslandsStore, CurrencyId.SecondCurrencyBasic, true,
                true, false, CancellationToken.None);

            switch (result)
            {
                // Only success has an effect: the balance service refreshes as a spend, the store
                // closes and an event is published on the "InternalSlot" topic; every other result
                // leaves the panel as it was.
                case SecondCurrencySpendingResultType.Success:
                    _balanceService.RefreshBalance(BalanceUpdateType.Spend);
                    View.CloseStore();
                    _eventBusService.PublishSimple("InternalSlot", "MaasRouteChanged");
                    break;
            }
        }

        /// <summary>
        /// Unhooks the six plus/minus handlers that the constructor attached before the base
        /// disposal runs.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.PlusButtonFS1Param.Clicked -= OnPlusButtonFS1ParamClicked;
            View.MinusButtonFS1Param.Clicked -= OnMinusButtonFS1ParamClicked;
            View.MinusButtonFS2Param.Clicked -= OnMinusButtonFS2ParamClicked;
            View.PlusButtonFS2Param.Clicked -= OnPlusButtonFS2ParamClicked;
            View.MinusButtonMul2Param.Clicked -= OnMinusButtonMul2ParamClicked;
            View.PlusButtonMul2Param.Clicked -= OnPlusButtonMul2ParamClicked;
            base.OnViewDispose();
        }

        /// <summary>
        /// Moves to the next multiplier entry unless nothing is selected or the last entry is
        /// already active, then shows its name and reprices.
        /// </summary>
        private void OnPlusButtonMul2ParamClicked()
        {
            if (_currentItemId == -1)
            {
                return;
            }

            if (_currentMultiplierSpinsDataIndex == MultipliersCount)
            {
                return;
            }

            _currentMultiplierSpinsDataIndex++;

            View.UpdateMultiplierValue(MultiplierOptionData.MultiplierOptionName);
            UpdatePriceForOption();

            if (_currentMultiplierSpinsDataIndex > MinIndex)
            {
                View.EnableMultiplierMinusButton();
            }
            // Reaching the last index turns the plus button off, so the view matches the early
            // return above.
            if (_currentMultiplierSpinsDataIndex == MultipliersCount)
            {
                View.DisableMultiplierPlusButton();
            }
        }

        /// <summary>
        /// Mirror of the plus handler: moves to the previous entry, reprices, and turns minus off
        /// once index 0 is reached.
        /// </summary>
        private void OnMinusButtonMul2ParamClicked()
        {
            if (_currentItemId == -1)
            {
                return;
            }

            if (_currentMultiplierSpinsDataIndex == MinIndex)
            {
                return;
            }

            _currentMultiplierSpinsDataIndex--;

            View.UpdateMultiplierValue(MultiplierOptionData.MultiplierOptionName);
            UpdatePriceForOption();

            if (_currentMultiplierSpinsDataIndex < MultipliersCount)
            {
                View.EnableMultiplierPlusButton();
            }
            if (_currentMultiplierSpinsDataIndex == MinIndex)
            {
                View.DisableMultiplierMinusButton();
            }
        }

        private void OnPlusButtonFS2ParamClicked()
        {
            IncreaseFSNumber(false);
        }

        private void OnMinusButtonFS2ParamClicked()
        {
            DecreaseFSNumber(false);
        }

        private void OnMinusButtonFS1ParamClicked()
        {
            DecreaseFSNumber(true);
        }

        private void OnPlusButtonFS1ParamClicked()
        {
            IncreaseFSNumber(true);
        }

        /// <summary>
        /// isOneParam chooses which layout's controls are updated: the FS1 buttons pass true for
        /// the single-control layout and the FS2 buttons pass false for the multiplier layout.
        /// </summary>
        private void DecreaseFSNumber(bool isOneParam)
        {
            if (_currentItemId == -1)
            {
                return;
            }

            // Bounds come from the active multiplier entry, so the allowed spin range depends on
            // the current multiplier.
            if (CurrentFSNumber == MultiplierOptionData.MinFS)
            {
                return;
            }

            CurrentFSNumber--;
            View.UpdateFreeSpinsValue(CurrentFSNumber.ToString(), isOneParam);
            UpdatePriceForOption();

            if (CurrentFSNumber > MultiplierOptionData.MinFS)
            {
                View.EnableFSPlusButton(isOneParam);
            }
            if (CurrentFSNumber == MultiplierOptionData.MinFS)
            {
                View.DisableFSMinusButton(isOneParam);
            }
        }

        /// <summary>
        /// Raises the spin count by one up to the active entry's MaxFS, updates the display and
        /// reprices.
        /// </summary>
        private void IncreaseFSNumber(bool isOneParam)
        {
            if (_currentItemId == -1)
            {
                return;
            }

            if (CurrentFSNumber == MultiplierOptionData.MaxFS)
            {
                return;
            }

            CurrentFSNumber++;
            View.UpdateFreeSpinsValue(CurrentFSNumber.ToString(), isOneParam);
            UpdatePriceForOption();

            if (CurrentFSNumber < MultiplierOptionData.MaxFS)
            {
                View.EnableFSMinusButton(isOneParam);
            }
            if (CurrentFSNumber == MultiplierOptionData.MaxFS)
            {
                View.DisableFSPlusButton(isOneParam);
            }
        }

        /// <summary>
        /// Returns to the disabled single-control state and clears _isEnabled so the next selection
        /// reapplies DefaultFS.
        /// </summary>
        private void DefaultBottomPanel()
        {
            View.ChangeToParamsView(true);
            DisableBottomPanel();
            _isEnabled = false;
        }

        /// <summary>
        /// A null config resets the panel; otherwise it stores the config and tile id and centres
        /// the multiplier index before any spin-count or price work.
        /// </summary>
        public void OnSelectionUpdated(ChooseYourOwnFeatureParamsModel config, ChooseYourOwnFeatureItemModel model)
        {
            if (config == null)
            {
                DefaultBottomPanel();
                return;
            }
            CurrentConfiguration = config;
            _currentItemId = model.Id;
            _currentMultiplierSpinsDataIndex = (CurrentConfiguration.MultiplierSpinsData.Count - 1) / 2;

            // Order matters: DefaultFS and the bounds are read from the entry at the new index,
            // and the price lookup needs the spin count already in range.
            EnableBottomPanelOnFirstSelect();
            CheckAndUpdateFSNumberWithinGameModeBounds();
            UpdatePriceForOption();
            // The multiplier layout is used only when there are at least two entries and the first
            // is not named "none"; otherwise the single control is shown.
            if (CurrentConfiguration.MultiplierSpinsData != null
                && CurrentConfiguration.MultiplierSpinsData.Count > 1
                && CurrentConfiguration.MultiplierSpinsData[MinIndex].MultiplierOptionName != "none")
            {
                EnableMultiplierStateButtons();
                View.ChangeToParamsView(false);
                View.UpdateMultiplierValue(MultiplierOptionData.MultiplierOptionName);
                View.UpdateFreeSpinsValue(CurrentFSNumber.ToString(), false);
                CheckAndUpdateFSButtonStates(false);
            }
            else
            {
                View.ChangeToParamsView(true);
                View.UpdateFreeSpinsValue(CurrentFSNumber.ToString(), true);
                CheckAndUpdateFSButtonStates(true);
            }
        }

        /// <summary>
        /// Price lookup is two-level, multiplier name then spin count; it updates the stored price,
        /// Buy state and price tag only when both keys exist.
        /// </summary>
        private void UpdatePriceForOption()
        {
            var multiplier = MultiplierOptionData.MultiplierOptionName;

            if (!CurrentConfiguration.MultipliersAndPricesPerFS.ContainsKey(multiplier))
            {
                // With either key missing, the previous price, Buy state and tag stay on screen.
                return;
            }

            var currentDetails = CurrentConfiguration.MultipliersAndPricesPerFS[multiplier];
            if (!currentDetails.ContainsKey(CurrentFSNumber))
            {
                return;
            }

            _currentOptionPrice = currentDetails[CurrentFSNumber];
            CheckOptionAvailability();
            View.UpdatePriceTag(_currentOptionPrice.Cost);
        }

        /// <summary>
        /// Buy is enabled when the balance covers the cost, e.g. balance 100 and cost 120 gives -20
        /// and disables it, while cost 100 gives 0 and enables it.
        /// </summary>
        private void CheckOptionAvailability()
        {
            if (_internalCurrencyBalance - _currentOptionPrice.Cost < 0)
            {
                View.DisableBuyButton();
                _buyButtonEnabled = false;
                return;
            }
            View.EnableBuyButton();
            _buyButtonEnabled = true;
        }

        /// <summary>
        /// Only the first selection after construction or a reset takes DefaultFS; later selections
        /// keep the player's count, limited by the bounds check.
        /// </summary>
        private void EnableBottomPanelOnFirstSelect()
        {
            if (!_isEnabled)
            {
                CurrentFSNumber = MultiplierOptionData.DefaultFS;
                View.EnableBottomSingleControl();
                _isEnabled = true;
            }
        }

        private void EnableMultiplierStateButtons()
        {
            // Sets both multiplier buttons from the current index: off at the ends and on between
            // them.
            if (_currentMultiplierSpinsDataIndex == MultipliersCount)
            {
                View.DisableMultiplierPlusButton();
            }
            if (_currentMultiplierSpinsDataIndex == MinIndex)
            {
                View.DisableMultiplierMinusButton();
            }
            if (_currentMultiplierSpinsDataIndex > MinIndex)
            {
                View.EnableMultiplierMinusButton();
            }
            if (_currentMultiplierSpinsDataIndex < MultipliersCount)
            {
                View.EnableMultiplierPlusButton();
            }
        }

        /// <summary>
        /// Replaces an out-of-range count with the entry's default rather than clamping it, e.g.
        /// count 12 with MaxFS 10 becomes DefaultFS.
        /// </summary>
        private void CheckAndUpdateFSNumberWithinGameModeBounds()
        {
            if (CurrentFSNumber > MultiplierOptionData.MaxFS || CurrentFSNumber < MultiplierOptionData.MinFS)
            {
                CurrentFSNumber = MultiplierOptionData.DefaultFS;
            }
        }

        /// <summary>
        /// Sets both spin buttons from the count: each is off at its bound and on when the count
        /// has room to move that way.
        /// </summary>
        private void CheckAndUpdateFSButtonStates(bool isOneParam)
        {
            if (CurrentFSNumber == MultiplierOptionData.MaxFS)
            {
                View.DisableFSPlusButton(isOneParam);
            }
            if (CurrentFSNumber == MultiplierOptionData.MinFS)
            {
                View.DisableFSMinusButton(isOneParam);
            }
            if (CurrentFSNumber > MultiplierOptionData.MinFS)
            {
                View.EnableFSMinusButton(isOneParam);
            }
            if (CurrentFSNumber < MultiplierOptionData.MaxFS)
            {
                View.EnableFSPlusButton(isOneParam);
            }
        }
    }
}
