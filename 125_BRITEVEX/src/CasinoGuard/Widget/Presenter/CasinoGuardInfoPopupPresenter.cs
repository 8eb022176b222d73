/*
 * Drives the challenge info popup. It shows a countdown to the challenge end and the coin prize
 * text built from the rewards, and re-raises the view's info button click as InfoBtnClicked. The
 * constructor reads the view's timer text once as a template. Each one-second tick of a countdown
 * timer then formats the remaining time with that template. OnViewDispose unhooks the tick and
 * button handlers and disposes the timer.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Time;
using SF.Common.Utils;
using Monosyne;
using Monosyne.Ext.TimeSupport;
using Monosyne.Scene.V3;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardInfoPopupPresenter : PresenterBase<ICasinoGuardInfoPopup>
    {
        private readonly CountDownTimer _timer;
        private readonly IDateTimeService _dateTimeService;
        private readonly string _timerTextTemplate;

        public event Action InfoBtnClicked = () => { };

        public CasinoGuardInfoPopupPresenter(PresenterParameters parameters, CasinoGuardChallengeModel model, IDateTimeService dateTimeService, Game game) : base(parameters)
        {
            // Read before SetTimeLeft below writes the timer text, so the template comes from the
            // view's text as it is first shown.
            _timerTextTemplate = View.GetTimerText();
            _dateTimeService = dateTimeService;
            // Created with a default end time; SetTimeLeft resets it to the real end time before
            // starting it.
            _timer = new CountDownTimer(game, dateTimeService, default(DateTime), CountDownMode.Seconds, 1000);

            _timer.Tick += UpdateTimerText;
            
            SetTimeLeft(model.EndTimeUtc);
            SetCoinsReward(model.Rewards);
            View.InfoBtnClicked += OnInfoBtnClicked;
        }
        
        public void ClosePopup()
        {
            View.ClosePopup();
        }
        
        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            _timer.Tick -= UpdateTimerText;
            _timer.Dispose();
            View.InfoBtnClicked -= OnInfoBtnClicked;
        }

        private void UpdateTimerText(TimeSpan timeLeft)
        {
            View.SetTimerText(timeLeft.GetTimerText(_timerTextTemplate));
        }

        private void SetTimeLeft(DateTime endTimeUtc)
        {
            // Writes the remaining time at once, so the popup does not wait for the first tick to
            // show it.
            UpdateTimerText(endTimeUtc - _dateTimeService.UtcNow());
            _timer.Reset(endTimeUtc);
            _timer.Start();
        }

        private void SetCoinsReward(CasinoGuardRewardModel[] rewards)
        {
            var coinPrizeText = rewards.GetCoinPrizeText();
            View.SetCoinPrize(coinPrizeText);
        }

        public void AddRewardIcons(List<AbstractNode>rewards)
        {
            View.AddRewardIcons(rewards);
        }

        private void OnInfoBtnClicked()
        {
            InfoBtnClicked();
        }

        public void ShowInnerCircle()
        {
            View.ShowInnerCircle();
        }
    }
}
