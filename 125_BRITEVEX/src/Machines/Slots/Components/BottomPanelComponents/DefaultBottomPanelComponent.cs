/*
 * Abstract base for a slot machine's bottom panel. It turns state machine and slot state
 * transitions into its own public events, and it locks or restores button presenters when the
 * aggregator asks or when feature states such as bonus, scatter and free spins are entered and
 * exited. Visibility goes through a hold action built from the subclass's Hide and Show, held on
 * HideBottomPanel and OnStop and released on ShowBottomPanel and OnStart. Presenters are added
 * through the Register methods, which wrap them in decorators that take this component as the reel
 * state source. OnInitialize must run before OnStart or OnStop, because the hold action is created
 * there.
 */
using System;
using Monosyne.Input;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Core.Events;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Events;
using SF.Common.View;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.PresenterBehaviors;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary>
    /// Subclasses supply Show, Hide and the spin-stop click provider; every public event starts
    /// with an empty handler, so raising one with no subscribers does not throw.
    /// </summary>
    [Obsolete("use FeatureBetDefaultBottomPanelComponent instead")]
    public abstract class DefaultBottomPanelComponent : SlotComponentBase, IReelStateProvider
    {
        #region Properties

        /// <summary>
        /// Holds each registered presenter, often wrapped in a decorator; OnDispose disposes every
        /// entry and then clears the list.
        /// </summary>
        protected readonly List<IBottomPanelPresenter> Blocks = new List<IBottomPanelPresenter>();

        internal readonly BottomPanelItemFactory ItemFactory = new BottomPanelItemFactory();

        protected BottomPanelSounds BottomPanelSounds;
        protected readonly MachinesEventAggregator MachinesEventAggregator;
        /// <summary>
        /// Created in OnInitialize with Hide as the first callback and Show as the second; Hold and
        /// Release are its only calls here.
        /// </summary>
        private HoldAction _visibilityHoldAction;

        #endregion

        #region Public events

        /// <summary>
        /// Generates when the spin response has been completed
        /// </summary>
        public event Action<SpinResponseEx> SpinResponse = _ =>
        {
        };

        /// <summary>
        /// Generates when the free spins begins
        /// </summary>
        public event Action StartFreeSpins = () =>
        {
        };

        /// <summary>
        /// Generates when the free spins end
        /// </summary>
        public event Action EndFreeSpins = () =>
        {
        };

        /// <summary>
        /// Generates when the spins begin
        /// </summary>
        public event Action StartSpins = () =>
        {
        };

        /// <summary>
        /// Generetes when the spins end
        /// </summary>
        public event Action EndSpins = () =>
        {
        };

        /// <summary>
        /// Generates when slot machine stard to idle
        /// </summary>
        public event Action StartIdle = () =>
        {
        };

        /// <summary>
        /// Generates when slot machine stop to idle
        /// </summary>
        public event Action StopIdle = () =>
        {
        };

        /// <summary>
        /// Generates when slot machine start autospins
        /// </summary>
        public event Action StartAutospins = () =>
        {
        };

        /// <summary>
        /// Generates when slot machine stop autospins
        /// </summary>
        public event Action StopAutospins = () =>
        {
        };

        /// <summary>
        /// Event raised when machine is immediately stoped on spin. 
        /// </summary>
        public event Action ImmediatelyStop = () =>
        {
        };

        /// <summary>
        /// Generates when slot machine enter in bonus respins phase
        /// </summary>
        public event Action StartReSpins = () =>
        {
        };

        #endregion


        #region Construction

        protected DefaultBottomPanelComponent(MachinesEventAggregator machinesEventAggregator)
        {
            MachinesEventAggregator = machinesEventAggregator;
        }

        #endregion

        #region ComponentBase implementation

        /// <summary>
        /// Aggregator subscriptions end when DisposeToken is cancelled; the state machine and
        /// SlotState handlers added below are not removed anywhere in this class.
        /// </summary>
        protected override void OnInitialize()
        {
            BottomPanelSounds = new BottomPanelSounds(GameEnvironment.Sounds, GameEnvironment.TickableObject);
            // This must come before the two subscriptions below, because the method groups
            // _visibilityHoldAction.Release and .Hold are bound to the instance when the delegate
            // is made, and a null field would throw there.
            _visibilityHoldAction = new HoldAction(Hide, Show);

            MachinesEventAggregator.EnableBottomPanel
                .SubscribeWithCancellation(RestoreBlocks, DisposeToken);
            MachinesEventAggregator.DisableBottomPanel
                .SubscribeWithCancellation(DisableBlocks, DisposeToken);
            MachinesEventAggregator.ShowBottomPanel
                .SubscribeWithCancellation(_visibilityHoldAction.Release, DisposeToken);
            MachinesEventAggregator.HideBottomPanel
                .SubscribeWithCancellation(_visibilityHoldAction.Hold, DisposeToken);

            // States of slot machine
            StateMachine.BeginMakeRequest.Entering += () => StartSpins();
            // A named virtual method rather than a lambda, so subclasses can change what leaving
            // the Stop state does.
            StateMachine.Stop.Exited += StopOnExited; 

            StateMachine.ImmediatelyStop.Entered += () => ImmediatelyStop();
            // Only the first parameter (the response) is forwarded; the second is dropped.
            StateMachine.MakeRequest.ParamedExited += (c, _) => SpinResponse(c);
            StateMachine.Idle.Entering += () => StartIdle();
            StateMachine.Idle.Exited += () => StopIdle();
            // The SlotState argument is discarded; subscribers only learn that free spins started
            // or stopped.
            GameEnvironment.SlotState.StartFreeSpins += _ => StartFreeSpins.Invoke();
            GameEnvironment.SlotState.StopFreeSpins += _ => EndFreeSpins.Invoke();
            GameEnvironment.SlotState.StartGeneralRespin += _ => StartReSpins();

            // Restoring blocks when game continues normally
            StateMachine.BeginFreeSpins.Exited += RestoreBlocks;
            // Each of these states is paired with a DisableBlocks on Entering below, so the
            // buttons stay locked for as long as the state runs and come back when it exits.
            StateMachine.BeginGiftSpins.Exited += RestoreBlocks;
            StateMachine.Bonus.Exited += RestoreBlocks;
            StateMachine.Scatter.Exited += RestoreBlocks;

            // Disabling blocks when game interrupts game like game continue and win bonus
            StateMachine.BeginFreeSpins.Entering += DisableBlocks;
            StateMachine.BeginGiftSpins.Entering += DisableBlocks;
            StateMachine.Bonus.Entering += DisableBlocks;
            StateMachine.Scatter.Entering += DisableBlocks;
            // EndOfFreeSpins has its own Entering and Exited pair here instead of sharing the
            // lists above.
            StateMachine.EndOfFreeSpins.Entering += DisableBlocks;
            StateMachine.EndOfFreeSpins.Exited += RestoreBlocks;

            //auto spin
            GameEnvironment.SlotState.StartAutospins += () => StartAutospins.Invoke();
            GameEnvironment.SlotState.StopAutospins += () => StopAutospins.Invoke();
        }

        /// <summary>
        /// Release is the call paired with Show, so starting the component shows the panel unless
        /// something else still holds it.
        /// </summary>
        protected override void OnStart()
        {
            _visibilityHoldAction.Release();
        }

        /// <summary>
        /// Hold is the call paired with Hide, the mirror of OnStart.
        /// </summary>
        protected override void OnStop()
        {
            _visibilityHoldAction.Hold();
        }

        /// <summary>
        /// The wrappers are disposed, not the inner presenters directly; the null check covers
        /// disposal before OnInitialize has created the sounds.
        /// </summary>
        protected override void OnDispose()
        {
            foreach (var b in Blocks)
                b.Dispose();

            Blocks.Clear();
            if (BottomPanelSounds != null)
                BottomPanelSounds.Dispose();
        }

        /// <summary>
        /// Any KeyDownEvent, whatever the key, triggers a click; in both branches the event still
        /// reaches the base handler, and its return value is passed on.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            var keyDownEvent = e as KeyDownEvent;
            if (keyDownEvent != null)
            {
                ClickProvider.Click();
            }
            else if (e is GameCompleteEvent)
            {
                DisableBlocks();
            }

            return base.HandleEvent(e);
        }

        #endregion

        virtual protected void StopOnExited()
        {
            EndSpins();
        }

        protected abstract void Show();
        protected abstract void Hide();
        protected abstract ISpinStopClickProvider ClickProvider { get; }

        #region Helper methods

        /// <summary>
        /// A buttons presenter that is not IUnwrappableBottomPanelPresenter becomes
        /// EnableOnIdle(DisableOnAutopins(presenter)); any other presenter is stored unwrapped.
        /// </summary>
        protected void RegisterBlock(IBottomPanelPresenter presenter)
        {
            var spinBlock = presenter as IBottomPanelButtonsPresenter;

            if (spinBlock != null && !(spinBlock is IUnwrappableBottomPanelPresenter))
            {
                Blocks.Add(
                    new EnableOnIdle(new DisableOnAutopins(spinBlock, this), this)
                );
            }
            else
            {
                Blocks.Add(presenter);
            }
        }

        /// <summary>
        /// Spin buttons get HideOnAutopins, which also receives the aggregator, and not the disable
        /// wrapper that RegisterBlock uses.
        /// </summary>
        protected void RegisterSpinBlock(IBottomPanelButtonsPresenter presenter)
        {
            Blocks.Add(
                new HideOnAutopins(presenter, this, MachinesEventAggregator)
           );
        }

        /// <summary>
        /// Virtual so subclasses can choose a different wrapper for the max bet buttons.
        /// </summary>
        protected virtual void RegisterMaxBetBlock(IBottomPanelButtonsPresenter presenter)
        {
            Blocks.Add(
                new DisableOnAutopins(presenter, this)
            );
        }

        /// <summary>
        /// The autospin button is wrapped in ShowOnAutospins, the counterpart of the HideOnAutopins
        /// used for the spin block.
        /// </summary>
        protected virtual void RegisterAutospin(IBottomPanelButtonsPresenter presenter)
        {
            Blocks.Add(
                new ShowOnAutospins(presenter, this, MachinesEventAggregator)
            );
        }

        protected void RegisterMultiplyWinBlock(IBottomPanelButtonsPresenter presenter)
        {
            Blocks.Add(
                new DisableOnAutopins(presenter, this)
            );
        }

        /// <summary>
        /// OfType skips list entries that do not implement IBottomPanelButtonsPresenter, so only
        /// those entries have Item.Restore called.
        /// </summary>
        virtual protected void RestoreBlocks()
        {
            foreach (var b in Blocks.OfType<IBottomPanelButtonsPresenter>())
            {
                b.Item.Restore();
            }
        }

        /// <summary>
        /// Reached from DisableBottomPanel, GameCompleteEvent and the feature-state Entering
        /// handlers; uses the same OfType filter as RestoreBlocks.
        /// </summary>
        virtual protected void DisableBlocks()
        {
            foreach (var b in Blocks.OfType<IBottomPanelButtonsPresenter>())
            {
                b.Item.LockAndDisable();
            }
        }

        #endregion
    }
}
