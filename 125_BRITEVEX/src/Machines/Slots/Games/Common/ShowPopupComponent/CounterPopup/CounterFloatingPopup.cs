/*
 * Floating popup that counts a free-spins number up on screen. StartAnimation reads the counts
 * from a CounterFloatingPopupEventInfo and plays the timer's play0 state. When that state's enter
 * action finishes, Timer0OnDone starts a ProgressAnimator that writes each value into every
 * txt_freeSpins node over the length of the play1 state. The animator exists only after play0
 * ends, which is why Dispose allows it to be null.
 */
using System.Collections.Generic;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.CounterPopup
{
    public class CounterFloatingPopup : SimpleFloatingPopup
    {
        #region Constants

        private const string Play0State = "play0";
        private const string Play1State = "play1";
        #endregion Constants


        #region Fields
        private readonly System.Collections.Generic.List<AbstractNode> _freeSpinsTexts;
        private readonly ControlNode _timer;
        private readonly AbstractState _timer0State;
        /// <summary>
        /// Read once from the play1 state, so the count-up lasts as long as that state's animation.
        /// </summary>
        private readonly float _countingDuration;
        private ProgressAnimator _progressAnimator;
        private int _fsCount;
        private int _startFsCount;
        #endregion Fields


        #region Construction

        public CounterFloatingPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _freeSpinsTexts = rootSceneObject.FindAllById<AbstractNode>("txt_freeSpins");
            // Cleared at construction so no placeholder text shows before counting starts.
            _freeSpinsTexts.ChangeText(string.Empty);
            _timer = rootSceneObject.FindById<ControlNode>("timer");
            _timer0State = _timer.StateMachine.FindStateById(Play0State);
            _countingDuration = _timer.FindStateDuration(Play1State);
        }

        #endregion Construction


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _progressAnimator.DisposeIfNotNull();
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            // This is a direct cast, so any other IShowPopupEventInfo type throws
            // InvalidCastException here.
            var isInfo = (CounterFloatingPopupEventInfo)showPopupEventInfo;
            _fsCount = isInfo.FsCount;
            _startFsCount = isInfo.StartFsCount;
            // Subscribed before play0 is posted so the Done signal cannot be missed; Timer0OnDone
            // removes the handler again, so it fires once per start.
            _timer0State.EnterAction.Done += Timer0OnDone;
            _timer.PostStateMachineEvent(Play0State);
            base.StartAnimation(showPopupEventInfo);
        }

        private void Timer0OnDone()
        {
            _timer0State.EnterAction.Done -= Timer0OnDone;
            // Counting starts one above the start value and ends at start plus count. For
            // StartFsCount 5 and FsCount 10, the text runs from 6 to 15.
            _progressAnimator = new ProgressAnimator(FramePulse, _startFsCount + 1, v => _freeSpinsTexts.ChangeText(v));
            _progressAnimator.Animate(_startFsCount + _fsCount, _countingDuration);
        }
    }
}
