/*
 * Drives one button node as the spin button, the stop button and the autospin-stop button. Each
 * interface's Enable or Disable sets the internal mode and the node's Disabled flag, and posts a
 * state-machine event to the node. The last call therefore decides what the next touch-up does. A
 * touch-up raises Spin, Stop or StopAutoSpin according to that mode, and Click performs the same
 * dispatch from code while the node is enabled.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Events;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

#nullable disable
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    internal class CustomSpinStopPanel : ISpinButton, IStopButton, IAutoSpin, ISpinStopClickProvider
    {
        public bool EnableAutospin;
        /// <summary>
        /// Decides which event a touch-up raises; it is set by the last Enable or Disable call on
        /// any of the three interfaces.
        /// </summary>
        private enum SpinButtonState
        {
            Spin,
            Stop,
            AutospinStop
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action Spin = () => {};
        public event Action Stop = () => {};
        public event Action<AutoSpinValue> AutoSpin = a => { };
        public event Action StopAutoSpin = () => { };

        private readonly ButtonNode _spinBtn;

        private SpinButtonState _spinButtonState;

        internal CustomSpinStopPanel(ButtonNode spinBtn)
        {
            _spinBtn = spinBtn;
            // Only UpEvent touches are passed on, so pressing alone raises nothing until release.
            _spinBtn.TouchEvent += (o, e) => e.FilterEvent<UpEvent>(OnSpinBtnTouch);
        }
        
        private void OnSpinBtnTouch(UpEvent e)
        {
            // The mode starts as Spin, the enum default, until some Enable or Disable call changes
            // it.
            switch (_spinButtonState)
            {
                case SpinButtonState.Spin:
                    Spin();
                    break;
                case SpinButtonState.Stop:
                    Stop();
                    break;
                case SpinButtonState.AutospinStop:
                    StopAutoSpin();
                    break;
            }
        }

        void ISpinButton.Enable()
        {
            _spinButtonState = SpinButtonState.Spin;
            _spinBtn.Disabled = false;
            // The event string sets the node's visual state to match the mode and enabled flag.
            _spinBtn.PostStateMachineEvent("up_1");
        }

        void ISpinButton.Disable()
        {
            _spinButtonState = SpinButtonState.Spin;
            _spinBtn.Disabled = true;
            _spinBtn.PostStateMachineEvent("dis_1");
        }

        void IStopButton.Enable()
        {
            _spinButtonState = SpinButtonState.Stop;
            _spinBtn.Disabled = false;
            _spinBtn.PostStateMachineEvent("up_2");
        }

        void IStopButton.Disable()
        {
            _spinButtonState = SpinButtonState.Stop;
            _spinBtn.Disabled = true;
            _spinBtn.PostStateMachineEvent("dis_2");
        }

        /// <summary>
        /// These autospin members have no effect on this panel; only Enable and Disable change its
        /// state.
        /// </summary>
        void IAutoSpin.Init(AutoSpinValue[] values)
        {
        }

        void IAutoSpin.Pause()
        {
        }

        void IAutoSpin.Resume()
        {
        }

        void IAutoSpin.SetSpinCount(int value)
        {
        }

        void IAutoSpin.Show()
        {
        }

        void IAutoSpin.Enable()
        {
            _spinButtonState = SpinButtonState.AutospinStop;
            _spinBtn.Disabled = false;
            _spinBtn.PostStateMachineEvent("up_6");
        }

        void IAutoSpin.Disable()
        {
            _spinButtonState = SpinButtonState.AutospinStop;
            _spinBtn.Disabled = true;
            _spinBtn.PostStateMachineEvent("up_6");
        }

        void IAutoSpin.ReleaseSpinButton()
        {
        }

        public event Action InvokePanel = () => { };
        
        /// <summary>
        /// Ignored while the node is disabled. It passes null because OnSpinBtnTouch never reads
        /// its argument.
        /// </summary>
        public void Click()
        {
            if (!_spinBtn.Disabled)
            {
                OnSpinBtnTouch(null);
            }
        }
    }
}
