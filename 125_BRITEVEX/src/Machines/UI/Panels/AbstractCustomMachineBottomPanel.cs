/*
 * Base class for a slot machine's bottom panel, where spin, stop and skip share one touchable
 * button and the panel shows the total win and total bet. Each explicit interface Enable or
 * Disable sets SpinButtonState, toggles SpinStopButtonTouchable and calls the matching subclass
 * hook, in that order. It then sends an enable or disable event carrying the new state, but only
 * once SetSlotEventDispatcher has supplied a dispatcher. Subclasses react to touches by calling
 * DoSpin, DoStop or DoSkip, which raise the public events. Win and bet amounts go through
 * AmountToFractionalString before reaching the abstract text setters.
 */
using System;
using System.Globalization;
using ContentSystem.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.UI.Panels
{
    public abstract class AbstractCustomMachineBottomPanel : UIControlV3, ISpinStopClickProvider, 
        ITotalWinInfoBlock, ITotalBetInfoBlock, ISpinButton, IStopButton, ISkipButton
    {
        /// <summary>
        /// Each event starts with an empty handler, so DoSkip, DoSpin and DoStop can raise it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action Skip = () => { };
        public event Action Spin = () => { };
        public event Action Stop = () => { };

        /// <summary>
        /// Set by every Enable and Disable below before its hook runs, so hooks and the dispatched
        /// event both see the new mode.
        /// </summary>
        protected MachineBottomPanelSpinButtonState SpinButtonState;

        /// <summary>
        /// Stays null until SetSlotEventDispatcher is called; button changes made before then run
        /// their hooks but send no events.
        /// </summary>
        private SlotEventDispatcher.ISlotEventDispatcher _dispatcher;

        protected AbstractCustomMachineBottomPanel(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
        }

        public abstract bool SpinStopButtonTouchable { get; set; }
        public abstract BitmapTextNode TotalBetText { get; }

        public void SetSlotEventDispatcher(SlotEventDispatcher.ISlotEventDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        protected void DoSpin()
        {
            Spin();
        }

        protected void DoSkip()
        {
            Skip();
        }

        protected void DoStop()
        {
            Stop();
        }

        void ISpinButton.Enable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Spin;
            SpinStopButtonTouchable = true;
            OnSpinEnable();
            _dispatcher?.Dispatch(new BtnEnableEvent(SpinButtonState));
        }

        /// <summary>
        /// Disabling the stop button sets the state to Spin and runs the spin-disable hook, so the
        /// dispatched event carries Spin.
        /// </summary>
        void IStopButton.Disable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Spin;
            SpinStopButtonTouchable = false;
            OnSpinDisable();
            _dispatcher?.Dispatch(new BtnDisableEvent(SpinButtonState));
        }

        #region SpinStopButton

        void IStopButton.Enable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Stop;
            SpinStopButtonTouchable = true;
            OnStopEnable();
            _dispatcher?.Dispatch(new BtnEnableEvent(SpinButtonState));
        }

        /// <summary>
        /// Disabling the spin button sets the state to Stop and runs the stop-disable hook, so the
        /// dispatched event carries Stop.
        /// </summary>
        void ISpinButton.Disable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Stop;
            SpinStopButtonTouchable = false;
            OnStopDisable();
            _dispatcher?.Dispatch(new BtnDisableEvent(SpinButtonState));
        }

        #endregion

        #region SkipButton

        void ISkipButton.Enable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Skip;
            SpinStopButtonTouchable = true;
            OnSkipEnable();
            _dispatcher?.Dispatch(new BtnEnableEvent(SpinButtonState));
        }

        void ISkipButton.Disable()
        {
            SpinButtonState = MachineBottomPanelSpinButtonState.Skip;
            SpinStopButtonTouchable = false;
            OnSkipDisable();
            _dispatcher?.Dispatch(new BtnDisableEvent(SpinButtonState));
        }

        #endregion

        public virtual void SetTotalWin(double amount, bool fractional = false)
        {
            ChangeTotalWinText(AmountToFractionalString(amount, fractional));
        }

        public virtual void SetTotalBetInfoText(double value, bool fractional)
        {
            ChangeTotalBetText(AmountToFractionalString(value, fractional));
        }

        /// <summary>
        /// Uses the invariant culture, so output never depends on device locale; for example,
        /// 1234.56 becomes "1,234.56" when fractional and "1,235" otherwise.
        /// </summary>
        protected virtual string AmountToFractionalString(double value, bool fractional)
        {
            return value.ToString(fractional ? "#,0.00" : "#,0", CultureInfo.InvariantCulture);
        }

        public abstract void ChangeTotalWinText(string text);
        public abstract void ChangeTotalBetText(string text);
        public abstract void Click();
        protected abstract void OnSpinEnable();
        protected abstract void OnSpinDisable();
        protected abstract void OnStopEnable();
        protected abstract void OnStopDisable();
        /// <summary>
        /// Skip hooks are optional for subclasses, unlike the spin and stop hooks, and default to
        /// doing nothing.
        /// </summary>
        protected virtual void OnSkipEnable() { }
        protected virtual void OnSkipDisable() { }
    }
}
