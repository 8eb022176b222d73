/*
 * Drives the gate step of a saga island map by posting named state-machine events to nodes of a
 * loaded scene. InitializeComponents resolves the gate nodes, and the constructor then hooks the
 * gate button so that a click reports this step's id through StepClicked. The star methods fill
 * one progress bar and two count labels, one on a dynamic bar and one on a static bar, and they
 * switch both bars between counter and blue events together. The gate-arc methods set the loced,
 * ready and open events at once, or await the animated showReady and showOpen events.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.TextAnimator;
using SF.Common.View.Customization;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.View.Island
{
    [SceneResource("Saga/Island/sceneGate.object", ScreenConstructor.SF_ScreenBase_Constructor, SceneVersion.v2)]
    public class SagaIslandGateView : SagaIslandStepViewBase
    {
        /// <summary>
        /// Passed as the length of the bar's animate action in UpdateStarProgressWithAnimation, in
        /// whatever unit that action expects.
        /// </summary>
        private const int ProgressAnimationDuration = 1000;
        private const float ZeroProgress = 0.0f;

        private readonly ITextAnimator _textAnimator;

        public ControlNode _positionGate;
        public ButtonNode _gateBtn;
        public ControlNode _gateArc;
        public ProgressBarNode _progress;
        public ControlNode _starBarGateDynamic;
        public ControlNode _starBarGateStatic;
        public ContainerNode _starHolderGate;
        public ContainerNode _starHolderBlueGate;
        public BitmapTextNode _starBarGateDynamictxtNumberGate;
        public BitmapTextNode _starBarGateStatictxtNumberGate;


        /// <summary>
        /// Subscribing to _gateBtn here relies on InitializeComponents having assigned it before
        /// this body runs, since nothing else in this class sets the field.
        /// </summary>
        public SagaIslandGateView(ContainerNode rootNode, IHierarchicContentManager contentManager, ITextAnimator textAnimator)
            : base(rootNode, contentManager)
        {
            _textAnimator = textAnimator;

            _gateBtn.Clicked += OnGateBtnClicked;
        }

        /// <summary>
        /// Builds a new array on each read, and only the gate button is exposed as clickable.
        /// </summary>
        public override AbstractNode[] ClickableObjects => new AbstractNode[] { _gateBtn };

        private void OnGateBtnClicked()
        {
            StepClicked(_stepId);
        }

        public override void CustomizeGraphicAssets(Stream stream)
        {
        }

        /// <summary>
        /// Puts the streamed image into the plain star holder on the dynamic bar, leaves only the
        /// dynamic bar visible and posts blueStarGateHideDynamic to it.
        /// </summary>
        public void CustomizeStar(Stream stream)
        {
            stream.AddCustomImage(_starHolderGate);
            _starBarGateStatic.Hidden = true;
            _starBarGateDynamic.Hidden = false;
            StarBarGateDynamic_BlueStarGateHideDynamic();
        }

        /// <summary>
        /// Same sequence as CustomizeStar, but the image goes into the blue holder. Both methods
        /// unhide the dynamic bar, so they undo an earlier HideProgress for it.
        /// </summary>
        public void CustomizeCompletedStar(Stream stream)
        {
            stream.AddCustomImage(_starHolderBlueGate);
            _starBarGateStatic.Hidden = true;
            _starBarGateDynamic.Hidden = false;
            StarBarGateDynamic_BlueStarGateHideDynamic();
        }

        /// <summary>
        /// Both labels show the target, not the current count. For current 3 and target 10, each
        /// label reads "10" and the bar receives 0, 3 and 10.
        /// </summary>
        public void SetStarProgress(int current, int target)
        {
            _starBarGateDynamictxtNumberGate.ChangeText(target.ToString());
            _starBarGateStatictxtNumberGate.ChangeText(target.ToString());
            _progress.Numeric.SetValues(ZeroProgress, current, target);
        }

        /// <summary>
        /// Animates from the value the bar already holds, so SetStarProgress or an earlier call
        /// must have set the start. Moving from 3 to 7 runs over ProgressAnimationDuration, and the
        /// task ends when that single action ends.
        /// </summary>
        public async Task UpdateStarProgressWithAnimation(int current)
        {
            var animations = new List<Task>();

            var progressBarAnimation = _progress.GetAnimateProgressBarValueAction(_progress.Numeric.Value, current, ProgressAnimationDuration);
            animations.Add(_progress.StartActionAsync(progressBarAnimation));

            await Task.WhenAll(animations);
        }

        /// <summary>
        /// Only Left selects position1, and every other direction value falls through to position2.
        /// </summary>
        public void SetDirection(SagaIslandStepDirection stepDirection)
        {
            if (stepDirection == SagaIslandStepDirection.Left)
            {
                PositionGate_Position1();
            }
            else
            {
                PositionGate_Position2();
            }
        }

        /// <summary>
        /// Posts the counter events to both bars so they stay in matching states, as
        /// ShowFinishedCurrency does with the blue events.
        /// </summary>
        public void ShowUnderProgressCurrency()
        {
            StarBarGateDynamic_CounterStarGateDynamic();
            StarBarGateStatic_CounterStarGate();
        }

        public void ShowFinishedCurrency()
        {
            StarBarGateDynamic_BlueStarGateDynamic();
            StarBarGateStatic_BlueStarGate();
        }

        /// <summary>
        /// Posts the same event as GateArc_ShowReady, but returns the async post's task so that the
        /// caller can wait before the next step.
        /// </summary>
        public async Task ShowReadyAnimation()
        {
            await _gateArc.PostStateMachineEventAsync("showReady");
        }

        public async Task ShowOpeningAnimation()
        {
            await _gateArc.PostStateMachineEventAsync("showOpen");
        }

        /// <summary>
        /// Reads Numeric.Max, so SetStarProgress must have set the target first; with a target of
        /// 10, both labels become "10". The text is assigned through TextRenderer instead of
        /// ChangeText, and then both bars switch to their blue events.
        /// </summary>
        public void SetStarProgressCompleted()
        {
            _starBarGateDynamictxtNumberGate.TextRenderer.Text = _progress.Numeric.Max.ToString();
            _starBarGateStatictxtNumberGate.TextRenderer.Text = _progress.Numeric.Max.ToString();
            ShowFinishedCurrency();
        }

        /// <summary>
        /// Hides the bar and both star bars but leaves the gate arc and button alone.
        /// </summary>
        public void HideProgress()
        {
            _progress.Hidden = true;
            _starBarGateStatic.Hidden = true;
            _starBarGateDynamic.Hidden = true;
        }

        /// <summary>
        /// These three setters post the resting events open, ready and loced, without the show
        /// events that the two animation methods await.
        /// </summary>
        public void SetOpenedState()
        {
            GateArc_Open();
        }

        public void SetReadyToOpenState()
        {
            GateArc_Ready();
        }

        public void SetClosedState()
        {
            GateArc_Loced();
        }

        /// <summary>
        /// True hides the button and false shows it.
        /// </summary>
        public void HideButton(bool isHidden)
        {
            _gateBtn.Hidden = isHidden;
        }

        /// <summary>
        /// Chosen by SetDirection. The arc, the progress bar and both star bars are found under
        /// _positionGate in InitializeComponents.
        /// </summary>
        public void PositionGate_Position1()
        {
            _positionGate.PostStateMachineEvent("position1");
        }

        public void PositionGate_Position2()
        {
            _positionGate.PostStateMachineEvent("position2");
        }

        /// <summary>
        /// SetClosedState depends on this exact event string, "loced".
        /// </summary>
        public void GateArc_Loced()
        {
            _gateArc.PostStateMachineEvent("loced");
        }

        public void GateArc_ShowReady()
        {
            _gateArc.PostStateMachineEvent("showReady");
        }

        public void GateArc_Ready()
        {
            _gateArc.PostStateMachineEvent("ready");
        }

        public void GateArc_ShowOpen()
        {
            _gateArc.PostStateMachineEvent("showOpen");
        }

        public void GateArc_Open()
        {
            _gateArc.PostStateMachineEvent("open");
        }

        /// <summary>
        /// Each dynamic-bar event name ends in Dynamic. Every posted string must match a
        /// state-machine event of that node exactly.
        /// </summary>
        public void StarBarGateDynamic_YelowStarGateDynamic()
        {
            _starBarGateDynamic.PostStateMachineEvent("yelowStarGateDynamic");
        }

        public void StarBarGateDynamic_CounterStarGateDynamic()
        {
            _starBarGateDynamic.PostStateMachineEvent("counterStarGateDynamic");
        }

        public void StarBarGateDynamic_BlueStarGateDynamic()
        {
            _starBarGateDynamic.PostStateMachineEvent("blueStarGateDynamic");
        }

        public void StarBarGateDynamic_BlueStarGateIdleDynamic()
        {
            _starBarGateDynamic.PostStateMachineEvent("blueStarGateIdleDynamic");
        }

        public void StarBarGateDynamic_BlueStarGateHideDynamic()
        {
            _starBarGateDynamic.PostStateMachineEvent("blueStarGateHideDynamic");
        }

        /// <summary>
        /// Static-bar event names carry no Dynamic suffix, and these strings must also match
        /// exactly.
        /// </summary>
        public void StarBarGateStatic_YelowStarGate()
        {
            _starBarGateStatic.PostStateMachineEvent("yelowStarGate");
        }

        public void StarBarGateStatic_CounterStarGate()
        {
            _starBarGateStatic.PostStateMachineEvent("counterStarGate");
        }

        public void StarBarGateStatic_BlueStarGate()
        {
            _starBarGateStatic.PostStateMachineEvent("blueStarGate");
        }

        public void StarBarGateStatic_BlueStarGateIdle()
        {
            _starBarGateStatic.PostStateMachineEvent("blueStarGateIdle");
        }
        /// <summary>
        /// Posts "up" to the gate button's own state machine, apart from its Clicked handler.
        /// </summary>
        public void GateBtn_Up()
        {
            _gateBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Only _positionGate and _gateBtn are looked up on the whole scene. The rest are searched
        /// inside _positionGate or a star bar, so those parents must be assigned first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _positionGate = _sceneObject.FindById<ControlNode>("positionGate");

            _gateBtn = _sceneObject.FindById<ButtonNode>("gateBtn");

            _gateArc = _positionGate.FindById<ControlNode>("gateArc");
            _progress = _positionGate.FindById<ProgressBarNode>("Progress");

            _starBarGateDynamic = _positionGate.FindById<ControlNode>("starBarGateDynamic");
            _starBarGateStatic = _positionGate.FindById<ControlNode>("starBarGateStatic");

            _starHolderGate = _starBarGateDynamic.FindById<ContainerNode>("starHolderGate");
            _starHolderBlueGate = _starBarGateDynamic.FindById<ContainerNode>("starHolderBlueGate");
            // Both labels share the id txtNumberGate, and searching inside each star bar keeps
            // them apart.
            _starBarGateDynamictxtNumberGate = _starBarGateDynamic.FindById<BitmapTextNode>("txtNumberGate");
            _starBarGateStatictxtNumberGate = _starBarGateStatic.FindById<BitmapTextNode>("txtNumberGate");

            // Base initialization runs only after every field here is assigned.
            base.InitializeComponents();
        }
    }
}
