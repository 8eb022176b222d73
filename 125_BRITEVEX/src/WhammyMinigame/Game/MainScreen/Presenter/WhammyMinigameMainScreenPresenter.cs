/*
 * Drives the minigame's main screen. On initialize it loads the preview, loads asset URLs and SKU
 * texts together, builds one view per item, sets the background, shows the view modally and then
 * completes. Play fetches a result, loads the win item's texts, builds its view and starts the
 * animation and the timer. Stop logs analytics, ends the animation, opens the reward screen and
 * closes the view. A failure at any step goes to ShowError.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WhammyMinigame.Game.Analytics;
using BRITEVEX.WhammyMinigame.Game.ErrorHandling;
using BRITEVEX.WhammyMinigame.Game.Common;
using BRITEVEX.WhammyMinigame.Game.Loading.Interactor;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.Presenter;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Presenter
{
    public class WhammyMinigameMainScreenPresenter : PresenterBase<Unit>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WhammyMinigameMainScreenPresenter));

        private readonly WhammyMinigameParameters _gameParameters;
        private readonly IViewContext _viewContext;
        /// <summary>
        /// A child of the main context. It is handed to the reward screen through the reward
        /// parameters and disposed along with this presenter.
        /// </summary>
        private readonly IViewContext _childViewContext;
        private readonly IOverlay _overlay;
        private readonly IWhammyMinigameMainScreenView _view;
        private readonly IWhammyMinigameMainScreenInteractor _interactor;
        private readonly IWhammyMinigameAnimator _animator;
        private readonly IWhammyMinigameAnalytics _analytics;
        private readonly IWhammyMinigameMainScreenItemViewFactory _factory;
        private readonly IWhammyMinigameBenefitsAssetsLoader _benefitsAssetsLoader;
        /// <summary>
        /// Built by StartAnimation and null until play has started. The stop flow passes it to the
        /// reward screen.
        /// </summary>
        private WhammyMinigameRewardParameters _rewardParameters;

        public WhammyMinigameMainScreenPresenter(
            WhammyMinigameParameters gameParameters,
            IViewContext viewContext,
            IOverlay overlay,
            IWhammyMinigameMainScreenView view,
            IWhammyMinigameMainScreenInteractor interactor,
            IWhammyMinigameAnimator animator,
            IWhammyMinigameAnalytics analytics,
            IWhammyMinigameMainScreenItemViewFactory factory,
            IWhammyMinigameBenefitsAssetsLoader benefitsAssetsLoader)
        {
            _gameParameters = gameParameters;
            _viewContext = viewContext;
            _childViewContext = viewContext.CreateChild();
            _overlay = overlay;
            _view = view;
            _interactor = interactor;
            _animator = animator;
            _analytics = analytics;
            _factory = factory;
            _benefitsAssetsLoader = benefitsAssetsLoader;
        }

        protected override Task OnInitialize()
        {
            // Each step receives the previous step's result. Catch sends any exception, including
            // the empty-model ones, to ShowError.
            Observable.FromAsync(LoadData)
                .Then(LoadDynamicAssets, DisposeToken)
                .Then(InitializeViews, DisposeToken)
                .Then(_ => _view.SetBackground(_interactor.BackgroundUrl))
                .Then(_ => _viewContext.ShowModal(_view, DisposeToken, ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior()))
                .Then(Complete)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
            return TaskUtils.CompletedTask;
        }
        
        private Task<WhammyMinigameItemsModel> LoadData() => _interactor.GetGameItems(_gameParameters.GameId);

        private async Task<WhammyMinigameItemsModel> LoadDynamicAssets(WhammyMinigameItemsModel model)
        {
            // An empty preview ends the flow here, before any asset or text request is made.
            if(model.IsEmpty) throw new WhammyMinigameFlowInterruptedException("Items model is empty.");

            // Both loads start before the await so they run at the same time. The flow continues
            // whatever boolean the assets loader returns.
            var benefitsTask = _benefitsAssetsLoader.LoadAssets(model.AssetId, DisposeToken);
            var textsTask = _interactor.LoadDynamicTexts(model.Items, DisposeToken);
            await Task.WhenAll(benefitsTask, textsTask);
            return model;
        }

        private async Task<Unit> InitializeViews(WhammyMinigameItemsModel model)
        {
            if(model.IsEmpty) throw new WhammyMinigameFlowInterruptedException("Items model is empty.");

            // Clicks are hooked up only after the preview, asset URLs and texts have loaded.
            Subscribe();
            var items = new List<WhammyMinigameMainScreenItemView>();
            // Views are built one at a time in item order, and the index i picks the placeholder
            // slot. Model order therefore decides slot order.
            for (var i = 0; i < model.Items.Count; i++)
            {
                var item = model.Items[i];
                var itemView = await _factory.Create(item, DisposeToken);
                itemView.SetModel(item);
                items.Add(itemView);
                _view.SetPlaceholder(i, item.Id, itemView);
            }
            // The animator gets the views in the same order as the placeholders.
            _animator.AddItems(items);
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _view.PlayClicked += OnPlayedClicked;
            _view.StopClicked += OnStopClicked;
        }

        private void OnPlayedClicked()
        {
            // The overlay stays up until StartAnimation, ShowError or OnDispose hides it.
            _overlay.ShowOverlay();
            Observable.FromAsync(() => _interactor.StartGame(_gameParameters.GameId))
                .Then(LoadWinText, DisposeToken)
                .Then(StartAnimation, DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
        }

        private async Task<WhammyMinigamePlayModel> LoadWinText(WhammyMinigamePlayModel model)
        {
            if(model.IsEmpty) throw new WhammyMinigameFlowInterruptedException("WhammyMinigamePlayModel model is empty.");

            await _interactor.LoadDynamicTexts(new List<WhammyMinigameItemModel> { model.WinItem }, DisposeToken);
            return model;
        }

        private async Task<Unit> StartAnimation(WhammyMinigamePlayModel model)
        {
            if(model.IsEmpty) throw new WhammyMinigameFlowInterruptedException("WhammyMinigamePlayModel model is empty.");

            var itemView = await _factory.Create(model.WinItem, DisposeToken);
            itemView.SetModel(model.WinItem);
            
            // If the presenter completed while the win item view was being built, nothing is
            // started and no reward parameters are stored.
            if(Completed) return Unit.Nothing;
            
            _overlay.HideOverlay();

            _rewardParameters = new WhammyMinigameRewardParameters(model.WinItem.Rewards, itemView, _childViewContext);
            // The animator gets the win item id at start. Its StopGame later returns the id that
            // the win animation uses.
            _animator.StartGame(model.WinItem.Id);
            // Timing starts here, so the stop event reports the milliseconds from the start of the
            // animation to the stop.
            _interactor.SetStartTime();
            _view.StartProgress();

            return Unit.Nothing;
        }

        /// <summary>
        /// The automated flag comes from the view's StopClicked event. It is logged with the
        /// elapsed time before any stop work begins.
        /// </summary>
        private void OnStopClicked(bool automated)
        {
            _analytics.LogWhammyMinigameStopEvent(automated, _interactor.GetGameTime());
            
            // The reward screen receives the parameters built at play, and the chain waits for its
            // result before closing the main view.
            Observable.FromAsync(StopGame)
                .Then(_ => AddChild<WhammyMinigameRewardScreenPresenter, WhammyMinigameRewardParameters>(_rewardParameters, null).ObserveWithResult(), DisposeToken)
                .Then(_ => _view.CloseView(), DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
        }

        private async Task<Unit> StopGame()
        {
            // The id returned by the animator chooses which item plays the win animation.
            var itemId = _animator.StopGame();
            await _view.ShowWinAnimation(itemId);
            _interactor.StopGame(_gameParameters.GameId);
            return Unit.Nothing;
        }

        #region Unsubscribe

        private void Unsubscribe()
        {
            if (_view != null)
            {
                _view.PlayClicked -= OnPlayedClicked;
                _view.StopClicked -= OnStopClicked;
            }
        }
        
        #endregion

        protected override void OnDispose()
        {
            // Hides the overlay in case a play request was still pending, then detaches the click
            // handlers and disposes the child context.
            _overlay.HideOverlay();
            Unsubscribe();
            _childViewContext.DisposeIfNotNull();
        }
        
        #region Error Handling

        private void ShowError(Exception exception)
        {
            _overlay.HideOverlay();
            Log.Error("Oops popup.", exception);
            // Once the error presenter finishes, this presenter completes, which ends the main
            // screen flow.
            AddChild<GenericErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }

        #endregion
    }
}
