/*
 * Shows the store bonus entry and its cooldown countdown. When the view reports a bonus model that
 * exists and is not on cooldown, the reward is shown and a click is awaited. The click detaches
 * its handler and runs the collect command. If the command's flag is true, the bonus is hidden and
 * a countdown starts that redraws whenever the minute changes. If the flag is false, the click
 * handler is attached again so the user can retry.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Commands;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;

namespace BRITEVEX.SlotoStore.Presenter.Tiles
{
    /// <summary>
    /// No Interface here because it is not intended to be part of SlotoStorePresenterFactory
    /// </summary>
    public class SlotoStoreStoreBonusItemPresenter : PresenterBase<ISlotoStoreStoreBonusContentView>
    {
        private readonly ICountDownTimer _countDownTimer;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Minutes component last drawn; ticks that would not change it are skipped.
        /// </summary>
        private int _countMinutes;

        public SlotoStoreStoreBonusItemPresenter(PresenterParameters parameters,
            ICountDownTimer countDownTimer,
            ICommandFactory commandFactory)
            : base(parameters)
        {
            _countDownTimer = countDownTimer;
            _commandFactory = commandFactory;

            // Subscribed in the constructor, so any model the view raises from then on reaches
            // this presenter.
            View.OnStoreBonusModelReceive += ViewOnModelUpdated;
        }

        private async Task UpdateStoreBonusTimer()
        {
            // The command returns a flag and a number of seconds. The countdown starts only when
            // the flag is true.
            var timeLeft = await _commandFactory.Get<CollectStoreBonusCommand>().Execute();
            if (!timeLeft.Key)
            {
                View.OnBuyButtonClicked += OnBuyButtonClicked;
                return;
            }

            View.HideStoreBonus();

            // Resetting to -1 makes the first tick always redraw the countdown text.
            _countMinutes = -1;
            _countDownTimer.Tick += OnTimerUpdate;
            // A value of 90 sets the end to the current UTC time plus one and a half minutes.
            _countDownTimer.Reset(DateTime.UtcNow + TimeSpan.FromSeconds(timeLeft.Value));
            _countDownTimer.Start();
        }

        protected override void OnViewDispose()
        {
            View.OnBuyButtonClicked -= OnBuyButtonClicked;
            View.OnStoreBonusModelReceive -= ViewOnModelUpdated;
            _countDownTimer.Tick -= OnTimerUpdate;
            _countDownTimer.Dispose();
            base.OnViewDispose();
        }

        private void OnTimerUpdate(TimeSpan timeToNext)
        {
            // Compares only the Minutes component (0 to 59), not the total. A tick at 1:05:40 that
            // follows one at 1:05:59 is therefore skipped.
            if (timeToNext.Minutes == _countMinutes)
            {
                return;
            }

            // The view's three text templates go to the format command, which builds the text from
            // the remaining time.
            var format = _commandFactory.Get<FormatTimeToNextBonusTextCommand>()
                .Execute(
                    timeToNext,
                    View.TimerTextHoursMinutes,
                    View.TimerTextHours,
                    View.TimerTextMinutes);

            View.UpdateCountDownTimer(format);
            _countMinutes = timeToNext.Minutes;
        }

        private void ViewOnModelUpdated(SlotoStoreStoreBonusModel storeBonusModel)
        {
            // The shared Empty instance is matched by reference. Either that instance or a model
            // on cooldown leaves the view as it is.
            if (ReferenceEquals(storeBonusModel, SlotoStoreStoreBonusModel.Empty) || 
                storeBonusModel.IsBonusOnCooldown)
            {
                return;
            }
            
            View.OnBuyButtonClicked += OnBuyButtonClicked;
            View.ShowStoreBonus(storeBonusModel.CoinRewardAmount);
        }

        private void OnBuyButtonClicked()
        {
            // Detaching before the collect runs stops repeated clicks from starting several
            // collect commands while one is pending.
            View.OnBuyButtonClicked -= OnBuyButtonClicked;
            UpdateStoreBonusTimer();
        }
    }
}
