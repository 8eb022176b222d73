/*
 * Runs the mini-game's screen sequence as a presenter. On initialization it picks a fresh play
 * path or a restore path from PlayMode. It chains child presenters with Then, so each step starts
 * only after the previous one finishes: loading, the recovery popup on restore, the intro or
 * finalize-loading, then the picking screen. The locked view context is shared state:
 * LockViewContext acquires it, the intro and picking-screen child scopes receive it, and it is
 * released both when the flow ends and on dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Intro.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Router.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ViperSetupHelpers;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.Router
{
    internal class ElevatorMiniGameRouter : PresenterBase
    {
        private readonly ElevatorMiniGameInfo _gameInfo;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameRouterInteractor _interactor;

        private static readonly Logger Log = LogManager.Default.GetLogger<ElevatorMiniGameRouter>();
        /// <summary>
        /// Null until LockViewContext succeeds, and null again after ReleaseViewContext.
        /// </summary>
        private IViewContext _lockedViewContext;

        public ElevatorMiniGameRouter(ElevatorMiniGameInfo gameInfo, 
                                        IViewContext viewContext, 
                                        IElevatorMiniGameRouterInteractor interactor)
        {
            _gameInfo = gameInfo;
            _viewContext = viewContext;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Errors are logged and swallowed so the router still completes and still releases
            // the view context on failure.
            PlayGame(_gameInfo)
                .Catch(ex =>
                        {
                            Log.Warn("Mini-game flow failed: " + ex);
                        }, Unit.Nothing, DisposeToken)
                .Then(_ => Complete(), DisposeToken)
                .Finally(ReleaseViewContext);

            // Returns a completed task at once, so initialization does not wait for the game flow,
            // which keeps running on its own chain.
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Also releases the lock here, in case the presenter is disposed while the flow is
            // still running and before Finally has run.
            ReleaseViewContext();
        }

        private Task<Unit> PlayGame(ElevatorMiniGameInfo gameInfo)
        {
            // The Play mode starts fresh; every other mode goes through the restore path, which
            // may show the recovery popup.
            return gameInfo.PlayMode == ElevatorMiniGamePlayMode.Play
                       ? Play()
                       : Restore();
        }

        private Task<Unit> Play()
        {
            // On a fresh game the view context is locked only after loading succeeds. Restore
            // locks it first, before the recovery popup is loaded.
            return LoadingGame()
                  .Then(x => LockViewContext(), DisposeToken)
                  .Then(x => ShowIntro(), DisposeToken)
                  .Then(x => ShowPickingScreen(), DisposeToken);
        }

        private Task<Unit> Restore()
        {
            return LockViewContext()
                  .Then(x => LoadRecoveryPopup(), DisposeToken)
                  .Then(x => ShowRecoveryPopup(_gameInfo), DisposeToken)
                  .Then(x => LoadingGame(), DisposeToken)
                  .Then(x => ShowIntro(), DisposeToken)
                  .Then(x => ShowPickingScreen(), DisposeToken);
        }

        private async Task<Unit> LoadingGame()
        {
            if (!await AddChild<ElevatorMiniGameLoadingPresenter, ElevatorMiniGameInfo>(_gameInfo)
                    .ObserveWithResult())
            {
                Log.Warn("Mini-game were not loaded.");
                // Ends the router early but returns normally instead of throwing, so the Catch in
                // OnInitialize does not fire for this case.
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowIntro()
        {
            // NeedShowIntro is true only at level 0. At any later level the intro is skipped and
            // the finalize-loading presenter runs instead.
            if (!_interactor.NeedShowIntro)
            {
                return await FinalizeLoading();
            }

            // The intro's child scope receives the locked view context through ScopeConfiguration.
            if(!await AddChild<ElevatorMiniGameIntroPresenter>(b => ScopeConfiguration(b, _lockedViewContext))
                .ObserveWithResult())
            {
                Log.Warn("Assets for Mini-game were not loaded.");
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowPickingScreen()
        {
            await AddChild<ElevatorMiniGamePresenter>(b => ScopeConfiguration(b, _lockedViewContext))
                .Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> ShowRecoveryPopup(ElevatorMiniGameInfo gameInfo)
        {
            // && binds tighter than ||, so Restore mode always shows the popup, and Grab mode
            // shows it only past level 0. For example, Grab at level 0 skips it.
            if (gameInfo.PlayMode == ElevatorMiniGamePlayMode.Restore
                || gameInfo.PlayMode == ElevatorMiniGamePlayMode.Grab && _interactor.CurrentGameLevel > 0)
            {
                await AddChild<ElevatorMiniGameRecoveryPopupPresenter>()
                    .Observe();
                return Unit.Nothing;
            }
            return Unit.Nothing;
        }

        private async Task<Unit> FinalizeLoading()
        {
            if (!await AddChild<ElevatorMiniGameFinalizeLoadingPresenter>()
                 .ObserveWithResult())
            {
                Log.Warn("Mini-game were not loaded.");
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> LockViewContext()
        {
            // With a dead view context the router completes without locking, and
            // _lockedViewContext stays null.
            if (!_viewContext.IsAlive)
            {
                Complete();
                return Unit.Nothing;
            }
            _lockedViewContext = await _viewContext.Lock(DisposeToken);

            return Unit.Nothing;
        }

        private void ReleaseViewContext()
        {
            // The null check lets this run twice, from Finally and from OnDispose, with the second
            // call doing nothing.
            _lockedViewContext?.Dispose();
            _lockedViewContext = null;
        }

        private async Task<Unit> LoadRecoveryPopup()
        {
            if (!await AddChild<ElevatorMiniGameRecoveryPopupLoadingPresenter, ElevatorMiniGameInfo>(_gameInfo)
                    .ObserveWithResult())
            {
                Log.Warn("Mini-game were not loaded.");
                Complete();
            }

            return Unit.Nothing;
        }

        private void ScopeConfiguration(ContainerBuilder builder, IViewContext viewContext)
        {
            // ExternallyOwned keeps the child scope from disposing the locked context when the
            // scope ends. The router releases it itself in ReleaseViewContext.
            builder.RegisterInstance(viewContext)
                   .As<IViewContext>()
                   .ExternallyOwned();
            // Also registers the play views for the hero given in the game info.
            BRITEVEX.ElevatorMiniGame.Game.Bootstrap.ElevatorMiniGamePlayScopeConfiguration.ConfigureViews(builder,
                _gameInfo.HeroId);
        }
    }
}
