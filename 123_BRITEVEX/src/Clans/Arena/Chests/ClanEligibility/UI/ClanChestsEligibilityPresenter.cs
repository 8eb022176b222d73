/*
 * Drives the eligibility popup from one model. On construction it wires the view's events, creates
 * a countdown to the model's cycle end, and builds the time format from the view's art text. Every
 * frame pulse ticks the countdown, and each tick rewrites the timer text. When the countdown ends,
 * the frame handler is removed and the text switches to the view's claim-now label. When the scene
 * signals the start of counting, the points text counts up from 0 to the model's points over 2500
 * ms with the counter sound on. All subscriptions are removed when the view is disposed.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI
{
    public class ClanChestsEligibilityPresenter : PresenterBase<IClanChestsEligibilityPopup>
    {
        public event Action GoToRewardClicked = delegate { };
        
        private Countdown _countdownTimer;

        private readonly ClanChestsEligibilityModel _model;
        private readonly Game _game;
        private readonly IAnimatorFactory _animatorFactory;
        private readonly ICountdownFactory _countdownFactory;
        /// <summary>
        /// Holds Empty until InitializeTimeFormats replaces it at the end of the constructor.
        /// </summary>
        private FormatTimeParameters _formatTime = FormatTimeParameters.Empty;
        
        private const int AnimateWinAmountFrom = 0;
        private const int ClanPointsAnimationDurationMs = 2500;
        
        public ClanChestsEligibilityPresenter(PresenterParameters parameters, 
            ClanChestsEligibilityModel model,
            Game game,
            IAnimatorFactory animatorFactory,
            ICountdownFactory countdownFactory) : base(parameters)
        {
            _model = model;
            _game = game;
            _animatorFactory = animatorFactory;
            _countdownFactory = countdownFactory;

            Subscribe();
            InitializeTimer();
            InitializeTimeFormats();
        }

        public void ClosePopup()
        {
            View.ClosePopup();
        }

        public void EnableRewardButton()
        {
            View.EnableRewardButton();
        }

        private void InitializeTimer()
        {
            // The expiry is fixed once; the lambda works out the time left from the current UTC
            // time on each call, so if the cycle ends in 90 seconds it returns 90 seconds.
            var expireUtc = _model.CycleEndTimestampMs.ToDateTime();
            _countdownTimer = _countdownFactory.Create(() => expireUtc - DateTime.UtcNow, UpdateTimeLeft, OnTimerEnd);
        }

        private void Subscribe()
        {
            View.CloseClicked += View.ClosePopup;
            View.RewardClicked += RewardClickedHandler;
            // The count-up is started by the scene's "counting_start" event, not by the
            // constructor.
            View.StartCountingAnimation += UpdateClanEligiblePointsText;
            _game.FramePulse.FramePulsate += PulseChanging;
        }

        private void RewardClickedHandler()
        {
            GoToRewardClicked();
        }

        /// <summary>
        /// Each step writes "value / total"; with 1200 points, halfway through the 2500 ms the
        /// value shown is about 600. The sound stops only after the interpolation completes and the
        /// animator is disposed.
        /// </summary>
        private async void UpdateClanEligiblePointsText()
        {
            View.StartCountingClanPointsSound();
            using (var animator = _animatorFactory.Create(_game.FramePulse))
            {
                await animator.LinearInterpolationAsync(ClanPointsAnimationDurationMs,
                    AnimateWinAmountFrom, _model.ClanEligiblePoints, 
                    value => View.UpdateEligibleText(value.ToCommaSeparatedString() + " / " + _model.ClanEligiblePoints.ToCommaSeparatedString()));
            }
            View.StopCountingClanPointsSound();
        }

        private void UpdateTimeLeft(TimeSpan timeLeft)
        {
            // The remaining time is passed as ticks, together with the format built from the
            // view's plural day resolver.
            View.UpdateTimerText(TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, _formatTime));
        }
        
        private void OnTimerEnd()
        {
            // Removing the frame handler stops further countdown updates, so the claim-now text is
            // not overwritten.
            _game.FramePulse.FramePulsate -= PulseChanging;
            View.UpdateTimerText(View.TimerTxtClaimRewardNowText);
        }
        
        private void PulseChanging(float time)
        {
            // The frame time argument is ignored; the countdown works out its own remaining time.
            _countdownTimer.Update();
        }

        private void InitializeTimeFormats()
        {
            _formatTime = new FormatTimeParameters
                .Builder()
                .WithPluralDayResolver(View.TimerTextResolver)
                .WithTimeText(View.TimerTxtClaimRewardInText)
                .Build();
        }

        private void UnSubscribe()
        {
            // Mirrors Subscribe exactly, so each handler added there is removed here.
            View.CloseClicked -= View.ClosePopup;
            View.RewardClicked -= RewardClickedHandler;
            View.StartCountingAnimation -= UpdateClanEligiblePointsText;
            _game.FramePulse.FramePulsate -= PulseChanging;
        }
        
        protected override void OnViewDispose()
        {
            // Handlers are detached before the base disposal continues, so no view or frame events
            // reach a disposed view.
            UnSubscribe();
            base.OnViewDispose();
        }
    }
}
