/*
 * Drives the card selection screen: it builds card view data from the interactor's game state,
 * hands it to the view and to a bottom panel child, and finishes with the bottom panel's selection
 * result or with whatever an error presenter yields. Each card item keeps Amount (copies not yet
 * selected) and Counter (copies selected) in step, so every change moves units from one to the
 * other, and OnCardsInitialized redraws a card from them. Choose-for-me, deselect-all and the
 * show-only-selected toggle rewrite those counts in the shared view data. They then chain card
 * refreshes, bottom panel totals and animations through DisposeToken-bound continuations that send
 * failures to OnError.
 */
#region Using Directives

using System;
using System.Linq;
using System.Threading.Tasks;

using Autofac;

using Core.Utils;

using SF.Common;
using SF.Common.Time;
using SF.Common.Extensions;
using SF.Common.UI;
using SF.Common.Utils;

using Monosyne;

using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

using BRITEVEX.Sound;
using BRITEVEX.WheelOfStarsV2.Common.View;
using BRITEVEX.WheelOfStarsV2.BackgroundSound.Presenter;
using BRITEVEX.WheelOfStarsV2.Common.Constants;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Utils;

using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Component;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Settings;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Sound;

using BRITEVEX.WheelOfStarsV2.Common.Analytics;

using XLog;

#endregion

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter
{
    internal class CardsSelectionScreenPresenter : PresenterBase<CardsSelectionModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsSelectionScreenPresenter));

        private readonly IViewContext _viewContext;
        private readonly ICardsSelectionInteractor _interactor;
        private readonly ICardsViewDataFactory _dataFactory;
        private readonly ICardsSelectionSceenView _view;
        private readonly ICardSelectionEventAggregator _cardSelectionEventAggregator;
        private readonly ICardsSelectionScreenAnalytics _analytics;
        private readonly ICardsSelectionSoundSelector _cardsSelectionSoundSelector;
        private readonly ICardsSelectionInfoComponent _cardsSelectionInfoComponent;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IWOSStatisticsCollector _statisticsCollector;

        /// <summary>
        /// Kept so RemoveSoundPresenter can detach the background sound child while the info
        /// component shows a video; AddSoundPresenter then stores a newly added child here.
        /// </summary>
        private WOSBackgroundSoundPresenter _cachedBackgroundPresenter;
        /// <summary>
        /// The full, unfiltered card data that all handlers edit. Show-only-selected mode gives the
        /// view a filtered set that the factory builds from it, while the counts stay here.
        /// </summary>
        private WOSCardsViewData _viewData;
        /// <summary>
        /// True while the view lists only selected cards. ShowOnlySelectedCards and ShowAllCards
        /// check it first, so a repeated request does nothing.
        /// </summary>
        private bool _isShowOnlySelectedButtonSelected;

        /// <summary>
        /// Pause after choose-for-me between redrawing the card views and updating the bottom panel
        /// totals; it is passed to the delay wrapper.
        /// </summary>
        private const int BottomPanelAnimationDelay = 1200;

        public CardsSelectionScreenPresenter(IViewContext viewContext,
            ICardsSelectionInteractor interactor,
            ICardsViewDataFactory dataFactory,
            ICardsSelectionSceenView view,
            ICardSelectionEventAggregator cardSelectionEventAggregator,
            ICardsSelectionInfoComponent cardsSelectionInfoComponent,
            ICardsSelectionScreenAnalytics analytics, 
            ICardsSelectionSoundSelector cardsSelectionSoundSelector, 
            IDelayWrapper delayWrapper,
            IWOSStatisticsCollector statisticsCollector)
        {
            _viewContext = viewContext;
            _interactor = interactor;

            _dataFactory = dataFactory;
            _view = view;
            _cardSelectionEventAggregator = cardSelectionEventAggregator;
            _analytics = analytics;
            _cardsSelectionSoundSelector = cardsSelectionSoundSelector;
            _cardsSelectionInfoComponent = cardsSelectionInfoComponent;
            _delayWrapper = delayWrapper;
            _statisticsCollector = statisticsCollector;
        }

        /// <summary>
        /// Showing the view and building its content run side by side, and neither is awaited, so
        /// initialization returns at once. Failures in either branch go to OnError, and when the
        /// show task finishes the presenter completes with a null result.
        /// </summary>
        protected override Task OnInitialize()
        {
            _analytics.LogCardsSelectionScreenOpen();
            _viewContext.Show(_view, DisposeToken)
                .Then(() =>
                {
                    Complete(null);
                },
                    DisposeToken)
                .Catch(OnError, DisposeToken);

            InitializeView()
                .Catch(OnError, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Detaches the handlers attached in InitializeView and disposes the view data. _viewData
        /// is assigned only in InitializeView, so that method has to have run before disposal.
        /// </summary>
        protected override void OnDispose()
        {
            _cardSelectionEventAggregator.ChooseForMeSelected.Unsubscribe(OnChooseForMeSelected);
            _cardSelectionEventAggregator.ShowOnlySelectedClicked.Unsubscribe(OnShowOnlySelectedCards);
            _cardSelectionEventAggregator.DeselectAllClicked.Unsubscribe(OnDeselectAll);

            _view.CardsIncreased -= OnCardsIncreased;
            _view.CardsDecreased -= OnCardsDecreased;
            _view.CardsInitialized -= OnCardsInitialized;

            _viewData.Dispose();
        }

        /// <summary>
        /// Order matters: _viewData must exist before the bottom panel child receives it and before
        /// SetData. The card handlers are attached before SetData so that any CardsInitialized
        /// raised during SetData is handled.
        /// </summary>
        private Task<Unit> InitializeView()
        {
            _viewData = GetCardsData();

            // The bottom panel's result ends this presenter. A result carrying an exception goes
            // to OnError; otherwise its SelectionResult becomes this presenter's result.
            AddChild<BottomPanelPresenter, WOSCardsViewData>(_viewData)
                .ObserveWithResult()
                .Then(OnBottomPanelPresenterCompletedHandler, DisposeToken);

            AddSoundPresenter();

            _cardsSelectionInfoComponent.Initialize(DisposeToken);

            // Background sound is removed while the info video plays, and a new sound child is
            // added once it has been shown.
            _cardsSelectionInfoComponent.OnVideoShouldBeShown += RemoveSoundPresenter;
            _cardsSelectionInfoComponent.OnVideoWasShown += AddSoundPresenter;

            _cardSelectionEventAggregator.ChooseForMeSelected.Subscribe(OnChooseForMeSelected);
            _cardSelectionEventAggregator.ShowOnlySelectedClicked.Subscribe(OnShowOnlySelectedCards);
            _cardSelectionEventAggregator.DeselectAllClicked.Subscribe(OnDeselectAll);

            _view.CardsIncreased += OnCardsIncreased;
            _view.CardsDecreased += OnCardsDecreased;
            _view.CardsInitialized += OnCardsInitialized;
            _view.SetData(_viewData);

            // Runs after SetData, so the toggle starts Disabled unless the loaded state already
            // has selected cards.
            UpdateShowOnlySelectedButtonState();

            _view.PlayCardsIncomeAnimation();

            return Task.FromResult(Unit.Nothing);
        }

        private void AddSoundPresenter()
        {
            _cachedBackgroundPresenter = AddChild<WOSBackgroundSoundPresenter, IWOSBackgroundSoundOwnerView>(_view);
        }

        private void RemoveSoundPresenter()
        {
            RemoveChild(_cachedBackgroundPresenter);
        }

        private void OnBottomPanelPresenterCompletedHandler(BottomPanelPresenter.PresenterResult result)
        {
            if (result.Exception != null)
            {
                OnError(result.Exception);
                return;
            }

            Complete(result.SelectionResult);
        }

        /// <summary>
        /// Moves each item's ChooseForMeAmount from Amount to Counter, on top of any existing
        /// selection: Amount 5, Counter 1 and ChooseForMeAmount 2 give Amount 3, Counter 3. Card
        /// views are redrawn first; after BottomPanelAnimationDelay the totals are recalculated and
        /// the toggle is refreshed.
        /// </summary>
        private void OnChooseForMeSelected()
        {
            _statisticsCollector.AddChooseForMeSelected();
            _viewData.SetsViewData.Each(s =>
            {
                s.ItemsData.Each(i =>
                {
                    i.Amount -= i.ChooseForMeAmount;
                    i.Counter += i.ChooseForMeAmount;
                });
            });

            RefreshCardViews()
                .Then(() =>
                {
                    return MakeAnimationsDelay(BottomPanelAnimationDelay);
                }, DisposeToken)
                .Then(RefreshBottomPanelViews, DisposeToken)
                .Then(ShowSelectedCards, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        /// <summary>
        /// Returns every item to its untouched state, with Amount back at OriginalAmount and
        /// Counter at 0. It then redraws cards and totals without the choose-for-me delay; since no
        /// card is selected any more, ShowSelectedCards drops any active filter.
        /// </summary>
        private void OnDeselectAll()
        {
            _viewData.SetsViewData.Each(s =>
            {
                s.ItemsData.Each(i =>
                {
                    i.Amount = i.OriginalAmount;
                    i.Counter = 0;
                });
            });

            RefreshCardViews()
                .Then(RefreshBottomPanelViews, DisposeToken)
                .Then(ShowSelectedCards, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        /// <summary>
        /// Refreshes the toggle first; with nothing selected that alone switches back to all cards.
        /// ShowAllCards returns at once when the full list is already shown.
        /// </summary>
        private Task<Unit> ShowSelectedCards()
        {
            UpdateShowOnlySelectedButtonState();
            ShowAllCards();
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// With no selected card the toggle is Disabled and an active filter is dropped.
        /// ShowAllCards calls back into this method, but the flag is already cleared, so that
        /// nested call only sets Disabled and the recursion stops after one level. Otherwise the
        /// state mirrors the flag as Selected or Unselected.
        /// </summary>
        private void UpdateShowOnlySelectedButtonState()
        {
            var state = ShowOnlySelectedButtonState.Disabled;

            if (!IsCanShowOnlySelected())
            {
                if (_isShowOnlySelectedButtonSelected)
                {
                    ShowAllCards();
                }
            }
            else
            {
                state = _isShowOnlySelectedButtonSelected ? ShowOnlySelectedButtonState.Selected : ShowOnlySelectedButtonState.Unselected;
            }

            _view.SetShowOnlySeletedButton(state);
        }

        /// <summary>
        /// Switches between the filtered and the full list and records in the statistics collector
        /// which way the user went.
        /// </summary>
        private void OnShowOnlySelectedCards()
        {
            if (_isShowOnlySelectedButtonSelected)
            {
                ShowAllCards();
                _statisticsCollector.AddShowOnlyChosenDeselected();
            }
            else
            {
                ShowOnlySelectedCards();
                _statisticsCollector.AddShowOnlyChosenSelected();
            }
        }

        /// <summary>
        /// True when at least one item in any set has a positive Counter; an empty SetsViewData
        /// gives false.
        /// </summary>
        private bool IsCanShowOnlySelected()
        {
            return _viewData.SetsViewData.Any(s =>
            {
                return s.ItemsData.Any(i =>
                {
                    return i.Counter > 0;
                });
            });
        }

        /// <summary>
        /// Buttons stay disabled across the whole sequence, so input cannot change counts while the
        /// view swaps data. The steps run in order: hide the cards, reset the scroll, load the
        /// filtered data, show the cards, re-enable the buttons and refresh the toggle.
        /// </summary>
        private Task UpdateSelectedCards()
        {
            return Observable.FromAsync(() =>
                {
                    return DisableAllButtons(true);
                })
                .Then(PlayOutcomeAnimation, DisposeToken)
                .Then(ResetScrollPosition, DisposeToken)
                .Then(ReInitializeSelectedCardsViews, DisposeToken)
                .Then(PlayIncomeAnimation, DisposeToken)
                .Then(() =>
                {
                    return DisableAllButtons(false);
                }, DisposeToken)
                .Then(UpdateShowOnlySelectedButtonState, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        /// <summary>
        /// Same sequence as UpdateSelectedCards, except that the view is reloaded with the full
        /// _viewData.
        /// </summary>
        private Task UpdateAllCards()
        {
            return Observable.FromAsync(() =>
                {
                    return DisableAllButtons(true);
                })
                .Then(PlayOutcomeAnimation, DisposeToken)
                .Then(ResetScrollPosition, DisposeToken)
                .Then(ReinitializeAllCardsViews, DisposeToken)
                .Then(PlayIncomeAnimation, DisposeToken)
                .Then(() =>
                {
                    return DisableAllButtons(false);
                }, DisposeToken)
                .Then(UpdateShowOnlySelectedButtonState, DisposeToken)
                .Catch(OnError, DisposeToken);
        }

        /// <summary>
        /// Waits before the cards enter. If the presenter was disposed in the meantime the
        /// animation is skipped, but Unit is still returned so the chain carries on.
        /// </summary>
        private async Task<Unit> PlayIncomeAnimation()
        {
            await _delayWrapper.Delay(1000);
            if (!DisposeToken.IsCancellationRequested)
            {
                await _view.PlayCardsIncomeAnimation();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> PlayOutcomeAnimation()
        {
            await _view.PlayCardsOutcomeAnimation();
            return Unit.Nothing;
        }

        private async Task<Unit> ResetScrollPosition()
        {
            await _view.ResetScrollPosition();
            return Unit.Nothing;
        }

        /// <summary>
        /// Returns a completed task so this synchronous view call fits into the Then chains.
        /// </summary>
        private Task<Unit> DisableAllButtons(bool isDisabled)
        {
            _view.DisableAllButtons(isDisabled);
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> ReinitializeAllCardsViews()
        {
            _view.SetData(_viewData);
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Sets the flag before refreshing the toggle, so the toggle shows Selected at once. Items
        /// with Counter 0 are then flagged IsViewDisabled in the shared data before the factory
        /// builds the filtered set from it.
        /// </summary>
        private async void ShowOnlySelectedCards()
        {
            if (_isShowOnlySelectedButtonSelected)
            {
                return;
            }

            _isShowOnlySelectedButtonSelected = true;
            UpdateShowOnlySelectedButtonState();
            _viewData.SetsViewData.Each(s =>
            {
                s.ItemsData.Each(i =>
                {
                    i.IsViewDisabled = i.Counter == 0;
                });
            });
            await UpdateSelectedCards();
        }

        /// <summary>
        /// Clears the flag before refreshing the toggle, so it shows Unselected or Disabled, then
        /// reloads the full list.
        /// </summary>
        private async void ShowAllCards()
        {
            if (!_isShowOnlySelectedButtonSelected)
            {
                return;
            }

            _isShowOnlySelectedButtonSelected = false;
            UpdateShowOnlySelectedButtonState();

            await UpdateAllCards();
        }

        private Task<Unit> ReInitializeSelectedCardsViews()
        {
            var cardsData = GetOnlySelectedCardsData();
            _view.SetData(cardsData);
            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> MakeAnimationsDelay(int delay)
        {
            await _delayWrapper.Delay(delay);
            return Unit.Nothing;
        }

        /// <summary>
        /// Re-applies OnCardsInitialized to every card view that holds data. This brings buttons,
        /// the disabled state and the amount text in line with counts changed in bulk.
        /// </summary>
        private Task<Unit> RefreshCardViews()
        {
            _view.SetItems.Each(s =>
            {
                s.CardViews.Each(c =>
                {
                    if (c != null && c.CardData != null)
                    {

                        OnCardsInitialized(c, c.CardData);
                    }
                });
            });

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Totals the regular and special prices over selected copies; for example, an item with
        /// regular price 50 and Counter 3 adds 150 to activeAmount. Items with Counter 0 are
        /// filtered out, and nothing is raised after disposal.
        /// </summary>
        private Task<Unit> RefreshBottomPanelViews()
        {
            if (!DisposeToken.IsCancellationRequested)
            {
                var activeAmount = _viewData.SetsViewData.Sum(s =>
                {
                    return s.ItemsData.Where(i =>
                    {
                        return i.Counter > 0;
                    })
                    .Sum(i =>
                    {
                        return i.Price.GetAmountByType(PriceType.Regular) * i.Counter;
                    });
                });

                var activeSpecial = _viewData.SetsViewData.Sum(s =>
                {
                    return s.ItemsData.Where(i =>
                    {
                        return i.Counter > 0;
                    })
                    .Sum(i =>
                    {
                        return i.Price.GetAmountByType(PriceType.Special) * i.Counter;
                    });
                });

                _cardSelectionEventAggregator.SetBatchedAmounts.Raise(new BatchedAmountsViewData(activeAmount, activeSpecial));
            }

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Also called by RefreshCardViews to redraw existing cards after bulk count changes.
        /// </summary>
        private void OnCardsInitialized(ICardView cardView, ICardViewData cardData)
        {
            UpdateButtons(cardView, cardData);
            TryDisableCard(cardView, cardData);

            cardView.ChangeAmount();
        }

        private void UpdateButtons(ICardView cardView, ICardViewData cardData)
        {
            var isCanDecrease = IsCanDecrease(cardData);
            var isCanIncrease = IsCanIncrease(cardData);

            cardView.SetIncreaseButtonEnabled(isCanIncrease);
            cardView.SetDecreaseButtonEnabled(isCanDecrease);
        }

        /// <summary>
        /// Gives one copy back: ChangeAmount with +1 turns Amount 2, Counter 3 into Amount 3,
        /// Counter 2. The disabled state and the toggle are re-evaluated even when nothing changed.
        /// </summary>
        private void OnCardsDecreased(ICardView cardView, ICardViewData cardData)
        {
            if (IsCanDecrease(cardData))
            {
                var amount = 1;
                ChangeAmount(cardView, cardData, amount);
                _cardSelectionEventAggregator.CardDeSelected.Raise(cardData);
            }
            TryDisableCard(cardView, cardData);
            UpdateShowOnlySelectedButtonState();
        }

        /// <summary>
        /// Selects one copy: the -1 lowers Amount and raises Counter. The increase sound plays and
        /// CardSelected is raised only when the increase actually happens.
        /// </summary>
        private void OnCardsIncreased(ICardView cardView, ICardViewData cardData)
        {
            if (IsCanIncrease(cardData))
            {
                var soundType = _cardsSelectionSoundSelector.SelectIncreaseSound();
                _view.PlayIncreaseSound(soundType);

                var amount = -1;
                ChangeAmount(cardView, cardData, amount);
                _cardSelectionEventAggregator.CardSelected.Raise(cardData);
                
            }

            TryDisableCard(cardView, cardData);
            UpdateShowOnlySelectedButtonState();
        }

        /// <summary>
        /// A card shows as disabled once every copy is selected, that is, when Counter equals
        /// OriginalAmount.
        /// </summary>
        private void TryDisableCard(ICardView cardView, ICardViewData cardData)
        {
            if (cardData.Counter == cardData.OriginalAmount)
            {
                cardView.SetCardDisabled();
            }
            else
            {
                cardView.SetCardEnabled();
            }
        }

        /// <summary>
        /// A positive amount deselects and a negative one selects, and Amount plus Counter stays
        /// the same either way. Buttons are refreshed from the new counts, and superstar cards play
        /// an extra animation.
        /// </summary>
        private void ChangeAmount(ICardView cardView, ICardViewData cardData, int amount)
        {
            cardData.Amount += amount;
            cardData.Counter -= amount;

            cardView.ChangeAmount();
            cardView.PlayPumpingAnimation();

            UpdateButtons(cardView, cardData);

            if (cardData.IsSuperstar)
            {
                cardView.PlaySuperstarAnimation();
            }
        }

        /// <summary>
        /// Increase is allowed until Counter reaches OriginalAmount.
        /// </summary>
        private bool IsCanIncrease(ICardViewData cardData)
        {
            if (cardData.Counter == cardData.OriginalAmount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decrease is blocked only at Counter 0; a null cardData gives true.
        /// </summary>
        private bool IsCanDecrease(ICardViewData cardData)
        {
            if (cardData != null && cardData.Counter == 0)
            {
                return false;
            }

            return true;
        }

        private WOSCardsViewData GetOnlySelectedCardsData()
        {
            return _dataFactory.GetOnlySelectedCardsByViewData(_viewData);
        }

        /// <summary>
        /// Built from the CardsState of the interactor's current game state.
        /// </summary>
        private WOSCardsViewData GetCardsData()
        {
            var state = _interactor.GetGameState();
            return _dataFactory.CreateViewData(state.CardsState);
        }

        /// <summary>
        /// Logs the error, then adds an ErrorPresenter child; this presenter completes with what
        /// that child's observation yields.
        /// </summary>
        private void OnError(Exception ex)
        {
            Log.Error(ex.Message, ex);
            AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
