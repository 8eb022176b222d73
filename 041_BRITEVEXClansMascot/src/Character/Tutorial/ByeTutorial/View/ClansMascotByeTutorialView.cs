/*
 * Shows the mascot farewell popup as a sequence of events posted to the byeByeSteps state machine,
 * advancing on taps caught by a touch hook. StartShowing plays the intro, waits for one tap and
 * then moves to the leaveStay state. From there the stay and leave buttons each start their own
 * chain of states and taps, which ends in DoClose with the matching result. Every wait is followed
 * by a check of the dispose token, which Dispose cancels, so a popup torn down mid-sequence posts
 * no further states and does not close itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Ext.Common.UI;
using BRITEVEX.Viper.Extensions;
using Core.Utils;
using Monosyne.Ext.Utils;

namespace BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View {
    [SceneResource("ClansMascot/ByeByePopup/sceneByeByePopup@.object")]
    public class ClansMascotByeTutorialView : PopupV3<ClansMascotByeTutorialViewResult> {
        /// <summary>
        /// Cancelled in Dispose; its token is taken once in the constructor and read by the async
        /// handlers after each await.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();
        /// <summary>
        /// One hook instance serves every tap wait: WaitAnyClick arms it with Add and listens for
        /// its Canceled event.
        /// </summary>
        private readonly ITouchHook _introTouchHook;
        private CancellationToken _disposeToken;
        public ControlNode _byeByeSteps;
        public ContainerNode _mascotCharacterHolder;
        public ContainerNode _texts;

        public MultilineBitmapTextNode _txtSuit;
        public BitmapTextNode _txt1;
        public BitmapTextNode _txt6;
        public MultilineBitmapTextNode _txt5;
        public MultilineBitmapTextNode _txtContinue;
        public MultilineBitmapTextNode _txt4;
        public BitmapTextNode _txt3;
        public ButtonNode _stayBtn;
        public ButtonNode _leaveBtn;
        public BitmapTextNode _leaveTxt8;
        /// <summary>
        /// Filled with FindAllById, so these hold every node under byeByeSteps with that id, not
        /// only the first one.
        /// </summary>
        public IReadOnlyCollection<MultilineBitmapTextNode> _byeByeStepstxt7;
        public IReadOnlyCollection<BitmapTextNode> _byeByeStepsleaveTxt9;
        public IReadOnlyCollection<MultilineBitmapTextNode> _byeByeStepstxtFinish;
        public MultilineBitmapTextNode _txtSuitNoComplete;
        public MultilineBitmapTextNode _txtSuitComplete;
        /// <summary>
        /// The leaveTxt8 node looked up under texts; _leaveTxt8 uses the same id searched from
        /// byeByeSteps, and LeaveTxt8Text reads that one.
        /// </summary>
        public BitmapTextNode _textsleaveTxt8;
        public BitmapTextNode _stayTxtBtn;
        public BitmapTextNode _leaveTxtBtn;

        public ClansMascotByeTutorialView(ContainerNode node, IHierarchicContentManager contentManager,
                                          ITouchHookBuilder touchHookBuilder) : base(node, contentManager) {
            _disposeToken = _disposeTokenSource.Token;
            _introTouchHook = touchHookBuilder.Build(nameof(ClansMascotByeTutorialView) + ".ByeByeSteps");

            // The button fields must already be assigned by InitializeComponents here, since the
            // handlers are attached to them directly.
            _leaveBtn.Clicked += LeaveBtnClicked;
            _stayBtn.Clicked += StayBtnClicked;
        }

        /// <summary>
        /// Stay path: the stay state, a tap, the stayToLeave state, a second tap, then the popup
        /// closes with Stay, so two taps are needed before the result is delivered.
        /// </summary>
        private async void StayBtnClicked() {
            ByeByeSteps_Stay();
            await WaitAnyClick();
            // WaitAnyClick is not tied to the dispose token, so the popup may have been disposed
            // during the wait; returning here keeps a disposed view from posting states or
            // closing.
            if (_disposeToken.IsCancellationRequested)
                return;
            ByeByeSteps_StayToLeave();
            await WaitAnyClick();
            if (_disposeToken.IsCancellationRequested)
                return;
            DoClose(ClansMascotByeTutorialViewResult.Stay);
        }
        /// <summary>
        /// Leave path: one tap after the leave state, then the leaveHide transition is played
        /// before the popup closes with Leave.
        /// </summary>
        private async void LeaveBtnClicked() {
            ByeByeSteps_Leave();
            await WaitAnyClick();
            if (_disposeToken.IsCancellationRequested)
                return;
            LeaveHide();
        }
        private async Task LeaveHide() {
            // Awaited with CancellationToken.None so the hide transition is not cut short;
            // disposal is checked only afterwards, right before DoClose.
            await _byeByeSteps.PostStateMachineEventAsync("leaveHide", CancellationToken.None);
            if (_disposeToken.IsCancellationRequested)
                return;
            DoClose(ClansMascotByeTutorialViewResult.Leave);
        }
        /// <summary>
        /// Public entry point of the sequence; it ends in the leaveStay state and leaves every
        /// later step to the stay and leave button handlers.
        /// </summary>
        public async void StartShowing() {
            ByeByeSteps_Intro();
            await WaitAnyClick();
            if (_disposeToken.IsCancellationRequested)
                return;
            ByeByeSteps_LeaveStay();
        }

        /// <summary>
        /// Arms the shared touch hook and finishes when its Canceled event is raised. The removal
        /// delegate passed to FromEvent also disposes the hook, and no cancellation token is given,
        /// so disposal of the view does not end the wait.
        /// </summary>
        private async Task WaitAnyClick() {
            _introTouchHook.Add();
            await TaskUtils.FromEvent(h => _introTouchHook.Canceled += h, h => {
                _introTouchHook.Canceled -= h;
                _introTouchHook.Dispose();
            }, CancellationToken.None);
        }
        public ContainerNode MascotCharacterHolder => _mascotCharacterHolder;
        /// <summary>
        /// Copies the visual text of the txtSuitComplete node into txtSuit; the two nodes under
        /// texts serve as the sources for the suit message.
        /// </summary>
        public void UpdateSuitCompletedText() {
            _txtSuit.TextRenderer.Text = TxtSuitCompleteText;
        }
        public void UpdateSuitNotCompletedText() {
            _txtSuit.TextRenderer.Text = TxtSuitNoCompleteText;
        }
        /// <summary>
        /// The source is cancelled before it is disposed so every pending handler sees the request
        /// after its await; the view is then detached from its parent and the hook is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _disposeTokenSource.Cancel();
                _disposeTokenSource.Dispose();
                this.DetachFromParent();
                _introTouchHook?.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each wrapper posts one named event to the byeByeSteps state machine. Of these, the
        /// handlers in this class use intro, leaveStay, stay, stayToLeave and leave, and LeaveHide
        /// posts leaveHide asynchronously.
        /// </summary>
        public void ByeByeSteps_Empty() => _byeByeSteps.PostStateMachineEvent("empty");
        public void ByeByeSteps_Intro() => _byeByeSteps.PostStateMachineEvent("intro");
        public void ByeByeSteps_CompleteSuit() => _byeByeSteps.PostStateMachineEvent("completeSuit");
        public void ByeByeSteps_LeaveStay() => _byeByeSteps.PostStateMachineEvent("leaveStay");
        public void ByeByeSteps_Stay() => _byeByeSteps.PostStateMachineEvent("stay");
        public void ByeByeSteps_Leave() => _byeByeSteps.PostStateMachineEvent("leave");
        public void ByeByeSteps_StayToLeave() => _byeByeSteps.PostStateMachineEvent("stayToLeave");
        public void ByeByeSteps_LeaveHide() => _byeByeSteps.PostStateMachineEvent("leaveHide");
        /// <summary>
        /// These post the up event to a single button's own state machine, not to byeByeSteps.
        /// </summary>
        public void StayBtn_Up() => _stayBtn.PostStateMachineEvent("up");
        public void LeaveBtn_Up() => _leaveBtn.PostStateMachineEvent("up");

        /// <summary>
        /// Resolves every node by id under byeByeSteps, texts or a button, so a node has to sit
        /// under that parent in the scene to be found; base.InitializeComponents runs only after
        /// all fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            _byeByeSteps = _sceneObject.FindById<ControlNode>("byeByeSteps");
            _mascotCharacterHolder = _byeByeSteps.FindById<ContainerNode>("mascotCharacterHolder");
            _texts = _byeByeSteps.FindById<ContainerNode>("texts");
            _txtSuit = _byeByeSteps.FindById<MultilineBitmapTextNode>("txtSuit");
            _txt1 = _byeByeSteps.FindById<BitmapTextNode>("txt1");
            _txt6 = _byeByeSteps.FindById<BitmapTextNode>("txt6");
            _txt5 = _byeByeSteps.FindById<MultilineBitmapTextNode>("txt5");
            _txtContinue = _byeByeSteps.FindById<MultilineBitmapTextNode>("txtContinue");
            _txt4 = _byeByeSteps.FindById<MultilineBitmapTextNode>("txt4");
            _txt3 = _byeByeSteps.FindById<BitmapTextNode>("txt3");
            _stayBtn = _byeByeSteps.FindById<ButtonNode>("stayBtn");
            _leaveBtn = _byeByeSteps.FindById<ButtonNode>("leaveBtn");
            _leaveTxt8 = _byeByeSteps.FindById<BitmapTextNode>("leaveTxt8");
            _byeByeStepstxt7 = _byeByeSteps.FindAllById<MultilineBitmapTextNode>("txt7");
            _byeByeStepsleaveTxt9 = _byeByeSteps.FindAllById<BitmapTextNode>("leaveTxt9");
            _byeByeStepstxtFinish = _byeByeSteps.FindAllById<MultilineBitmapTextNode>("txtFinish");
            _txtSuitNoComplete = _texts.FindById<MultilineBitmapTextNode>("txtSuitNoComplete");
            _txtSuitComplete = _texts.FindById<MultilineBitmapTextNode>("txtSuitComplete");
            _textsleaveTxt8 = _texts.FindById<BitmapTextNode>("leaveTxt8");
            _stayTxtBtn = _stayBtn.FindById<BitmapTextNode>("stayTxtBtn");
            _leaveTxtBtn = _leaveBtn.FindById<BitmapTextNode>("leaveTxtBtn");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each access reads the text currently shown by the node rather than a cached copy.
        /// </summary>
        public string TxtSuitNoCompleteText => TextHelpers.GetVisualText(_txtSuitNoComplete);
        public string TxtSuitCompleteText => TextHelpers.GetVisualText(_txtSuitComplete);
        public string LeaveTxt8Text => TextHelpers.GetVisualText(_leaveTxt8);
    }
}
