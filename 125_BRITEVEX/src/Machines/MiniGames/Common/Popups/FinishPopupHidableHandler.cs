/*
 * Waits for the popup's close button and completes Result with whether sharing was chosen,
 * optionally after playing the popup's hide state. The task finishes once, either from the click
 * itself or from the end of the hide state's enter action.
 */
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.MiniGames.Common.Popups
{
    public class FinishPopupHidableHandler
    {
        private const string HideStateName = "hide";

        private readonly TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

        private readonly AbstractNode _popup;
        private readonly bool _withHideBehaviour;

        private readonly AbstractButtonNode _closeBtn;
        private readonly CheckBoxNode _checkBox;

        private readonly bool _isSharingEnabled;

        public FinishPopupHidableHandler(
            AbstractNode popup, 
            string closeButtonId, 
            string shareCheckboxId, 
            bool withHideBehaviour)
        {
            _popup = popup;
            _withHideBehaviour = withHideBehaviour;
            _checkBox = popup.FindById<CheckBoxNode>(shareCheckboxId);
            _closeBtn = popup.FindById<AbstractButtonNode>(closeButtonId);
            // This constructor is for popups with a share checkbox; the result follows the
            // checkbox's Checked value at close time.
            _isSharingEnabled = true;

            _closeBtn.Clicked += CloseBtnClicked;
        }

        public FinishPopupHidableHandler
            (AbstractNode popup, 
            string closeButtonId, 
            bool withHideBehaviour)
        {
            _popup = popup;
            _withHideBehaviour = withHideBehaviour;
            // No checkbox is looked up here. Because the flag is false, the short-circuit in every
            // SetResult call never reads the null checkbox, and the result is false.
            _isSharingEnabled = false;

            _closeBtn = popup.FindById<AbstractButtonNode>(closeButtonId);
            _closeBtn.Clicked += CloseBtnClicked;
        }

        public Task<bool> Result { get { return _taskCompletionSource.Task; } }

        private void CloseBtnClicked()
        {
            // Unsubscribing and disabling the button keep a second click from calling SetResult
            // again, which would throw on an already completed task.
            _closeBtn.Clicked -= CloseBtnClicked;
            _closeBtn.Disabled = true;

            if (!_withHideBehaviour)
            {
                _taskCompletionSource.SetResult(_isSharingEnabled && _checkBox.Checked);
                return;
            }

            // Completion happens at once when the popup has no state machine or no state named
            // hide.
            var control = _popup.FindByControl();

            if (control.StateMachine == null)
            {
                _taskCompletionSource.SetResult(_isSharingEnabled && _checkBox.Checked);
                return;
            }

            var hideState = control.StateMachine.FindStateById<BaseState>(HideStateName);

            if (hideState == null)
            {
                _taskCompletionSource.SetResult(_isSharingEnabled && _checkBox.Checked);
                return;
            }

            // The handler is subscribed before the event is sent, so completion is still caught if
            // the enter action finishes during SendEvent.
            hideState.EnterAction.Done += EnterAction_OnDone;
            control.StateMachine.SendEvent(new ParamEvent<string>(HideStateName));
        }

        private void EnterAction_OnDone()
        {
            _taskCompletionSource.SetResult(_isSharingEnabled && _checkBox.Checked);
        }
    }
}
