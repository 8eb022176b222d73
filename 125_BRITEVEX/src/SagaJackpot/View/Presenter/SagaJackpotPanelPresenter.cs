/*
 * Drives the jackpot panel for the Minor, Major and Grand tiers, which the arrays here index as 0,
 * 1 and 2. SetData fills in the prize values at once and starts a timer, and each tick refreshes
 * each tier. Each refresh shows either a pool value or an awaited winner animation, and a per-tier
 * flag skips that tier while its animation runs. When locks are enabled, SetBetRanges must supply
 * the bet view models before UpdateBet. UpdateBet then locks or unlocks tiers as the bet crosses
 * their thresholds and picks a general tooltip from the combined lock state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.Model;
using BRITEVEX.SagaJackpot.PrizePools;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SagaJackpot.View.Presenter
{
    public class SagaJackpotPanelPresenter : PresenterBase<ISagaJackpotPanel>
    {
        private readonly IPrizePoolRepository _prizePoolRepository;
        private GameTimer _updateTimer;
        /// <summary>
        /// True while that tier's ShowWinner is awaited; it suppresses both value ticking and the
        /// bet-increase animation for that tier.
        /// </summary>
        private readonly bool[] _runningWinnersAnimations = new bool[3];
        private readonly SagaJackpotMiniGameType[] _allJackpotTypes =
        {
            SagaJackpotMiniGameType.Minor,
            SagaJackpotMiniGameType.Major,
            SagaJackpotMiniGameType.Grand
        };

        /// <summary>
        /// Starts empty, so every lookup resolves to Empty until SetBetRanges stores the list;
        /// SetBetRanges stores the caller's list as given.
        /// </summary>
        private List<SagaJackpotBetLockViewModel> _jackpotViewModels = new List<SagaJackpotBetLockViewModel>();
        /// <summary>
        /// Only these three keys exist, so a view model whose JackpotType is any other value makes
        /// the indexer in UpdateBet throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SagaJackpotMiniGameType, Action> _jackpotsLockActions;
        private readonly Dictionary<SagaJackpotMiniGameType, Action> _jackpotsUnlockActions;
        /// <summary>
        /// GetCurrentLocksState never returns Unknown, so once UpdateBet has stored a state, its
        /// Unknown-only steps are not repeated.
        /// </summary>
        private SagaJackpotPanelLocksState _locksState;
        private bool _withLocks;

        public SagaJackpotPanelPresenter(PresenterParameters parameters, IPrizePoolRepository prizePoolRepository) : base(parameters)
        {
            _prizePoolRepository = prizePoolRepository;
            // Created here but only started by SetData; OnViewDispose stops and releases it.
            _updateTimer = new GameTimer(200, GameTimer.TimerMode.Reset);
            // The method groups bind to the View instance present at construction.
            _jackpotsLockActions = new Dictionary<SagaJackpotMiniGameType, Action>
            {
                {SagaJackpotMiniGameType.Minor, View.LockMinorJackpot},
                {SagaJackpotMiniGameType.Major, View.LockMajorJackpot},
                {SagaJackpotMiniGameType.Grand, View.LockGrandJackpot}
            };

            _jackpotsUnlockActions = new Dictionary<SagaJackpotMiniGameType, Action>
            {
                {SagaJackpotMiniGameType.Minor, View.UnlockMinorJackpot},
                {SagaJackpotMiniGameType.Major, View.UnlockMajorJackpot},
                {SagaJackpotMiniGameType.Grand, View.UnLockGrandJackpot}
            };

            // Removed again in OnViewDispose.
            View.JackpotLockClicked += OnJackpotLockClicked;
        }

        private void OnJackpotLockClicked(SagaJackpotMiniGameType type)
        {
            var jackpotViewModel = GetJackpotBetLockViewModelByType(type);

            // The locked tooltip appears only when locks are enabled, the tier is locked and its
            // qualifying bet is significant.
            if (_withLocks && jackpotViewModel.IsLocked && !jackpotViewModel.EligibleBet.IsInsignificant())
                View.ShowLockedTooltip(jackpotViewModel.EligibleBet, type);
        }

        public void SetData(bool isMinimizable, bool withLocks)
        {
            _withLocks = withLocks;
            // Values are filled in before the timer starts, so the panel does not stay blank until
            // the first tick.
            SetPrizePoolCurrentValues();
            StartPrizePoolTickerTimer();
            View.SetMinimizeButtonVisibility(isMinimizable);

            if (isMinimizable)
                View.ShowPanelFadeIn();
            else
                View.ShowPanelStatic();
        }

        public void SetBetRanges(List<SagaJackpotBetLockViewModel> jackpotViewModels)
        {
            _jackpotViewModels = jackpotViewModels;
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
            // Each element of AllJackpots is used as an index into the three-entry arrays here, so
            // it must lie between 0 and 2.
            SagaJackpotConfiguration.AllJackpots.Each(HandleJackpotTickingById);
        }

        /// <summary>
        /// async void: the timer does not wait for the winner animation. The flag set below makes
        /// later ticks skip this tier until ShowWinner completes, so its pool value stays frozen
        /// meanwhile.
        /// </summary>
        private async void HandleJackpotTickingById(int index)
        {
            if (_runningWinnersAnimations[index])
                return;

            var winner = _prizePoolRepository.GetJackpotWinner(index);

            if (winner != SagaJackpotWinnerModel.Empty)
            {
                _runningWinnersAnimations[index] = true;
                // A tier without bet data counts as unlocked here, because its lookup resolves to
                // Empty.
                var jackpotViewModel = GetJackpotBetLockViewModelByType(_allJackpotTypes[index]);
                var isPrizeLocked = jackpotViewModel != SagaJackpotBetLockViewModel.Empty && jackpotViewModel.IsLocked;
                await View.ShowWinner(winner.WinnerName, index, isPrizeLocked);
                // Cleared only after the animation finishes, which re-enables ticking for this
                // tier.
                _runningWinnersAnimations[index] = false;
            }
            else
            {
                var prizePool = _prizePoolRepository.GetCurrentJackpotValue(index);
                View.SetJackpotValue(prizePool.ToCommaSeparatedString(), index);
            }
        }

        /// <summary>
        /// Does nothing when locks are disabled. Otherwise, for example, if the bet rises past
        /// Minor's threshold, HandleBetChange reports a flip, Minor is now unlocked,
        /// UnlockMinorJackpot runs and the general tooltip is shown again.
        /// </summary>
        public void UpdateBet(double bet)
        {
            if (!_withLocks)
                return;

            var anyStateChanged = false;
            foreach (var jackpot in _jackpotViewModels)
            {
                var tripStateChanged = jackpot.HandleBetChange(bet);
                if (tripStateChanged)
                {
                    anyStateChanged = true;
                    if (jackpot.IsLocked)
                    {
                        _jackpotsLockActions[jackpot.JackpotType]();
                    }
                    else
                    {
                        _jackpotsUnlockActions[jackpot.JackpotType]();
                    }
                }
            }

            // Runs on the first bet update only, to lock in the view the tiers that have no view
            // model at all.
            if (_locksState == SagaJackpotPanelLocksState.Unknown)
                LockJackpotsWithNoBetData();

            var prevState = _locksState;
            _locksState = GetCurrentLocksState();

            // The tooltip is refreshed only when some tier flipped or on the first update, not on
            // every bet change.
            if (anyStateChanged || prevState == SagaJackpotPanelLocksState.Unknown)
                ShowGeneralTooltip(_locksState);
        }

        private void LockJackpotsWithNoBetData()
        {
            // Computes the set difference, for example the view models for Minor and Major leave
            // only Grand to lock; duplicates in the result are removed.
            var jackpotsWithNoBetData = _allJackpotTypes.Except(_jackpotViewModels.Select(jvm => jvm.JackpotType));
            foreach (var remainingJackpot in jackpotsWithNoBetData)
            {
                _jackpotsLockActions[remainingJackpot]();
            }
        }

        private void ShowGeneralTooltip(SagaJackpotPanelLocksState locksState)
        {
            switch (locksState)
            {
                // The "bet to qualify" tooltip uses Minor's eligible bet and is skipped when Minor
                // has no data or an insignificant bet.
                case SagaJackpotPanelLocksState.AllLocked:
                    var minorJackpotViewModel = GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType.Minor);
                    if (minorJackpotViewModel != SagaJackpotBetLockViewModel.Empty && !minorJackpotViewModel.EligibleBet.IsInsignificant())
                        View.ShowGeneralTooltipBetToQualify(minorJackpotViewModel.EligibleBet);
                    break;
                // Grand's eligible bet is rounded up, so 12.3 is shown as 13.
                case SagaJackpotPanelLocksState.PartiallyLocked:
                    var grandJackpotViewModel = GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType.Grand);
                    if (grandJackpotViewModel != SagaJackpotBetLockViewModel.Empty && !grandJackpotViewModel.EligibleBet.IsInsignificant())
                        View.ShowGeneralTooltipBetToPlayAllJackpots(System.Math.Ceiling(grandJackpotViewModel.EligibleBet));
                    break;
                case SagaJackpotPanelLocksState.AllUnlocked:
                    View.ShowGeneralTooltipBetToIncreaseChance();
                    break;
            }
        }

        private SagaJackpotPanelLocksState GetCurrentLocksState()
        {
            if (!_withLocks)
                return SagaJackpotPanelLocksState.AllUnlocked;

            // With fewer than three view models, some tier has no data and was locked by
            // LockJackpotsWithNoBetData. So the panel cannot count as all unlocked: two models
            // that are both unlocked give PartiallyLocked.
            var bigStretch = _jackpotViewModels.Count < 3;
            var allLocked = _jackpotViewModels.All(vm => vm.IsLocked);
            var noneLocked = _jackpotViewModels.All(vm => !vm.IsLocked);
            // All is true on an empty sequence, so an empty list counts as AllLocked, and that
            // check comes first.
            return allLocked ? SagaJackpotPanelLocksState.AllLocked
                : (noneLocked && !bigStretch) ? SagaJackpotPanelLocksState.AllUnlocked
                : SagaJackpotPanelLocksState.PartiallyLocked;
        }

        public void ShowBetIncreaseAnimation()
        {
            // Indices 0, 1 and 2 match Minor, Major and Grand, so a tier animates only when it is
            // not locked and shows no winner; a tier without data is judged by Empty's IsLocked.
            if (!GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType.Minor).IsLocked && !_runningWinnersAnimations[0])
                View.ShowMinorBetIncreaseAnimation();
            if (!GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType.Major).IsLocked && !_runningWinnersAnimations[1])
                View.ShowMajorBetIncreaseAnimation();
            if (!GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType.Grand).IsLocked && !_runningWinnersAnimations[2])
                View.ShowGrandBetIncreaseAnimation();
        }

        public void HideAllTooltips()
        {
            View.HideAllTooltips();
        }

        private SagaJackpotBetLockViewModel GetJackpotBetLockViewModelByType(SagaJackpotMiniGameType jackpotType)
        {
            // If several models share a type, the first wins; callers never receive null, because
            // a miss yields Empty.
            return _jackpotViewModels.FirstOrDefault(jp => jp.JackpotType == jackpotType) ?? SagaJackpotBetLockViewModel.Empty;
        }

        protected override void OnViewDispose()
        {
            // Setting the timer to null makes a repeated dispose skip this block.
            if (_updateTimer != null)
            {
                _updateTimer.Elapsed -= OnTimerTick;
                _updateTimer.Stop();
                _updateTimer = null;
            }

            View.JackpotLockClicked -= OnJackpotLockClicked;
            base.OnViewDispose();
        }
    }
}
