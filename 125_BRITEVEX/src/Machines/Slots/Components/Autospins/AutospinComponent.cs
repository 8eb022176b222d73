/*
 * Runs an autospin session driven by the reel state machine. BeginAutoSpin sets
 * SlotState.IsAutospins and raises Spin. Each base-game request counts a spin, each exit from Stop
 * checks whether the count is reached, and each entry to Idle raises the next Spin while autospins
 * stay on. A session ends on a reached count, on a bonus or qualifying scatter in until-bonus
 * mode, on low balance or no coins, or on a user stop, and each end is sent to analytics with its
 * reason and the spins made.
 */
using Core;
using Core.Events;
using EventBus;
using XLog;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Machines.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;

namespace BRITEVEX.Machines.Slots.Components.Autospins
{
    class AutospinComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AutospinComponent");
        private readonly LogCategory BaseCategory = LogCategory.Machine | LogCategory.Feature;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly RenvatraAnalytics _analytics;

        /// <summary>
        /// Count chosen for the running session; in until-bonus mode Value is 0 and only a bonus or
        /// scatter ends the session.
        /// </summary>
        protected AutoSpinValue AutospinCount;
        /// <summary>
        /// Spins made in this session, used for the count check; StopAutospin resets it to 0.
        /// </summary>
        private int _spins;
        /// <summary>
        /// Spins reported to analytics; StopAutospin does not reset it, only LogAutospinEndedEvent
        /// does after logging, so the logged total stays whole.
        /// </summary>
        private int _analyticSpins;
        /// <summary>
        /// Set by a deferred stop: Idle then raises no new spin, and the next Stop exit or Bonus
        /// entry turns autospins off.
        /// </summary>
        private bool _aboutToStop;
        /// <summary>
        /// True from the exit of Stop until the next DoSpin, so a stop requested while the reels
        /// are at rest can take effect at once.
        /// </summary>
        private bool _stopped;

        public AutospinComponent(MachinesEventAggregator machinesEventAggregator, RenvatraAnalytics analytics)
        {
            _machinesEventAggregator = machinesEventAggregator;
            _analytics = analytics;
        }

        protected override void OnInitialize()
        {
            _machinesEventAggregator.BeginAutoSpin.SubscribeWithCancellation(BeginAutospins, DisposeToken);
            _machinesEventAggregator.EndAutoSpin.SubscribeWithCancellation(OnEndAutoSpin, DisposeToken);
            _machinesEventAggregator.OutOfCoins.SubscribeWithCancellation(OnOutOfCoins, DisposeToken);
            _machinesEventAggregator.BalanceTooLow.SubscribeWithCancellation(OnBalanceTooLow, DisposeToken);

            // MakeRequestOnEntered and IdleOnEntered check IsAutospins, so manual spins are
            // neither counted nor continued.
            StateMachine.Idle.Entered += IdleOnEntered;
            StateMachine.BeginMakeRequest.Entering += MakeRequestOnEntering;
            StateMachine.MakeRequest.Entered += MakeRequestOnEntered;
            StateMachine.Stop.Exited += StopOnExited;
            StateMachine.Scatter.ParamedEntered += ScatterOnParamedEntered;
            StateMachine.Bonus.Entered += BonusOnEntered;

            GameEnvironment.SlotState.StopAutospins += OnStopAutoSpins;
        }

        private void OnBalanceTooLow()
        {
            if (GameEnvironment.SlotState.IsAutospins)
            {
                StopAutospin(true);
                LogAutospinEndedEvent(AutoSpinsFinishReason.OutOfMoney);
            }
        }

        private void OnOutOfCoins()
        {
            if (GameEnvironment.SlotState.IsAutospins)
            {
                StopAutospin(true);
                LogAutospinEndedEvent(AutoSpinsFinishReason.OutOfMoney);
            }
        }

        /// <summary>
        /// Only a user stop is handled here; it is deferred while the reels are still moving, so
        /// the current spin finishes first.
        /// </summary>
        private void OnEndAutoSpin(bool isStopByUser)
        {
            if (isStopByUser)
            {
                StopAutospin();
                LogAutospinEndedEvent(AutoSpinsFinishReason.UserDecision);
            }
        }

        /// <summary>
        /// Leaving the machine during a session still produces an end event, with QuitTheMachine as
        /// the reason.
        /// </summary>
        protected override void OnDispose()
        {
            if (GameEnvironment.SlotState.IsAutospins)
            {
                LogAutospinEndedEvent(AutoSpinsFinishReason.QuitTheMachine);
            }
        }

        /// <summary>
        /// Handles SlotState.StopAutospins and turns the area back on that BeginAutospins switched
        /// off.
        /// </summary>
        protected virtual void OnStopAutoSpins()
        {
            _machinesEventAggregator.EnableChaetArea.Raise();
        }

        protected void ScatterOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Only until-bonus sessions stop here, and only for a scatter with a nonzero
            // MinigameId whose ScatterType is MINI_GAME or PAYING.
            if (GameEnvironment.SlotState.IsAutospins && AutospinCount.SpinUntilBonus && current.MinigameId != 0)
            {
                if (current.ScatterType == "MINI_GAME" || current.ScatterType == "PAYING")
                {
                    StopAutospin(true);
                    LogAutospinEndedEvent(AutoSpinsFinishReason.Scatter);
                }
            }
        }

        private void StopOnExited()
        {
            _stopped = true;
            // A pending user stop takes effect here, at the end of the spin in which it was
            // requested, and the count check is skipped.
            if (HandleAboutToStop()) return;
            
            // Example: with Value 25, the 25th MakeRequest entry makes _spins 25, so this exit
            // ends the session at once with AutoSpinEnded.
            if (_spins >= AutospinCount.Value && !AutospinCount.SpinUntilBonus)
            {
                StopAutospin(true);
                LogAutospinEndedEvent(AutoSpinsFinishReason.AutoSpinEnded);
            }
        }

        protected virtual void MakeRequestOnEntering()
        {
            if (!AutospinCount.SpinUntilBonus)
            {
                // Shows the count left, Value minus the spins counted so far, e.g. 25 - 3 = 22;
                // until-bonus sessions have no count to show.
                _machinesEventAggregator.UpdateAutoSpinCounter.Raise(AutospinCount.Value - _spins);
            }
        }

        protected virtual void MakeRequestOnEntered()
        {
            // Free spins and respins inside an autospin session do not use up the chosen count.
            if (GameEnvironment.SlotState.IsAutospins && !GameEnvironment.SlotState.IsFreespins && !GameEnvironment.SlotState.IsAnyRespin)
            {
                _spins++;
                _analyticSpins++;
            }
        }

        protected virtual void IdleOnEntered()
        {
            if (ShouldSkipContinueAutospin()) return;
            TryToContinueAutoSpin();
        }
        
        /// <summary>
        /// True when autospins are off or a stop is pending; in either case Idle must not raise
        /// another spin.
        /// </summary>
        protected bool ShouldSkipContinueAutospin()
        {
            return !GameEnvironment.SlotState.IsAutospins || _aboutToStop;
        }
        
        protected void TryToContinueAutoSpin()
        {
            // Numeric sessions spin again while the count is below Value; until-bonus sessions
            // always spin again.
            if (_spins < AutospinCount.Value || AutospinCount.SpinUntilBonus)
            {
                DoSpin();
            }
        }

        /// <summary>
        /// A pending stop is finished first; otherwise an until-bonus session ends on entering the
        /// bonus.
        /// </summary>
        protected void BonusOnEntered()
        {
            if (HandleAboutToStop()) return;

            if (AutospinCount.SpinUntilBonus && GameEnvironment.SlotState.IsAutospins)
            {
                StopAutospin(true);
                LogAutospinEndedEvent(AutoSpinsFinishReason.Bonus);
            }
        }

        protected virtual void DoSpin()
        {
            // Clearing _stopped marks the reels as moving, so a StopAutospin call before the next
            // Stop exit is deferred.
            _stopped = false;
            _machinesEventAggregator.Spin.Raise();
        }

        /// <summary>
        /// Both counters are reset before the first spin, so a new session never carries over
        /// counts from the last one.
        /// </summary>
        private void BeginAutospins(AutoSpinValue value)
        {
            GameEnvironment.SlotState.IsAutospins = true;
            _machinesEventAggregator.DisableCheatArea.Raise();
            AutospinCount = value;
            _spins = 0;
            _analyticSpins = 0; 
            DoSpin();

            Log.Info(BaseCategory, "Begin autospins");
            // Until-bonus sessions are reported with a count of -1.
            _analytics.LogEvent(AutoSpinEvent.AutoSpinStartedEvent(value.SpinUntilBonus ? -1 : value.Value, GameId, "BUSINESS_MONITORING"));
        }

        protected void StopAutospin(bool immidiate = false)
        {
            // Turns autospins off now when asked to, or when the reels are already at rest;
            // otherwise it only marks the stop as pending.
            if (immidiate || _stopped)
            {
                GameEnvironment.SlotState.IsAutospins = false;
                Log.Info(BaseCategory, "Stop autospins");
            }
            else
            {
                _aboutToStop = true;
            }
            // Runs in both branches, so a pending stop also zeroes the count check.
            _spins = 0;
        }
        
        /// <summary>
        /// Returns true when it used up a pending stop, which tells the caller to skip its own end
        /// checks; the end event was already logged where the stop was requested.
        /// </summary>
        private bool HandleAboutToStop()
        {
            if (!_aboutToStop) return false;
            
            _aboutToStop = false;
            GameEnvironment.SlotState.IsAutospins = false;
            Log.Info(BaseCategory, "Stop autospins");
            return true;
        }

        protected void LogAutospinEndedEvent(AutoSpinsFinishReason finishReason)
        {
            // Integer division rounds the half down: Value 25 gives 12, so 12 or more spins logs
            // the at-least-half event. Until-bonus sessions never log it.
            if (!AutospinCount.SpinUntilBonus && _analyticSpins >= AutospinCount.Value / 2)
            {
                _analytics.LogEvent(
                    AutoSpinEvent.AtLeastHalfAutoSpinsSpinned(AutospinCount.Value, _analyticSpins, finishReason,
                        GameId, "BUSINESS_MONITORING"));
            }

            _analytics.LogEvent(AutoSpinEvent.AutoSpinEndedEvent(
                AutospinCount.SpinUntilBonus ? -1 : AutospinCount.Value,
                _analyticSpins, finishReason, GameId, "BUSINESS_MONITORING"));
            // Reset only after logging, so this event receives the full total.
            _analyticSpins = 0;
        }
    }
}
