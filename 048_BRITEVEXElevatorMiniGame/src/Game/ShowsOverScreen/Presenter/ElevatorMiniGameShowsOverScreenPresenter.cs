/*
 * Shows the "shows over" modal and turns the player's choice into an ElevatorMiniGameActionResult.
 * Initialization resolves the popup, attaches a rewards layout child presenter, fills in the act
 * description, subscribes to the popup's events, and then shows it modally in a child view
 * context. Closing the popup completes with KeepPlaying. Collect confirms the game's end, handles
 * rewards, plays the coins animation in that order, and then completes with Exit. A failure in
 * either chain shows the error presenter and completes with Nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Presenter
{
    internal class ElevatorMiniGameShowsOverScreenPresenter: PresenterBase<ElevatorMiniGameActionResult>
    {
        private readonly IElevatorMiniGameShowsOverScreenInteractor _interactor;
        private readonly IElevatorShowOverViewResolver _viewResolver;
        private readonly IViewContext _viewContext;
        private readonly IShowCoinsFlyFixedAnimationCommand _showCoinsFlyFixedAnimationCommand;
        private readonly IElevatorMiniGameAnalytics _analytics;

        /// <summary>
        /// Assigned in InitializeView and null before that, which Subscribe and Unsubscribe check
        /// for.
        /// </summary>
        private IElevatorShowOverPopup _showOverPopup;

        public ElevatorMiniGameShowsOverScreenPresenter(
            IElevatorMiniGameShowsOverScreenInteractor interactor,
            IElevatorShowOverViewResolver viewResolver,
            IViewContext viewContext,
            IShowCoinsFlyFixedAnimationCommand showCoinsFlyFixedAnimationCommand, 
            IElevatorMiniGameAnalytics analytics)
        {
            _interactor = interactor;
            _viewResolver = viewResolver;
            _viewContext = viewContext;
            _showCoinsFlyFixedAnimationCommand = showCoinsFlyFixedAnimationCommand;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            // InitializeView must finish before ShowPopup, because ShowPopup displays
            // _showOverPopup.
            Observable.FromAsync(InitializeView)
                      .Then(ShowPopup, DisposeToken)
                      .Catch(ShowError, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Detaches the popup handlers so that later popup events no longer reach a disposed
            // presenter.
            Unsubscribe();
        }

        private Task<Unit> InitializeView()
        {
            _showOverPopup = _viewResolver.Resolve();
            AddLayout(_showOverPopup);
            // Produces text such as "3/5" from the interactor's level values.
            _showOverPopup.SetDescription(_interactor.ActDescription);
            Subscribe();
            return Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> AddLayout(IElevatorShowOverPopup popup)
        {
            // Registers the popup as ILayoutRewardsComponentHolder in the child's scope, so the
            // rewards presenter fills this popup. The child is not awaited.
            AddChild<ElevatorLayoutRewardsComponentPresenter>(c =>
            {
                c.RegisterInstance(popup)
                 .As<ILayoutRewardsComponentHolder>();
            });

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowPopup()
        {
            // The child view context is disposed once the awaited ShowModal returns.
            using (var childViewContext = _viewContext.CreateChild(CancellationToken.None))
            {
                await childViewContext.ShowModal(_showOverPopup, DisposeToken);
            }

            return Unit.Nothing;
        }

        private void OnKeepPlayingClicked(OperationResult<Unit> operationResult)
        {
            // Any Closed event counts as keep playing, and its operation result is not read.
            _analytics.LogGrabAndGoKeepPlaying("GrabAndGoShowsOver");
            Complete(ElevatorMiniGameActionResult.KeepPlaying);
        }

        private void OnCollectClicked()
        {
            // Unsubscribing and disabling close stop a second Collect click, or a close during the
            // async chain, from starting another flow or completing with KeepPlaying.
            Unsubscribe();
            _showOverPopup.DisableCloseBtn();

            // Confirmation runs before HandleRewards, and the coins animation runs only after both
            // have succeeded.
            Observable.FromAsync(() => _interactor.EndGameConfirmation())
                      .Then(() => _interactor.HandleRewards(), DisposeToken)
                      .Then(ShowCoinsAnim, DisposeToken)
                      .Then(() => Complete(ElevatorMiniGameActionResult.Exit), DisposeToken)
                      .Catch(ShowError, DisposeToken);
        }

        private async Task<Unit> ShowCoinsAnim()
        {
            // Skips the animation when the coins amount is insignificant, for example 0 when there
            // is no coins reward.
            if (!SF.Common.Utils.TypeExtensions.IsInsignificant(_interactor.CoinsReward))
            {
                await _showCoinsFlyFixedAnimationCommand.Execute(
                    new CoinsFlyFixedAnimationParameters(_showOverPopup.CoinsTarget, _interactor.CoinsReward));
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowError(Exception exception)
        {
            // Waits for the error presenter to finish before completing with Nothing.
            await AddChild<ErrorPresenter, Exception>(exception).Observe()
                                                                .Then(() => Complete(ElevatorMiniGameActionResult.Nothing), DisposeToken);
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            if (_showOverPopup == null)
                return;

            _showOverPopup.Closed += OnKeepPlayingClicked;
            _showOverPopup.CollectClicked += OnCollectClicked;
        }

        private void Unsubscribe()
        {
            if (_showOverPopup == null)
                return;

            _showOverPopup.Closed -= OnKeepPlayingClicked;
            _showOverPopup.CollectClicked -= OnCollectClicked;
        }
    }
}
