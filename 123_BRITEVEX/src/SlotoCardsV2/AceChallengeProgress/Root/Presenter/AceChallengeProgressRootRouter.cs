/*
 * Root presenter of the progress feature. It creates a child view context from the id in the
 * context, runs the loading presenter, and shows the milestone popup only if loading reports true.
 * A missing or dead view context ends the router at once. Both children get the child context
 * through ViewContextConfiguration, registered as externally owned so that only this router
 * disposes it, in OnDispose.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Root.Presenter
{
    public class AceChallengeProgressRootRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AceChallengeProgressRootRouter));

        private readonly AceChallengeProgressContext _context;
        private readonly IViewContextProvider _viewContextProvider;

        /// <summary>
        /// Set in OnInitialize; it stays null when the parent context was missing or dead.
        /// </summary>
        private IViewContext _viewContext;

        public AceChallengeProgressRootRouter(AceChallengeProgressContext context, IViewContextProvider viewContextProvider)
        {
            _context = context;
            _viewContextProvider = viewContextProvider;
        }

        protected override Task OnInitialize()
        {
            _viewContext = LoadViewContext(_context.ViewContextId);
            if (_viewContext == null)
            {
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Runs in the background, and Complete is called after the popup closes.
            _ = Loading()
                .Then(ShowAceChallengeProgress, DisposeToken)
                .Then(Complete, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // The null check covers the early exit, where no child context was created.
            _viewContext?.Dispose();
        }

        private Task<bool> Loading()
        {
            // ObserveWithResult gives the bool that the loading presenter passes to Complete.
            return AddChild<AceChallengeProgressLoadingPresenter, AceChallengeProgressContext>(_context, ViewContextConfiguration)
                .ObserveWithResult();
        }

        private async Task<Unit> ShowAceChallengeProgress(bool isLoaded)
        {
            if (!isLoaded)
            {
                // Ends the router without creating the popup presenter.
                Complete();
                return Unit.Nothing;
            }

            await AddChild<AceChallengeMilestoneProgressPresenter>(ViewContextConfiguration).Observe();
            return Unit.Nothing;
        }

        private IViewContext LoadViewContext(string viewContextId)
        {
            // The bool returned by TryGet is ignored; the null check below handles the not-found
            // case.
            _viewContextProvider.TryGet(viewContextId, out var viewContext);
            if (viewContext == null)
            {
                Log.Error("Missing ViewContext!");
                return null;
            }

            if (!viewContext.IsAlive)
            {
                Log.Error("ViewContext is dead!");
                return null;
            }
            // The router works in a child of the found context and disposes only that child.
            return viewContext.CreateChild();
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned stops the children's containers from disposing the shared context
            // when their scopes end.
            builder.RegisterInstance(_viewContext).As<IViewContext>().ExternallyOwned();
        }

        private void ShowError(Exception exception)
        {
            AddChild<ErrorPresenter, Exception>(exception, ViewContextConfiguration).Observe().Then(Complete, DisposeToken);
        }
    }
}
