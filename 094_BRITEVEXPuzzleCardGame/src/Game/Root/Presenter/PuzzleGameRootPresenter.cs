/*
 * Presents a puzzle minigame inside a locked child of the given view context. OnInitialize chains
 * three steps on the dispose token: lock the view context, run a loading child presenter that
 * reports whether assets loaded, then start the minigame presenter, or finish at once if loading
 * failed. The locked context is shared with each child through the container and disposed with
 * this presenter.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Root.Presenter
{
    using System;
    using System.Threading.Tasks;
    using ErrorHandling.Presenter;
    using Minigame.Presenter;
    using Minigame.View;
    using Monosyne;
    using SF.Common;
    using SF.Common.UI;
    using Viper;
    using Viper.Extensions;
    using Autofac;    
    using Loading.Presenter;

    public class PuzzleGameRootPresenter : PresenterBase<bool>
    {
        #region Fields

        private readonly IViewContext _viewContext;
        private readonly IPuzzleMinigameViewProvider _viewProvider;
        private IViewContext _childViewContext;
        private IPuzzleMinigameView _view;

        #endregion

        public PuzzleGameRootPresenter(IViewContext viewContext, IPuzzleMinigameViewProvider viewProvider)
        {
            _viewContext = viewContext;
            _viewProvider = viewProvider;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            return WaitForViewContext()
                .Then(vc => LoadAssets(vc), DisposeToken)
                .Then(loaded => StartMinigame(loaded), DisposeToken);
        }

        protected override void OnDispose()
        {
            _childViewContext?.Dispose();
        }

        #endregion


        private async Task<IViewContext> WaitForViewContext()
        {
            _childViewContext = await _viewContext.Lock(DisposeToken);
            return _childViewContext;
        }

        private Task<bool> LoadAssets(IViewContext viewContext)
        {
            // The child resolves the locked context registered in ViewContextConfiguration, and
            // its bool result becomes assetsLoaded.
            return AddChild<PuzzleGameLoadingPresenter>(ViewContextConfiguration)
                .ObserveWithResult();
        }

        private Task<Unit> StartMinigame(bool assetsLoaded)
        {
            _view = _viewProvider.GetCurrentView();
            // A missing view routes to the error presenter, which completes this presenter when it
            // finishes.
            if (_view == null)
            {
                OnException(new Exception("IPuzzleMinigameView is null"));
                return Task.FromResult(Unit.Nothing);
            }            

            if (assetsLoaded)
            {
                AddChild<PuzzleMinigamePresenter>(ViewConfiguration)
                    .Observe()
                    .Then(Complete, DisposeToken);
            }
            else
            {
                Complete();
            }
            
            // Returns at once, so the chain in OnInitialize finishes while the minigame is still
            // running; completion comes from the child presenters.
            return Task.FromResult(Unit.Nothing);
        }

        #region Configurating

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // ExternallyOwned stops the child containers from disposing the locked context, which
            // this presenter disposes itself in OnDispose.
            builder.RegisterInstance(_childViewContext)
                .ExternallyOwned();
        }

        private void ViewConfiguration(ContainerBuilder builder)
        {
            ViewContextConfiguration(builder);

            // The cast to PuzzleMinigameView throws on resolve if the provider returned another
            // IPuzzleMinigameView implementation. The registration is tied to the
            // PuzzleMinigamePresenter scope.
            builder.Register(c => (PuzzleMinigameView)_view)
                .As<IPuzzleMinigameView>()
                .As<IPuzzleMinigameItemsView>()
                .InScopeOf(typeof(PuzzleMinigamePresenter));
        }

        #endregion

        #region ExceptionHandling

        private void OnException(Exception e)
        {
            AddChild<PuzzleGameErrorPresenter>(ViewContextConfiguration)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        #endregion
    }
}
