/*
 * Drives the trophies main panel: on initialization it shows an overlay, creates the view and
 * refreshes the interactor in parallel, runs the tutorial child, fills the view and shows it
 * modally, ending in completion or an error child. After that, view events drive state: ShowItems
 * plays the appearance animation and enables input, a panel click starts a selection move whose
 * finish rebuilds the detail area, and purple expiry refreshes data and redraws.
 * _selectedTrophiesId and _inputAvailable are shared by these handlers, and input stays blocked
 * until the appearance animation ends and during each selection move. Reward and description
 * children are replaced on each detail update, never stacked.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Cache;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.ErrorHandling;
using BRITEVEX.Trophies.MainPanel.Interactor;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.MainPanel.Utils;
using BRITEVEX.Trophies.MainPanel.View;
using Monosyne;
using Monosyne.Ext;
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Trophies.Common.Configuration;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Promotions.Presenter;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Viper;
using Messaging;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.FeatureInfo.API.Context;

namespace BRITEVEX.Trophies.MainPanel.Presenter
{
    public class TrophiesMainPanelPresenter : PresenterBase
    {
        private ITrophiesMainPanelView _mainPanelView;
        private readonly IViewResolver _viewProvider;
        private readonly Game _game;
        private ITrophiesSelectionAnimator _selectionAnimator;
        private readonly ITrophiesMainPanelInteractor _mainPanelInteractor;
        private readonly IViewContext _viewContext;
        private readonly IOverlay _overlay;
        private readonly ISetupTrophiesDynamicImageCommand _setupTrophiesDynamicImageCommand;
        private readonly ISetupTrophiesDynamicIconCommand _setupTrophiesDynamicIconCommand;
        private readonly ITrophiesAppearanceAnimator _appearanceAnimator;
        private readonly ITrophiesOpenPlayerProfileCommand _openPlayerProfileCommand;
        /// <summary>
        /// Starts false, so panel, medals and close clicks are ignored until OnShowItems finishes;
        /// OnPanelClicked clears it and OnSelectionFinished sets it again.
        /// </summary>
        private bool _inputAvailable;
        /// <summary>
        /// Created once from the injected context, passed to the profile command and disposed in
        /// OnDispose.
        /// </summary>
        private IViewContext _childViewContext;

        /// <summary>
        /// -1 means nothing selected; InitializeViews replaces it with the interactor's highlight
        /// id before input is enabled.
        /// </summary>
        private int _selectedTrophiesId = -1;

        public TrophiesMainPanelPresenter(IViewResolver viewResolver, Game game,
            ITrophiesMainPanelInteractor mainPanelInteractor, IViewContext viewContext, IOverlay overlay,
            ISetupTrophiesDynamicImageCommand setupTrophiesDynamicImageCommand, ISetupTrophiesDynamicIconCommand setupTrophiesDynamicIconCommand,
            GenericCommandProxy commandProxy, ITrophiesAppearanceAnimator appearanceAnimator,
            ITrophiesOpenPlayerProfileCommand openPlayerProfileCommand)
        {
            _viewProvider = viewResolver;
            _game = game;
            _mainPanelInteractor = mainPanelInteractor;
            _viewContext = viewContext;
            _overlay = overlay;
            _setupTrophiesDynamicImageCommand = setupTrophiesDynamicImageCommand;
            _setupTrophiesDynamicIconCommand = setupTrophiesDynamicIconCommand;
            _appearanceAnimator = appearanceAnimator;
            _openPlayerProfileCommand = openPlayerProfileCommand;
            _childViewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            // The overlay covers loading; InitializeViews hides it once the view is filled.
            _overlay.ShowOverlay();

            // The chain runs in the background while OnInitialize returns at once; each step is
            // tied to DisposeToken, Complete runs after ShowModal's task ends, and a failure in
            // any step goes to ShowError.
            Observable.FromAsync(() => LoadData(DisposeToken))
                .Then(_ => CheckTutorial(), DisposeToken)
                .Then(_ =>
                {
                    InitializeViews();
                }, DisposeToken)
                .Then(_ => _viewContext.ShowModal(_mainPanelView, DisposeToken), DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
            
            return TaskUtils.CompletedTask;
        }

        private async Task<Unit> LoadData(CancellationToken token)
        {
            // View creation and data refresh start together and are awaited together, so either
            // one failing faults the whole load.
            var loadPanelTask = _viewProvider.Create<TrophiesMainPanelView>(token);
            var refreshTask = _mainPanelInteractor.Refresh(token);

            await Task.WhenAll(loadPanelTask, refreshTask);

            // On cancellation nothing is wired and _mainPanelView stays null, which is why
            // Unsubscribe checks for null.
            if (token.IsCancellationRequested)
            {
                return Unit.Nothing;
            }
            
            _mainPanelView = loadPanelTask.Result;
            // The animator needs the created view, so it is built here, and Subscribe must come
            // after it because it hooks the animator's OnFinish.
            _selectionAnimator = new TrophiesSelectionAnimator(_game, _mainPanelView);
            AddChild<TrophiesPromoPresenter, ITrophiesPromoView>(_mainPanelView);
            Subscribe();
            return Unit.Nothing;
        }

        private void InitializeViews()
        {
            // Runs after loading and the tutorial: the detail area is filled for the highlight id
            // before the view starts raising events, and the overlay is hidden last.
            _setupTrophiesDynamicIconCommand.Setup(_mainPanelInteractor.MachineIconModel, _mainPanelView);
            _mainPanelView.SetPanelsView(_mainPanelInteractor.TrophiesViewData, DisposeToken);
            _mainPanelView.SetMachineInfo(_mainPanelInteractor.MachineStatus, _mainPanelInteractor.MachineProgress);
            _mainPanelView.SetPurpleState(_mainPanelInteractor.HasActivePromo);
            _selectedTrophiesId = _mainPanelInteractor.TrophiesIdToHighlight;
            SetDetailInfo(_selectedTrophiesId);
            _mainPanelView.SubscribeForEvents();
            _overlay.HideOverlay();
        }

        private async Task<Unit> CheckTutorial()
        {
            // Waits for the tutorial child to complete, whether or not it showed anything, so the
            // panel appears only afterwards.
            await AddChild<TrophiesTutorialPresenter>().Observe();
            return Unit.Nothing;
        }

        /// <summary>
        /// Ignores clicks on the selected panel and while input is blocked. Otherwise it hides the
        /// old selection's state animation, stores the new id in presenter and interactor, and
        /// starts the move; input stays off until the animator raises OnFinish.
        /// </summary>
        private void OnPanelClicked(int trophyId)
		{
            if (_selectedTrophiesId != trophyId && _inputAvailable)
            {
                _inputAvailable = false;
                // Holds the previous id, needed both for its state and as the move's start.
                var param1 = _selectedTrophiesId;
                var state = _mainPanelInteractor.GetTrophyInfo(param1).State;

                _mainPanelView.HideAnimation(state);
                _selectedTrophiesId = trophyId;
                _mainPanelInteractor.SetSelectedItem(_selectedTrophiesId);
          
                _selectionAnimator.MoveStatic(param1, _selectedTrophiesId);
            }
        }

        /// <summary>
        /// Raised by the selection animator once the move ends: input is re-enabled, then the
        /// detail area and state animation follow the new selection.
        /// </summary>
        private void OnSelectionFinished()
        {
            _inputAvailable = true;
            SetDetailInfo(_selectedTrophiesId);
            var state = _mainPanelInteractor.GetTrophyInfo(_selectedTrophiesId).State;
            _mainPanelView.ShowAnimation(state);
        }

		/// <summary>
		/// Rebuilds the detail area for one trophy: only completed trophies load their dynamic
		/// image, then the description and reward children are swapped for ones built from this
		/// trophy's data.
		/// </summary>
		private void SetDetailInfo(int trophyId)
		{
            var trophyInfo = _mainPanelInteractor.GetTrophyInfo(trophyId);

            if (trophyInfo.State == TrophiesState.Completed)
            {
                _setupTrophiesDynamicImageCommand.Setup(trophyInfo.ImageUrl, _mainPanelView.SetDetailInfoTrophiesImage);
            }

            UpdateDescription(trophyInfo.State, trophyInfo);

            _mainPanelView.SetSelectedTrophyInfo(trophyInfo);

            // Keeps at most one reward child: the old one is removed before the new one is added.
            if (HasChild<TrophiesRewardPresenter>())
            {
                var childPresenter = Children.First(c => c is TrophiesRewardPresenter);
                RemoveChild(childPresenter);
            }

            var eventParam = new TrophiesRewardParams(trophyInfo.Rewards, trophyInfo.TrophyGroup, trophyInfo.TrophiesIndex);
            AddChild<TrophiesRewardPresenter, TrophiesRewardParams, ITrophiesRewardView>(eventParam, _mainPanelView);

        }

        /// <summary>
        /// The state chooses which of the view's description areas the new child binds to; a state
        /// outside the three cases adds no child, leaving none after the removal.
        /// </summary>
        private void UpdateDescription(TrophiesState state, TrophiesPanelViewData data)
        {
            if (HasChild<TrophiesDescriptionPresenter>())
            {
                var childPresenter = Children.First(c => c is TrophiesDescriptionPresenter);
                RemoveChild(childPresenter);
            }

            switch (state)
            {
                case TrophiesState.Available:
                    AddChild<TrophiesDescriptionPresenter, ITrophiesDescriptionView, TrophiesPanelViewData>(_mainPanelView.AvailableDesc, data);
                    break;
                case TrophiesState.Completed:
                    AddChild<TrophiesDescriptionPresenter, ITrophiesDescriptionView, TrophiesPanelViewData>(_mainPanelView.CompletedDesc, data);
                    break;
                case TrophiesState.Locked:
                    AddChild<TrophiesDescriptionPresenter, ITrophiesDescriptionView, TrophiesPanelViewData>(_mainPanelView.LockedDesc, data);
                    break;
            }
        }

		/// <summary>
		/// Opens the player profile in the child context; ignored while input is blocked.
		/// </summary>
		private void OnMedalsClicked()
		{
            if (!_inputAvailable)
			{
                return;
			}

            _openPlayerProfileCommand.Execute(_childViewContext);
		}

        /// <summary>
        /// Close is ignored while input is blocked, so the panel cannot close mid-animation.
        /// </summary>
        private void OnCloseClicked()
        {
            if (!_inputAvailable)
            {
                return;
            }

			Complete();
        }

        /// <summary>
        /// Animates all panels in using the highlight trophy's state, then selects that trophy in
        /// interactor and animator, and only then enables input; failures go to ShowError.
        /// </summary>
        private async void OnShowItems()
        {
            var state = _mainPanelInteractor.GetTrophyInfo(_mainPanelInteractor.TrophiesIdToHighlight).State;

            await Observable
                .FromAsync(() => _appearanceAnimator.Show(_mainPanelView.PanelViews, _mainPanelView, state))
                .Then(_ =>
                {
                    _mainPanelInteractor.SetSelectedItem(_mainPanelInteractor.TrophiesIdToHighlight);
                    _selectionAnimator.SelectItem(_mainPanelInteractor.TrophiesIdToHighlight);
                    _inputAvailable = true;
                }, DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
        }

        /// <summary>
        /// Drops the promo child and refreshes interactor data. Cancellation during the refresh
        /// ends silently, other failures show the error child, and if the presenter completed while
        /// awaiting, the view is left untouched.
        /// </summary>
        private async void OnPurpleExpired()
        {
            if (HasChild<TrophiesPromoPresenter>())
            {
                var childPresenter = Children.First(c => c is TrophiesPromoPresenter);
                RemoveChild(childPresenter);
            }
            
            try
            {
                await _mainPanelInteractor.Refresh(DisposeToken);
            }
            catch (Exception) when (DisposeToken.IsCancellationRequested)
            {
                return;
            }
            catch (Exception exception)
            {
                ShowError(exception);
                return;
            }

            if (Completed)
            {
                return;
            }
            PurpleExpired();
        }

        /// <summary>
        /// Redraws after a refresh. If the selected trophy no longer exists, GetTrophyInfo gives
        /// null and selection falls back to the highlight id.
        /// </summary>
        private void PurpleExpired()
        {
            _mainPanelView.RefreshViews(_mainPanelInteractor.TrophiesViewData);
            var currentSelectedTrophies = _mainPanelInteractor.GetTrophyInfo(_selectedTrophiesId);

            if (currentSelectedTrophies == null)
            {
                _selectedTrophiesId = _mainPanelInteractor.TrophiesIdToHighlight;
                currentSelectedTrophies = _mainPanelInteractor.GetTrophyInfo(_selectedTrophiesId);
            }

            _mainPanelInteractor.SetSelectedItem(_selectedTrophiesId);

            // Re-sets the purple reward panel: the selected entry when it is purple, otherwise the
            // first purple entry, if there is one.
            if (currentSelectedTrophies.TrophiesType == TrophiesType.PurpleReward)
            {
                _mainPanelView.GetSelectedItem(_selectedTrophiesId).SetData(currentSelectedTrophies);
            }
            else 
            {
                var purpleReward = _mainPanelInteractor.TrophiesViewData.FirstOrDefault(t => t.TrophiesType == TrophiesType.PurpleReward);
                if (purpleReward != null)
                {
                    var trophyInfo = _mainPanelInteractor.GetTrophyInfo(purpleReward.TrophiesIndex);
                    _mainPanelView.GetSelectedItem(trophyInfo.TrophiesIndex).SetData(trophyInfo);
                }
            }

            // The detail area and state animation are rebuilt for the selection as it stands after
            // the refresh.
            SetDetailInfo(_selectedTrophiesId);
            _mainPanelView.ShowAnimation(currentSelectedTrophies.State);
        }

        /// <summary>
        /// Pairs with Unsubscribe, which removes the same handlers.
        /// </summary>
        private void Subscribe()
        {
            _mainPanelView.CloseClicked += OnCloseClicked;
            _mainPanelView.PanelClicked += OnPanelClicked;
            _mainPanelView.MedalsClicked += OnMedalsClicked;
            _mainPanelView.ShowItems += OnShowItems;
            _mainPanelView.PurpleExpired += OnPurpleExpired;
            _selectionAnimator.OnFinish += OnSelectionFinished;
        }

        /// <summary>
        /// The null checks cover disposal before LoadData assigned the view and animator, such as
        /// after a cancelled or failed load.
        /// </summary>
        private void Unsubscribe()
        {
            if (_mainPanelView != null)
            {
                _mainPanelView.CloseClicked -= OnCloseClicked; 
                _mainPanelView.PanelClicked -= OnPanelClicked;
                _mainPanelView.MedalsClicked -= OnMedalsClicked;
                _mainPanelView.ShowItems -= OnShowItems;
                _mainPanelView.PurpleExpired -= OnPurpleExpired;
                _mainPanelView.UnsubscribeFromEvents(); 
            }

            if (_selectionAnimator != null)
            {
                _selectionAnimator.OnFinish -= OnSelectionFinished;
            }
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _childViewContext.DisposeIfNotNull();
            _mainPanelView.DisposeIfNotNull();
        }

        /// <summary>
        /// Shows a generic error child and completes this presenter once that child finishes.
        /// </summary>
        private void ShowError(Exception exception)
        {
            var parameters = new TrophiesErrorPresenterParameters(exception);
            AddChild<TrophiesGenericErrorPresenter, TrophiesErrorPresenterParameters>(parameters)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
