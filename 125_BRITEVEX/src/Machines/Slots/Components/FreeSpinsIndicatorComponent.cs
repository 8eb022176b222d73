/*
 * Drives the free-spins counter on screen by sending bubbling OnFreeSpinEvent messages with the
 * remaining free-spin count, and EndFreeSpinsEvent when the counter should go away. Many
 * state-machine transitions feed one UpdateIndicator method, and that method sends nothing unless
 * the slot is in free spins. The regular free-spin state only updates when the count goes from
 * zero to positive. Entering bonus, scatter or the end of free spins hides the counter. An
 * optional event bus adds one more update trigger.
 */
using System;
using EventBus;
using Monosyne.Components;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using ArtEngine.Base.ArtEngine.Exec;
using Monosyne.Events;
using BRITEVEX.Machines.Controllers.Events;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsIndicatorComponent : SlotComponentBase
    {
        #region Fields

        /// <summary>
        /// Stays null when no event bus is passed, which is why OnDispose disposes it only if
        /// present.
        /// </summary>
        private IDisposable _subscription;
        private readonly IEventBusService _eventBus;

        #endregion

        #region Constructors

        /// <summary>
        /// The bus handler ignores the event payload and reads the FreeSpin state's current
        /// response at the moment the event arrives.
        /// </summary>
        public FreeSpinsIndicatorComponent(IEventBusService eventBus = null)
        {
            _eventBus = eventBus;
            if (_eventBus == null)
                return;
            _subscription = _eventBus.Subscribe<FeatureDtoEvent>("ConfigEvents", "updateFreespins",
                featureDtoEvent => { UpdateIndicator(GameEnvironment.GameStateMachine.FreeSpin.CurrentResponse); });
        }

        #endregion

        /// <summary>
        /// Subscriptions are attached once at initialization and never removed here. The protected
        /// virtual handlers let subclasses change single triggers without rewiring these events.
        /// </summary>
        protected override void OnInitialize()
        {
            StateMachine.BeginFreeSpins.ParamedExited += BeginFreeSpinsOnParamedExited;
            StateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryOnParamedEntered;
            StateMachine.GiftSpinRecovery.ParamedEntered += (c, a) => UpdateIndicator(c);
            StateMachine.BeginMakeRequest.ParamedEntering += BeginMakeRequestOnParamedEntering;
            StateMachine.FreeSpin.ParamedEntered += FreeSpinOnParamedEntered;
            StateMachine.GiftSpin.ParamedEntered += UpdateIndicator;
            // The three bonus transitions pass no response, so each reads the CurrentResponse held
            // by its transition when it fires.
            StateMachine.BonusToFreeSpin.Triggered += _ => UpdateIndicator(StateMachine.BonusToFreeSpin.CurrentResponse);
            StateMachine.BonusToGiftSpin.Triggered += _ => UpdateIndicator(StateMachine.BonusToGiftSpin.CurrentResponse);
            StateMachine.BonusToBeginGiftSpin.Triggered += _ => UpdateIndicator(StateMachine.BonusToGiftSpin.CurrentResponse);
            StateMachine.EndOfFreeSpins.Entered += EndOfFreeSpinsOnEntered;

            // The counter is hidden before a bonus or scatter state runs. Any later update trigger
            // shows it again.
            StateMachine.Bonus.Entering += HideIndicator;
            StateMachine.Scatter.Entering += HideIndicator;
        }

        protected virtual void EndOfFreeSpinsOnEntered()
        {
            HideIndicator();
        }

        protected virtual void FreeSpinRecoveryOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }

        protected virtual void BeginMakeRequestOnParamedEntering(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }

        protected virtual void FreeSpinOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current, previous);
        }

        protected virtual void BeginFreeSpinsOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
        {
            UpdateIndicator(current);
        }

        protected virtual void HideIndicator()
        {
            DispatchBubblingEvent(new EndFreeSpinsEvent());
        }

        /// <summary>
        /// Sends nothing outside free spins, so the recovery, request and bonus triggers leave the
        /// indicator alone in normal play.
        /// </summary>
        protected virtual void UpdateIndicator(SpinResponseEx response)
        {
            if (GameEnvironment.SlotState.IsFreespins)
                DispatchBubblingEvent(new OnFreeSpinEvent(response.FreeSpins.Count));
        }

        /// <summary>
        /// Updates only when free spins go from zero to a positive count: previous 0 and current 10
        /// sends 10, while previous 5 and current 4 sends nothing. A null previous response also
        /// skips the update.
        /// </summary>
        protected void UpdateIndicator(SpinResponseEx current, SpinResponseEx previous)
        {
            if (previous != null && previous.FreeSpins.Count == 0 && current.FreeSpins.Count > 0)
            {
                UpdateIndicator(current);
            }
        }

        #region Dispose Methods
        protected override void OnDispose()
        {
            _subscription?.DisposeIfNotNull();
            base.OnDispose();
        }
        #endregion
    }
}
