/*
 * Shows the three prize-pool values on the jackpot panel and keeps them current. SetData applies
 * the lock state for the number of available jackpots, writes the values once and starts a 200 ms
 * looping timer. Each tick asks the repository, per jackpot, for a pending winner or else the
 * current value. While a winner animation runs for a jackpot, its flag stops both value updates
 * and bet-increase animations for that jackpot. Disposing the view stops and drops the timer.
 */
namespace BRITEVEX.AdventuresJackpot.View.Presenter
{
    using Monosyne;
    using Monosyne.Ext;
    using Model;
    using PrizePools;
    using Presenters.Presenter;
    using View.Interface;
    using SF.Common.Utils;

    public class AdventuresJackpotPanelPresenter : PresenterBase<IAdventuresJackpotPanel>
    {
        private readonly IPrizePoolRepository _prizePoolRepository;
        /// <summary>
        /// One flag per prize pool, indexed by the jackpot index 0, 1 or 2.
        /// </summary>
        private readonly bool[] _runningWinnersAnimations = new bool[AdventuresJackpotConfiguration.SupportedPrizePoolsAmount];
        private bool _majorJackpotLocked;
        private bool _grandJackpotLocked;
        private GameTimer _updateTimer;

        public AdventuresJackpotPanelPresenter(PresenterParameters parameters, IPrizePoolRepository prizePoolRepository) : base(parameters)
        {
            _prizePoolRepository = prizePoolRepository;
            _updateTimer = new GameTimer(AdventuresJackpotConfiguration.PrizePoolTickerRefreshInterval, GameTimer.TimerMode.Loop);
        }

        public void SetData(bool isMinimizable, int jackpotsAmount)
        {
            // Locks are applied before the first value write, so a winner animation started by
            // that write reads the current locked state.
            SetJackpotsAmount(jackpotsAmount);
            SetPrizePoolCurrentValues();
            StartPrizePoolTickerTimer();

            View.SetMinimizeButtonVisibility(isMinimizable);

            if (isMinimizable)
            {
                View.ShowPanelFadeIn();
            }
            else
            {
                View.ShowPanelStatic();
            }
        }

        private void StartPrizePoolTickerTimer()
        {
            _updateTimer.Elapsed += OnTimerTick;
            _updateTimer.Start();
        }

        private void OnTimerTick()
        {
            SetPrizePoolCurrentValues();
        }

        private void SetPrizePoolCurrentValues()
        {
            AdventuresJackpotConfiguration.AllJackpots.Each(HandleJackpotTickingById);
        }

        /// <summary>
        /// Because this is async void, the timer does not wait for it, and later ticks can arrive
        /// while ShowWinner is awaited. The flag makes those ticks return early for this index
        /// until the animation finishes.
        /// </summary>
        private async void HandleJackpotTickingById(int index)
        {
            if (_runningWinnersAnimations[index])
            {
                return;
            }

            var winnerInfo = _prizePoolRepository.GetJackpotWinner(index);

            // A pending winner takes priority over the value: the panel shows the name and skips
            // the value update for this tick.
            if (winnerInfo != AdventuresJackpotWinnerModel.Empty)
            {
                _runningWinnersAnimations[index] = true;
                var lockedState = GetJackpotLockedState(index);
                await View.ShowWinner(winnerInfo.WinnerName, index, lockedState);
                _runningWinnersAnimations[index] = false;

                return;
            }
            
            var value = _prizePoolRepository.GetCurrentJackpotValue(index);
            var jackpotValue = value.ToCommaSeparatedString();
            View.SetJackpotValue(jackpotValue, index);
        }

        /// <summary>
        /// The minor jackpot has no lock flag, so index 0 and any unknown index report unlocked.
        /// </summary>
        private bool GetJackpotLockedState(int index)
        {
            switch (index)
            {
                case AdventuresJackpotConfiguration.MajorJackpotIndex:
                    return _majorJackpotLocked;
                case AdventuresJackpotConfiguration.GrandJackpotIndex:
                    return _grandJackpotLocked;
            }

            return false;
        }

        /// <summary>
        /// Maps the jackpot count to lock states: 1 locks major and grand, 2 unlocks major and
        /// locks grand, and 3 unlocks both; other counts change nothing. Going from 1 to 3, for
        /// example, calls UnLockGrandJackpot and then UnlockMajorJackpot.
        /// </summary>
        public void SetJackpotsAmount(int jackpotsAmount)
        {
            switch (jackpotsAmount)
            {
                case 1:
                    HandleMinorJackpotLock();
                    break;
                case 2:
                    HandleMajorJackpotLock();
                    break;
                case 3:
                    HandleGrandJackpotLock();
                    break;
            }
        }

        /// <summary>
        /// Minor animates unless its winner animation is running; major and grand must also be
        /// unlocked.
        /// </summary>
        public void ShowBetIncreaseAnimation()
        {
            if (!_runningWinnersAnimations[AdventuresJackpotConfiguration.MinorJackpotIndex])
            {
                View.ShowMinorBetIncreaseAnimation();
            }

            if (!_majorJackpotLocked && !_runningWinnersAnimations[AdventuresJackpotConfiguration.MajorJackpotIndex])
            {
                View.ShowMajorBetIncreaseAnimation();
            }

            if (!_grandJackpotLocked && !_runningWinnersAnimations[AdventuresJackpotConfiguration.GrandJackpotIndex])
            {
                View.ShowGrandBetIncreaseAnimation();
            }
        }

        private void HandleGrandJackpotLock()
        {
            // The view is touched only when a flag actually changes, so repeating the same count
            // does nothing.
            if (_grandJackpotLocked)
            {
                View.UnLockGrandJackpot();
                _grandJackpotLocked = false;
            }

            if (_majorJackpotLocked)
            {
                View.UnlockMajorJackpot();
                _majorJackpotLocked = false;
            }
        }

        private void HandleMajorJackpotLock()
        {
            if (_majorJackpotLocked)
            {
                View.UnlockMajorJackpot();
                _majorJackpotLocked = false;
            }

            if (!_grandJackpotLocked)
            {
                View.LockGrandJackpot();
                _grandJackpotLocked = true;
            }
        }

        private void HandleMinorJackpotLock()
        {
            // Unlike the other two handlers, this one calls the view's lock methods every time,
            // even when both are already locked.
            _majorJackpotLocked = true;
            _grandJackpotLocked = true;

            View.LockMajorJackpot();
            View.LockGrandJackpot();
        }

        protected override void OnViewDispose()
        {
            // The null check, together with nulling the field, makes a second dispose leave the
            // timer alone.
            if (_updateTimer != null)
            {
                _updateTimer.Elapsed -= OnTimerTick;
                _updateTimer.Stop();
                _updateTimer = null;
            }

            base.OnViewDispose();
        }
    }
}
