/*
 * Drives the Ace Challenge progress indicator on the album screen. On initialization it subscribes
 * to clicks and asks the interactor, in the background, whether progress is available. When it is,
 * the view is added to the indications container and activated. When it is not, or the check
 * fails, the presenter completes itself. A click records analytics and stops listening for more
 * clicks. It then shows the progress screen through a remote command inside a registered child
 * view context, and listens again once that ends. Disposal stops listening and removes the view
 * only if it was added.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Facebook.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Presenter
{
    internal class AlbumAceChallengeIndicationPresenter : PresenterBase
    {
        #region Dependencies

        private readonly IAlbumAceChallengeIndicationView _aceChallengeIndicationView;
        private readonly IAlbumAceChallengeIndicationInteractor _interactor;
        private readonly IIndicationsContainer _viewContainer;
        private readonly IViewContext _viewContext;
        private readonly IViewContextRegister _viewContextRegister;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAlbumAnalytics _albumAnalytics;

        #endregion

        #region  Data Fields

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumAceChallengeIndicationPresenter));
        /// <summary>
        /// Stays null until the view has been added to the container, and OnDispose uses that to
        /// know whether there is anything to remove.
        /// </summary>
        private IIndicationItem _indicationItem;

        #endregion

        public AlbumAceChallengeIndicationPresenter(
            IAlbumAceChallengeIndicationView aceChallengeIndicationView, 
            IAlbumAceChallengeIndicationInteractor interactor, 
            IIndicationsContainer viewContainer, 
            IViewContext viewContext, 
            IViewContextRegister viewContextRegister, 
            GenericCommandProxy commandProxy, 
            IAlbumAnalytics albumAnalytics)
        {
            _aceChallengeIndicationView = aceChallengeIndicationView;
            _interactor = interactor;
            _viewContainer = viewContainer;
            _viewContext = viewContext;
            _viewContextRegister = viewContextRegister;
            _commandProxy = commandProxy;
            _albumAnalytics = albumAnalytics;
        }

        #region Lifecycle Methods

        protected override Task OnInitialize()
        {
            Subscribe();

            // The availability check runs without blocking OnInitialize, which returns at once;
            // any exception from the check completes the presenter so no indicator is shown.
            Observable
            .FromAsync(() => InitializeIndication(DisposeToken))
            .Catch(ex =>
              {
                  Complete();
              }, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Unsubscribing first means a click can no longer start a new show while the view is being
        /// taken down.
        /// </summary>
        protected override void OnDispose()
        {
            Unsubscribe();
            if (_indicationItem != null)
            {
                _aceChallengeIndicationView.SetActive(false);
                _viewContainer.RemoveItem(_indicationItem);
            }
        }

        #endregion

        #region Private Methods

        private async Task<Unit> InitializeIndication(System.Threading.CancellationToken stopToken)
        {
            var available = await _interactor.IsAceChallengeProgressAvailable();

            // If the presenter was disposed during the await, it returns without touching the view
            // or the container, since OnDispose has already run.
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            if (!available)
            {
                Log.Info("Ace Challenge progress indication disabled.");
                Complete();
                return Unit.Nothing;
            }

            // The returned item is kept so the same entry can be removed from the container on
            // dispose.
            _indicationItem = _viewContainer.AddItem(_aceChallengeIndicationView.Node, 2);
            _aceChallengeIndicationView.SetActive(true);

            return Unit.Nothing;
        }

        private async Task<Unit> ShowAceChallengeProgress(int albumId, int iteration)
        {
            // A fresh child context is made for each show. It is registered so that the receiving
            // module can find it by the Id passed in the context, and the finally block
            // unregisters and disposes it even if the command throws.
            var childViewContext = _viewContext.CreateChild();
            try
            {
                _viewContextRegister.Register(childViewContext);
                var context = new AceChallengeProgressContext(albumId, iteration, childViewContext.Id);
                await _commandProxy.Execute("BRITEVEX.SlotoCardsV2.AceChallengeProgress", "ShowAceChallengeProgress", context);
            }
            finally
            {
                _viewContextRegister.Unregister(childViewContext);
                childViewContext.Dispose();
            }

            return Unit.Nothing;
        }

        #endregion

        #region Private Callbacks

        private void OnIndicationClicked()
        {
            // Analytics are recorded for every click that reaches this handler, before the screen
            // opens.
            _albumAnalytics.AceChallengeIndicationClicked();

            // Removing the click handler before starting makes further clicks do nothing while the
            // progress screen is open, so only one show runs at a time.
            Unsubscribe();
            // OnException yields Unit once the error screen closes, so the chain still reaches
            // Then and clicks are listened for again after both a normal finish and a failure.
            Observable
            .FromAsync(() => ShowAceChallengeProgress(_interactor.AlbumId, _interactor.Iteration))
            .Catch(OnException, DisposeToken)
            .Then(_ => Subscribe(), DisposeToken);
        }

        /// <summary>
        /// Shows an error screen as a child and waits for it to close; unlike a failed availability
        /// check, the indicator stays in place afterwards.
        /// </summary>
        private async Task<Unit> OnException(Exception ex)
        {
            await this.AddChild<ErrorPresenter>().Observe();

            return Unit.Nothing;
        }

        #endregion

        #region Subscription

        /// <summary>
        /// Subscribe and Unsubscribe must stay paired: each click cycle removes the handler once
        /// and adds it back once.
        /// </summary>
        private void Subscribe()
        {
            _aceChallengeIndicationView.IndicationClicked += OnIndicationClicked;
        }

        private void Unsubscribe()
        {
            _aceChallengeIndicationView.IndicationClicked -= OnIndicationClicked;
        }

        #endregion
    }
}
