/*
 * Shows the challenge-failed popup. It locks the injected view context and keeps the locked copy.
 * It then loads the remote assets through the interactor and resolves the failed view. The view is
 * passed to the popup presenter, and the presenter completes after that child finishes. A null
 * view, whether from failed loading or from completion during the awaits, runs an error presenter
 * instead. Exceptions also go to an error presenter, followed by completion. Children receive the
 * locked context through ViewContextConfiguration.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.ChallengeFailed.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using Unit = Monosyne.Unit;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Presenter
{
    public class LevelRushRallyChallengeFailedPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ILevelRushRallyChallengeFailedViewProvider _viewProvider;

        private readonly ILevelRushRallyChallengeFailedInteractor _interactor;

        /// <summary>
        /// Owned here and disposed in OnDispose. It stays null until Lock returns.
        /// </summary>
        private IViewContext _childViewContext;

        public LevelRushRallyChallengeFailedPresenter(ILevelRushRallyChallengeFailedInteractor interactor,
                                                      IViewContext viewContext,
                                                      ILevelRushRallyChallengeFailedViewProvider viewProvider)
        {
            _interactor = interactor;
            _viewContext = viewContext;
            _viewProvider = viewProvider;
        }

        protected override Task OnInitialize()
        {
            // SaveLockedViewContext must run before any AddChild, because the child registration
            // reads this field.
            Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
                      .Then(SaveLockedViewContext, DisposeToken)
                      .Then(LoadViewAndAssets, DisposeToken)
                      .Then(TryStartFailedFlow, DisposeToken)
                      .Then(CloseFeature, DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext?.Dispose();
        }

        private void SaveLockedViewContext(IViewContext viewContext)
        {
            _childViewContext = viewContext;
        }

        private async Task<ILevelRushRallyChallengeFailedView> LoadViewAndAssets(Unit unit)
        {
            var load = await _interactor.Load(DisposeToken);
            // When loading fails, the view provider is never asked for the view. Null becomes the
            // signal for the error path.
            if (!load || Completed)
            {
                return null;
            }

            var assets = await _viewProvider.ResolveViewAsync(null, DisposeToken);
            // Checked again because the presenter may complete while the view is resolving.
            if (Completed)
            {
                return null;
            }

            return assets;
        }

        private async Task<Unit> TryStartFailedFlow(ILevelRushRallyChallengeFailedView view)
        {
            // Every null from LoadViewAndAssets lands in the else branch. That covers both a
            // failed load and completion during loading.
            if (view != null)
            {
                await AddChild<LevelRushRallyChallengeFailedPopupPresenter, ILevelRushRallyChallengeFailedView>(view, ViewContextConfiguration)
                    .Observe();
            }
            else
            {
                await AddChild<ErrorPresenter>(ViewContextConfiguration)
                    .Observe();
            }

            return Unit.Nothing;
        }

        private void CloseFeature()
        {
            Complete();
        }

        private void OnException(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception, ViewContextConfiguration)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        /// <summary>
        /// Only the locked view context is registered, under IViewContext and ExternallyOwned, so
        /// the child's scope does not dispose it.
        /// </summary>
        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            builder.RegisterInstance(_childViewContext)
                   .As<IViewContext>()
                   .ExternallyOwned();
        }
    }
}
