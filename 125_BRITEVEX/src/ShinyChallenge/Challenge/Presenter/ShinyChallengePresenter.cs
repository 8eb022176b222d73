/*
 * Runs the main challenge screen. OnInitialize subscribes to the view's button and card events,
 * tracks entry and adds the header router. It sets the mini-game button, with a timer child while
 * the cooldown runs, and adds the cards presenter. It then shows the view, and the presenter
 * completes once the view context's Show task finishes. After the cards presenter's
 * initialization, which includes the card animations, a win router is added; a true result
 * completes the presenter. The get-cards button launches either the elevator mini game or the
 * puzzle-card restore-then-start flow through the command proxy. Failures are routed to an
 * ErrorPresenter that completes the screen when it ends.
 */
using Autofac;
using EventBus.Extensions.Commands;
using Monosyne;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.ElevatorMiniGame.Api;
using BRITEVEX.ElevatorMiniGame.Api.Constants;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.SlotoCardsV2.API.Card.Info;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.ShinyChallenge.Challenge.Interactor;
using BRITEVEX.ShinyChallenge.Challenge.View;
using BRITEVEX.ShinyChallenge.Cards.Presenter;
using BRITEVEX.ShinyChallenge.Analytics;
using BRITEVEX.ShinyChallenge.Header.Common.Presenter;
using BRITEVEX.ShinyChallenge.Timer.Presenter;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.API.HeroGame.Context;
using BRITEVEX.ShinyChallenge.Winning.Presenter;
using Monosyne.Scene.V3;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common;

namespace BRITEVEX.ShinyChallenge.Challenge.Presenter
{
    internal class ShinyChallengePresenter : PresenterBase
    {
        #region Private Fields

        private readonly IViewContext _viewContext;

        private readonly IShinyChallengeView _shinyChallengeView;

        private readonly IShinyChallengeInteractor _interactor;

        private readonly GenericCommandProxy _commandProxy;

        private readonly IDateTimeService _dateTimeService;

        private readonly IShinyChallengeAnalytics _shinyChallengeAnalytics;

        #endregion

        #region Constructor

        public ShinyChallengePresenter(IViewContext viewContext,
            IShinyChallengeView shinyChallengeView,
            IShinyChallengeInteractor interactor,
            GenericCommandProxy commandProxy,
            IDateTimeService dateTimeService,
            IShinyChallengeAnalytics shinyChallengeAnalytics)
        {
            _viewContext = viewContext;
            _shinyChallengeView = shinyChallengeView;
            _interactor = interactor;
            _commandProxy = commandProxy;
            _dateTimeService = dateTimeService;
            _shinyChallengeAnalytics = shinyChallengeAnalytics;
        }

        #endregion

        #region Overriden Members

        /// <summary>
        /// Returns at once; showing the view and the win flow continue through the chained
        /// continuations.
        /// </summary>
        protected override Task OnInitialize()
        {
            Subscribe();

            _shinyChallengeAnalytics.TrackEnterShinyCollection();
            AddChild<ShinyChallengeHeaderRouter>();
            ShowMiniGameButton();

            ShinyChallengeCardsPresenter cardsPresenter = AddChild<ShinyChallengeCardsPresenter>();

            _shinyChallengeView.PlayBackgroundSound();

            _viewContext.Show(_shinyChallengeView, DisposeToken)
                .Then(Complete, DisposeToken);

            // The win router waits for the cards presenter, so the win result is only evaluated
            // after the cards have animated.
            cardsPresenter.ObserveInitialize().Then(ShowWinPresenter, DisposeToken);

            // An archived regular album disables the info button.
            if (_interactor.IsRegularAlbumArchived)
            {
                _shinyChallengeView.DisableInfoButton();
            }

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        #endregion

        #region Private Methods

        private void ShowMiniGameButton()
        {
            bool miniGameAvailable = _interactor.IsMiniGameAvailable();
            // The button is hidden when the game is unavailable.
            _shinyChallengeView.SetMiniGameButtonVisibility(miniGameAvailable);

            if (miniGameAvailable)
            {
                DateTime cooldownExpiration = _interactor.GetCooldownExpiration();

                // A timer child is added only while the cooldown expiration is still after the
                // current UTC time.
                if (cooldownExpiration > _dateTimeService.UtcNow())
                {
                    ShinyChallengeTimerPresenter.Parameters timerInputParams =
                        new ShinyChallengeTimerPresenter.Parameters(cooldownExpiration);
                    AddChild<ShinyChallengeTimerPresenter, ShinyChallengeTimerPresenter.Parameters>(timerInputParams);
                }
            }
        }

        private Task<object> PlayNewShinyMiniGame(int heroId)
        {
            PuzzleGameContext parameters = new PuzzleGameContext(_viewContext, heroId, "ShinyCollection",
                DisposeToken);
            return _commandProxy.Execute("BRITEVEX.PuzzleCardGame", "ActivateAndStartPuzzleCardGame", parameters);
        }

        private Task<object> RestoreAndPlayShinyMiniGame()
        {
            HeroGameRestoreParameters parameters =
                new HeroGameRestoreParameters(_interactor.GetHeroGameId(), _viewContext, DisposeToken);
            return _commandProxy.Execute("BRITEVEX.PuzzleCardGame", "HeroGameRestore", parameters);
        }

        private async Task<Unit> PlayElevatorMiniGame(int heroId)
        {
            // The view context stays locked for the whole elevator command and is released by the
            // using block on completion or on an exception. The lock wait uses
            // CancellationToken.None, so disposing the presenter does not cancel it.
            using (IViewContext viewContext = await _viewContext.Lock(CancellationToken.None))
            {
                ElevatorMiniGamePlayParameters parameters = new ElevatorMiniGamePlayParameters(viewContext.Id, heroId,
                    _interactor.GetHeroGameType(), "ShinyCollection", ElevatorMiniGamePlayMode.HeroActivation);
                await _commandProxy.Execute("BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame", parameters);
            }

            return Unit.Nothing;
        }

        private void OnGetCardsButtonClicked()
        {
            // Clicks are ignored while the mini game is unavailable.
            if (!_interactor.IsMiniGameAvailable())
            {
                return;
            }

            // Detaches all view events before launching, so further clicks are ignored. Nothing
            // here re-subscribes them, and the flow ends with Complete or the error path.
            Unsubscribe();
            _shinyChallengeAnalytics.TrackGetShinyCardsClick();
            _shinyChallengeView.StopBackgroundSound();
            int heroId = _interactor.GetHeroGameId();

            // Hero ids in SupportedHeroIds launch the elevator game; any other id goes through the
            // puzzle-card commands.
            if (ElevatorMiniGameHeroId.SupportedHeroIds.Contains(heroId))
            {
                Observable.FromAsync(() => PlayElevatorMiniGame(heroId))
                    .Then(x => Complete(), DisposeToken)
                    .Catch(OnError, Unit.Nothing, DisposeToken);
            }
            else
            {
                // The puzzle flow first restores the stored hero game and then starts a new one
                // with the same hero id. A failure at any step goes to OnError instead of
                // Complete.
                Observable.FromAsync(RestoreAndPlayShinyMiniGame)
                    .Then(x => PlayNewShinyMiniGame(heroId), DisposeToken)
                    .Then(x => Complete(), DisposeToken)
                    .Catch(OnError, Unit.Nothing, DisposeToken);
            }
        }

        /// <summary>
        /// Errors from the feature-info command are swallowed by the empty handler, so the screen
        /// stays open.
        /// </summary>
        private async void OnInfoButtonClicked()
        {
            FeatureInfoContext parameters = new FeatureInfoContext(_viewContext, "shiny_collection");

            await _commandProxy.Execute("BRITEVEX.FeatureInfo", "OpenFeatureInfo", parameters)
                .Catch(ex => {}, Unit.Nothing, DisposeToken);
        }

        private void ShowWinPresenter()
        {
            AddChild<ShinyChallengeWinRouter>()
                .ObserveWithResult()
                .Then(HandleWinPresenterResult, DisposeToken);
        }

        private void HandleWinPresenterResult(bool hasWin)
        {
            // A false result leaves the challenge screen open.
            if (hasWin)
            {
                Complete();
            }
        }

        private void OnError(Exception ex)
        {
            // The presenter completes once the error presenter finishes.
            AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _shinyChallengeView.InfoButtonClicked += OnInfoButtonClicked;
            _shinyChallengeView.GetCardsButtonClicked += OnGetCardsButtonClicked;
            _shinyChallengeView.CardClicked += OnCardClicked;
        }

        private void Unsubscribe()
        {
            _shinyChallengeView.InfoButtonClicked -= OnInfoButtonClicked;
            _shinyChallengeView.GetCardsButtonClicked -= OnGetCardsButtonClicked;
            _shinyChallengeView.CardClicked -= OnCardClicked;
        }

        private void OnCardClicked(int cardId)
        {
            // A failure to open the card info goes to OnError, which ends the challenge screen.
            Observable
                .FromAsync(() =>
                    _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowCardInfo",
                        new ShowCardInfoContext(_interactor.AlbumId, cardId, _viewContext)))
                .Catch(OnError, Unit.Nothing, DisposeToken);
        }

        #endregion
    }
}
