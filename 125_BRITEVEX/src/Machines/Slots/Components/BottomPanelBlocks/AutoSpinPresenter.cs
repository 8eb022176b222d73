/*
 * Connects an auto-spin control to the autospin feature and to slot-state changes. The constructor
 * creates the panel item for the control, gives it the allowed values, and wires its start and
 * stop events straight to the feature, its panel request to Show, and the aggregator's counter
 * updates to SetSpinCount. Each slot state change pauses or resumes auto-spin according to
 * ConditionSetPause, which subclasses may override.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    // using SF.Common.EventBus; (a namespace the program does not hold; nothing of it is used here)

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Autospins;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.UiSlots;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class AutoSpinPresenter : IBottomPanelButtonsPresenter
    {
        private readonly IAutoSpin _autoSpin;

        private readonly MachinesEventAggregator _machinesEventAggregator;

        private readonly AutospinFeature _autospinFeature;

        private readonly SlotStateProvider _slotStateProvider;

        public AutoSpinPresenter(
            BottomPanelItemFactory factory,
            IAutoSpin autoSpin,
            IReelStateProvider reelStateProvider,
            AutoSpinValue[] autospinValues,
            AutospinFeature autospinFeature,
            MachinesEventAggregator machinesEventAggregator,
            SlotStateProvider slotStateProvider)
        {
            // The item wraps only the control's Enable and Disable, so Show on the item just
            // reapplies the enabled state.
            this.Item = factory.Create(autoSpin);
            
            this._autoSpin = autoSpin;
            this._machinesEventAggregator = machinesEventAggregator;
            this._autospinFeature = autospinFeature;
            this._slotStateProvider = slotStateProvider;
            // The allowed values are handed to the control before any of its events are wired.
            autoSpin.Init(autospinValues);
            autoSpin.AutoSpin += autospinFeature.BeginAutospin;
            autoSpin.StopAutoSpin += autospinFeature.StopAutospin;
            // Start and stop requests reach the feature with no check in this presenter; only the
            // panel request passes through it.
            autoSpin.InvokePanel += this.OnInvokePanel;

            slotStateProvider.StateChanged += this.SlotStateOnStateChanged;

            // This subscription and the auto-spin and slot state handlers are removed in Dispose.
            this._machinesEventAggregator.UpdateAutoSpinCounter.Subscribe(this.SetSpinCount);
        }

        /// <summary>
        /// Values are matched exactly, so only a lone RegularFreespins, GiftFreespins,
        /// RegularRespin or FreespinRespin pauses; e.g. RegularFreespins alone pauses, but
        /// RegularFreespins combined with GiftFreespins resumes, as does any unlisted value.
        /// </summary>
        protected virtual bool ConditionSetPause(SlotState current, SpinResponseEx response)
        {
            switch (current)
            {
                case SlotState.Regular:
                case SlotState.Unknown:
                case SlotState.Regular | SlotState.RegularFreespins:
                case SlotState.Regular | SlotState.GiftFreespins:
                case SlotState.RegularFreespins | SlotState.GiftFreespins:
                case SlotState.Regular | SlotState.RegularFreespins | SlotState.GiftFreespins:
                    return false;
                case SlotState.RegularFreespins:
                case SlotState.GiftFreespins:
                case SlotState.RegularRespin:
                case SlotState.FreespinRespin:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Every state change ends in either Pause or Resume, so auto-spin resumes as soon as a
        /// state that does not pause arrives.
        /// </summary>
        private void SlotStateOnStateChanged(SlotState current, SlotState previous, SpinResponseEx response)
        {
            if (this.ConditionSetPause(current, response))
            {
                this._autoSpin.Pause();
                return;
            }
            this._autoSpin.Resume();
        }

        public void Dispose()
        {
            this._machinesEventAggregator.UpdateAutoSpinCounter.Unsubscribe(this.SetSpinCount);
            this._autoSpin.AutoSpin -= this._autospinFeature.BeginAutospin;
            this._autoSpin.StopAutoSpin -= this._autospinFeature.StopAutospin;
            this._autoSpin.InvokePanel -= this.OnInvokePanel;
            this._slotStateProvider.StateChanged -= this.SlotStateOnStateChanged;
        }

        /// <summary>
        /// Virtual so a subclass can change how an incoming counter value reaches the control.
        /// </summary>
        protected virtual void SetSpinCount(int value)
        {
            this._autoSpin.SetSpinCount(value);
        }

        private void OnInvokePanel()
        {
            this._autoSpin.Show();
        }
        
        public BottomPanelItem Item { get; private set; }
    }
}
