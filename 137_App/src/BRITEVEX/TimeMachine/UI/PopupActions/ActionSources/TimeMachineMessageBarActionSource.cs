/*
 * Switches the popup between its message text and the confirmation dialog. Showing the dialog
 * hides the text. Hiding the dialog replays the text's animation while the dialog plays its hide_0
 * state.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.PopupActions.ActionSources
{
    /// <summary>
    /// The popup's message bar and the time travel's confirmation dialog (the dlg node: "show", then "hide_0").
    /// </summary>
    public class TimeMachineMessageBarActionSource
    {
        private readonly ControlNode _text;
        private readonly ControlNode _textStates;
        private readonly ControlNode _dialog;

        public TimeMachineMessageBarActionSource(ControlNode text, ControlNode textStates, ControlNode dialog)
        {
            _text = text;
            _textStates = textStates;
            _dialog = dialog;
        }

        public void ShowDialog()
        {
            _text.PostStateMachineEvent("hide");
            _dialog.PostStateMachineEvent("show");
        }

        public Task HideDialog()
        {
            _text.PostStateMachineEvent("anim");
            // The returned task completes with the dialog's hide_0 event, so the animation
            // controller clears its dialog flag only then.
            return _dialog.PostStateMachineEventAsync("hide_0");
        }
    }
}
