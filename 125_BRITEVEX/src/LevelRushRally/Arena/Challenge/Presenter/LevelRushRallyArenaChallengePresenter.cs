/*
 * Shows the arena challenge popup. Setup fetches the popup's partial view from the composed view
 * manager and fills it with the current milestone's data, then ShowPopup transits to it and starts
 * two countdowns. For 2.7 s the reach level and remaining time count up from zero each frame, then
 * snap to their final values. After 7 s, or on a close click, the next milestone is started and
 * the presenter completes with true. A failure in either step completes it with false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using static SF.Common.TaskExtensions;
using SF.Common.Time;
using SF.Common.Tools;
using SF.Common.Utils;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.Arena.Challenge.Interactor;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.Viper.Extensions.Timer.View;
using Unit = Monosyne.Unit;

namespace BRITEVEX.LevelRushRally.Arena.Challenge.Presenter
{
    public class LevelRushRallyArenaChallengePresenter : PresenterBase<bool>
    {
        /// <summary>
        /// Both times are counted from the moment the transition to the popup finishes; the close
        /// timer outlasts the animation, so the final values stay on screen for about 4.3 s before
        /// the automatic close.
        /// </summary>
        private const int TimeToEndMs = 7000;
        private const int TimeToAnimateMs = 2700;
        
        private readonly ILevelRushRallyComposedViewManager _composedViewManager;
        private readonly ILevelRushRallyArenaChallengeInteractor _interactor;
        private readonly ILevelRushRallyMilestoneViewFactory _milestoneViewFactory;
        private readonly ICountDownTimer _closeTimer;
        private readonly ICountDownTimer _animationTimer;
        private ILevelRushRallyArenaChallengeView _view;
        private LevelRushRally.Common.Model.LevelRushRallyChallengeState _currentChallenge;
        private DateTime _animationExpirationTime;
        private ILevelRushRallyArenaMilestoneView _milestoneView;

        private readonly bool _defaultShowing;

        public LevelRushRallyArenaChallengePresenter(
            ILevelRushRallyArenaChallengeInteractor interactor,
            ILevelRushRallyComposedViewManager composedViewManager,
            ILevelRushRallyMilestoneViewFactory milestoneViewFactory,
            ICountDownTimer closeTimer,
            ICountDownTimer animationTimer,
            bool defaultShowing = true)
        {
            _composedViewManager = composedViewManager;
            _interactor = interactor;
            _milestoneViewFactory = milestoneViewFactory;
            _closeTimer = closeTimer;
            _animationTimer = animationTimer;
            _defaultShowing = defaultShowing;
        }

        /// <summary>
        /// Setup and ShowPopup are chained without being awaited, so initialization returns at
        /// once; both steps take DisposeToken, and any exception goes to OnException.
        /// </summary>
        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(Setup)
                .Then(ShowPopup, DisposeToken)
                .Catch(OnException, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
            // Both timers are stopped first so neither keeps counting during teardown.
            _closeTimer.Stop();
            _animationTimer.Stop();
            
            // Unsubscribe uses _view, which stays null if Setup did not assign the view before
            // disposal.
            Unsubscribe();
        }
        
        private void StartNextMilestoneFlow()
        {
            // Failures in starting the next milestone are caught and ignored, and the presenter
            // completes with true at once, without waiting for that call.
            Observable
                .FromAsync(() => _interactor.StartNextMilestone()) 
                .Catch(e=>
                {
                }, Unit.Nothing, DisposeToken);
            Complete(true);
        }

       
        private async Task<Unit> Setup()
        {
            _view = await _composedViewManager.GetPartialView<ILevelRushRallyArenaChallengeView>(DisposeToken);
            // The presenter may have completed while the view was being awaited; in that case it
            // stops before reading the challenge state.
            if(Completed)
                return Unit.Nothing;

            _currentChallenge = _interactor.GetCurrentChallenge();
            
            // Handlers are attached here, before the view is filled and shown, so once _view is
            // assigned Unsubscribe in OnDispose removes a matching set.
            Subscribe();

            // The count-up animation starts from level 0 and a zero timer; the real values appear
            // only as the animation runs.
            var reachLevel = 0.ToString();
            var milestoneTime = GetMilestoneTime(TimeSpan.Zero);
            var boosterMultiplier = _currentChallenge.CurrentMilestone.XpBooster.Multiplier.ToString();
            var boosterTime = _currentChallenge.CurrentMilestone.XpBooster.DurationInMinutes.ToString();
            var milestoneViewResult = await _milestoneViewFactory.CreateMilestoneView(_currentChallenge.ChallengeConfigId,
                _currentChallenge.CurrentMilestone.Index, DisposeToken, isFromPreviousMilestone: false);
            _milestoneView = milestoneViewResult.View;

            if (Completed)
                return Unit.Nothing;
            
            var data = new LevelRushRallyArenaChallengeViewData(reachLevel,  _milestoneView, milestoneTime, boosterMultiplier, boosterTime);
            
            _view.SetData(data);
            
            return Unit.Nothing;
        }

        private async Task<Unit> ShowPopup()
        {
            // Timers start only after the transition finishes, so the animation and the automatic
            // close are measured from when the popup is on screen.
            await _composedViewManager.TransitTo(_view, DisposeToken);
            if(Completed)
                return Unit.Nothing;

            SetupCloseTimer();
            SetupAnimationTimer();
            _milestoneView.ArenaChallengeState();

            // Example: a booster of 30 minutes is shown as active, while one of 0 minutes or less
            // is hidden.
            var isBoosterActive = _currentChallenge.CurrentMilestone.XpBooster.DurationInMinutes > 0;
            _view.SetBoosterActive(isBoosterActive);


            return Unit.Nothing;
        }

        private static string GetMilestoneTime(TimeSpan timeToEnd)
        {
            // The span passes through float milliseconds and back to ticks, then
            // TimeFormatter.FormatTimeToEnd formats it with the minutes and seconds pattern.
            var floatMilliseconds = Convert.ToSingle(timeToEnd.TotalMilliseconds);
            
            var formatParams = new FormatTimeParameters.Builder()
                .WithTimeFormat("mm\\:ss")
                .Build();
            var formatter = new LevelRushRallyEndTimeFormatter(formatParams);
            return formatter.FormatTime(TimeSpan.FromMilliseconds(floatMilliseconds).Ticks);

        }

        private void SetupCloseTimer()
        {
            var targetTime = _interactor.UtcNow() + TimeSpan.FromMilliseconds(TimeToEndMs);

            _closeTimer.ResetAndStart(targetTime);
        }

        private void SetupAnimationTimer()
        {
            _animationExpirationTime = _interactor.UtcNow() + TimeSpan.FromMilliseconds(TimeToAnimateMs);

            _animationTimer.ResetAndStart(_animationExpirationTime);
        }

        private void Subscribe()
        {
            _closeTimer.Expire += OnCloseTimerExpired;
            _view.FrameUpdated += OnUpdateAnimation;
            _view.CloseClicked += OnCloseClicked;
            _animationTimer.Expire += OnAnimationTimerExpired;
        }

        private void Unsubscribe()
        {
            _closeTimer.Expire -= OnCloseTimerExpired;
            if (_view != null)
            {
                _view.FrameUpdated -= OnUpdateAnimation;
                _view.CloseClicked -= OnCloseClicked;
            }
            _animationTimer.Expire -= OnAnimationTimerExpired;
        }

        private void OnCloseClicked()
        {
            StartNextMilestoneFlow();
        }

        private void OnCloseTimerExpired()
        {
            _closeTimer.Stop();
            StartNextMilestoneFlow();
        }

        private void OnUpdateAnimation(float dt)
        {
            var timeToEnd = _animationExpirationTime - _interactor.UtcNow();
            // Progress runs from 0 to 1 over the 2700 ms. With 1350 ms left, lerp is 1 - 1350/2700
            // = 0.5, so a milestone with FinishLevel 20 shows level 10 and a 10-minute time left
            // shows 05:00.
            var lerpValue = 1 - timeToEnd.TotalMilliseconds/TimeToAnimateMs;
            // Clamping keeps the values in range for frames before the timer started or after it
            // expired.
            if (lerpValue < 0) lerpValue = 0;
            if (lerpValue > 1) lerpValue = 1;
            var timeValue = GetMilestoneTime(TimeSpan.FromMilliseconds(lerpValue * _interactor.TimeToEnd().TotalMilliseconds));
            // The cast truncates, so during the count-up the level reaches FinishLevel only when
            // lerp is exactly 1; OnAnimationTimerExpired then sets the final level directly.
            var reachLevelValue = (int)(lerpValue*_currentChallenge.CurrentMilestone.FinishLevel);
            var levelValue = reachLevelValue.ToString();
            
            _view.SetTimer(timeValue);
            _view.SetReachLevel(levelValue);
        }

        private void OnAnimationTimerExpired()
        {
            // Detaching the frame handler stops the count-up, so the next frame does not overwrite
            // these final values.
            _view.FrameUpdated -= OnUpdateAnimation;
            var timeValue = GetMilestoneTime(_interactor.TimeToEnd());
            var level = _currentChallenge.CurrentMilestone.FinishLevel.ToString();
            _view.SetTimer(timeValue);
            _view.SetReachLevel(level);
        }
        
        private Task<Unit> OnException(Exception ex)
        {
            this.Complete(false);
            return Task.FromResult(Unit.Nothing);
        }
    }

    /// <summary>
    /// Adapts TimeFormatter.FormatTimeToEnd to ITimeFormatter, applying the stored format
    /// parameters to a tick count.
    /// </summary>
    public class LevelRushRallyEndTimeFormatter : ITimeFormatter
    {
        private readonly FormatTimeParameters _timerFormatParameters;
        
        public LevelRushRallyEndTimeFormatter(FormatTimeParameters timerFormatParameters)
        {
            _timerFormatParameters = timerFormatParameters;
        }
        
        public string FormatTime(long timeValue)
        {
            return TimeFormatter.FormatTimeToEnd(timeValue, _timerFormatParameters);
        }
    }
}
