/*
 * Drives the jackpot step of a saga island map by posting named state-machine events to scene
 * nodes. The three buttons btnJackpot, spinBtn and spinBtnBig all route to one handler that
 * reports this step's id through StepClicked. The "View update" methods translate calls such as
 * ShowMajorAnim or ShowGrandBar into events on the jackpot container or the progress container.
 * The progress bar value and the star-amount text are written directly, and several sound nodes
 * take only off and play events. InitializeComponents resolves every node before the constructor
 * subscribes to the buttons.
 */
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;

namespace BRITEVEX.Saga.View.Island
{
    [SceneResource("Saga/Island/sceneJackPot.object", ScreenConstructor.SF_ScreenBase_Constructor, SceneVersion.v2)]
    public class SagaIslandJackpotView : SagaIslandStepViewBase
    {
        public ControlNode _progressContainer;
        public ControlNode _jackPotContainer;
        public ControlNode _jpLockVoice;
        public ControlNode _updatingJpBar;
        public ControlNode _updatingJpBig;
        public ControlNode _unlockSound;
        public ControlNode _btnBigSound;
        public ControlNode _updatingProgress;
        public ProgressBarNode _progressBar;
        public BitmapTextNode _jpStarAmount;
        public ButtonNode _btnJackpot;
        public ButtonNode _spinBtn;
        public ButtonNode _spinBtnBig;
        public BitmapTextNode _spinTxt;
        public BitmapTextNode _spinTxtBig;

        public SagaIslandJackpotView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // All three buttons share one handler, so any of them reports the same step id.
            // Subscribing here relies on InitializeComponents having already assigned these
            // fields.
            _btnJackpot.Clicked += OnJackpotClicked;
            _spinBtn.Clicked += OnJackpotClicked;
            _spinBtnBig.Clicked += OnJackpotClicked;
        }

        /// <summary>
        /// Builds a new array on each read and lists only the two spin buttons, although
        /// _btnJackpot also raises the click handler.
        /// </summary>
        public override AbstractNode[] ClickableObjects => new AbstractNode[] { _spinBtn, _spinBtnBig };

        public override void CustomizeGraphicAssets(Stream stream)
        {
        }

        #region View update


        /// <summary>
        /// Posts lockJP only, and the separate LockJPSound event is not sent from here.
        /// </summary>
        public void ShowLock()
        {
            JackPotContainer_LockJP();
        }

        /// <summary>
        /// Each level has a resting form, such as ShowMinor posting "minorJP", and an animated
        /// form, such as ShowMinorAnim posting "showMinorJp". Major and Grand follow the same
        /// pattern.
        /// </summary>
        public void ShowMinor()
        {
            JackPotContainer_MinorJP();
        }

        public void ShowMinorAnim()
        {
            JackPotContainer_ShowMinorJp();
        }

        public void ShowMajor()
        {
            JackPotContainer_MajorJP();
        }

        public void ShowMajorAnim()
        {
            JackPotContainer_ShowMajorJp();
        }

        public void ShowGrand()
        {
            JackPotContainer_GrandJP();
        }

        public void ShowGrandAnim()
        {
            JackPotContainer_ShowGrandJp();
        }

        /// <summary>
        /// The resting event is "collectedJp" and the animated one is "showCollectJp", so the two
        /// names differ by more than the show prefix.
        /// </summary>
        public void ShowCollected()
        {
            JackPotContainer_CollectedJp();
        }

        public void ShowCollectedAnim()
        {
            JackPotContainer_ShowCollectJp();
        }

        /// <summary>
        /// Both methods post to the progress container: "default" here and "hideGrandProgress" in
        /// the animated form.
        /// </summary>
        public void HideProgressBar()
        {
            ProgressContainer_Default();
        }

        public void HideProgressBarAnim()
        {
            ProgressContainer_HideGrandProgress();
        }

        /// <summary>
        /// The minor bar has only a resting event, while the major and grand bars each also have a
        /// Show...Anim variant.
        /// </summary>
        public void ShowMinorBar()
        {
            ProgressContainer_MinorProgress();
        }

        public void ShowMajorBar()
        {
            ProgressContainer_MajorProgress();
        }

        public void ShowMajorBarAnim()
        {
            ProgressContainer_ShowMajorProgress();
        }

        public void ShowGrandBar()
        {
            ProgressContainer_GrandProgress();
        }

        public void ShowGrandBarAnim()
        {
            ProgressContainer_ShowGrandProgress();
        }

        /// <summary>
        /// Writes the string verbatim, so the caller does any number formatting.
        /// </summary>
        public void SetStarsAmount(string starsTxt)
        {
            _jpStarAmount.TextRenderer.Text = starsTxt;
        }

        /// <summary>
        /// Sets the value at once, with no animation and no clamping here. Its meaning depends on
        /// whatever minimum and maximum the bar already has, and none are set in this class.
        /// </summary>
        public void SetBarProgress(float value)
        {
            _progressBar.Numeric.Value = value;
        }

        /// <summary>
        /// Starts the updatingProgress node with "play"; UpdatingProgress_Off posts the matching
        /// "off".
        /// </summary>
        public void PlayProgressUpdateSound()
        {
            UpdatingProgress_Play();
        }

        /// <summary>
        /// Reads the live value, so after SetBarProgress(0.5f) it returns 0.5.
        /// </summary>
        public float CurrentBarProgress => _progressBar.Numeric.Value;

        #endregion

        /// <summary>
        /// Reports the step id held by the base class, whichever of the three buttons was pressed.
        /// </summary>
        private void OnJackpotClicked()
        {
            StepClicked(_stepId);
        }

        #region generated_code

        /// <summary>
        /// Each method below posts one fixed event name to one node. The strings must match that
        /// node's state-machine events exactly, including mixed capitals such as "LockJPSound".
        /// </summary>
        public void ProgressContainer_MinorProgress()
        {
            _progressContainer.PostStateMachineEvent("minorProgress");
        }

        public void ProgressContainer_ShowMajorProgress()
        {
            _progressContainer.PostStateMachineEvent("showMajorProgress");
        }

        public void ProgressContainer_MajorProgress()
        {
            _progressContainer.PostStateMachineEvent("majorProgress");
        }

        public void ProgressContainer_ShowGrandProgress()
        {
            _progressContainer.PostStateMachineEvent("showGrandProgress");
        }

        public void ProgressContainer_GrandProgress()
        {
            _progressContainer.PostStateMachineEvent("grandProgress");
        }

        public void ProgressContainer_HideGrandProgress()
        {
            _progressContainer.PostStateMachineEvent("hideGrandProgress");
        }

        public void ProgressContainer_Default()
        {
            _progressContainer.PostStateMachineEvent("default");
        }

        public void JackPotContainer_LockJP()
        {
            _jackPotContainer.PostStateMachineEvent("lockJP");
        }

        /// <summary>
        /// This sound event goes to the jackpot container itself rather than to a separate sound
        /// node.
        /// </summary>
        public void JackPotContainer_LockJPSound()
        {
            _jackPotContainer.PostStateMachineEvent("LockJPSound");
        }

        public void JackPotContainer_ShowMinorJp()
        {
            _jackPotContainer.PostStateMachineEvent("showMinorJp");
        }

        public void JackPotContainer_MinorJP()
        {
            _jackPotContainer.PostStateMachineEvent("minorJP");
        }

        public void JackPotContainer_ShowMajorJp()
        {
            _jackPotContainer.PostStateMachineEvent("showMajorJp");
        }

        public void JackPotContainer_MajorJP()
        {
            _jackPotContainer.PostStateMachineEvent("majorJP");
        }

        public void JackPotContainer_ShowGrandJp()
        {
            _jackPotContainer.PostStateMachineEvent("showGrandJp");
        }

        public void JackPotContainer_GrandJP()
        {
            _jackPotContainer.PostStateMachineEvent("grandJP");
        }

        public void JackPotContainer_ShowCollectJp()
        {
            _jackPotContainer.PostStateMachineEvent("showCollectJp");
        }

        public void JackPotContainer_CollectedJp()
        {
            _jackPotContainer.PostStateMachineEvent("collectedJp");
        }

        public void BtnJackpot_Up()
        {
            _btnJackpot.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The hover variants switch a spin button between "noSoundHover" and "yesSoundHover", and
        /// "up" is posted separately.
        /// </summary>
        public void SpinBtn_NoSoundHover()
        {
            _spinBtn.PostStateMachineEvent("noSoundHover");
        }

        public void SpinBtn_YesSoundHover()
        {
            _spinBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }

        public void SpinBtnBig_NoSoundHover()
        {
            _spinBtnBig.PostStateMachineEvent("noSoundHover");
        }

        public void SpinBtnBig_YesSoundHover()
        {
            _spinBtnBig.PostStateMachineEvent("yesSoundHover");
        }

        public void SpinBtnBig_Up()
        {
            _spinBtnBig.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Each sound node has only an off and play pair, posted to its own state machine.
        /// </summary>
        public void JpLockVoice_Off()
        {
            _jpLockVoice.PostStateMachineEvent("off");
        }

        public void JpLockVoice_Play()
        {
            _jpLockVoice.PostStateMachineEvent("play");
        }

        public void UpdatingJpBar_Off()
        {
            _updatingJpBar.PostStateMachineEvent("off");
        }

        public void UpdatingJpBar_Play()
        {
            _updatingJpBar.PostStateMachineEvent("play");
        }

        public void UpdatingJpBig_Off()
        {
            _updatingJpBig.PostStateMachineEvent("off");
        }

        public void UpdatingJpBig_Play()
        {
            _updatingJpBig.PostStateMachineEvent("play");
        }

        /// <summary>
        /// UnlockSound and BtnBigSound follow the same off and play pattern on their own nodes.
        /// </summary>
        public void UnlockSound_Off()
        {
            _unlockSound.PostStateMachineEvent("off");
        }

        public void UnlockSound_Play()
        {
            _unlockSound.PostStateMachineEvent("play");
        }

        public void BtnBigSound_Off()
        {
            _btnBigSound.PostStateMachineEvent("off");
        }

        public void BtnBigSound_Play()
        {
            _btnBigSound.PostStateMachineEvent("play");
        }

        public void UpdatingProgress_Off()
        {
            _updatingProgress.PostStateMachineEvent("off");
        }

        public void UpdatingProgress_Play()
        {
            _updatingProgress.PostStateMachineEvent("play");
        }

        #endregion


        /// <summary>
        /// The ids are used exactly as written, some with a leading capital such as "JpLockVoice"
        /// or "BtnBigSound" and others lower case.
        /// </summary>
        protected override void InitializeComponents()
        {
            _progressContainer = _sceneObject.FindById<ControlNode>("progressContainer");
            _jackPotContainer = _sceneObject.FindById<ControlNode>("jackPotContainer");
            _jpLockVoice = _sceneObject.FindById<ControlNode>("JpLockVoice");
            _updatingJpBar = _sceneObject.FindById<ControlNode>("UpdatingJpBar");
            _updatingJpBig = _sceneObject.FindById<ControlNode>("updatingJpBig");
            _unlockSound = _sceneObject.FindById<ControlNode>("unlockSound");
            _btnBigSound = _sceneObject.FindById<ControlNode>("BtnBigSound");
            _updatingProgress = _sceneObject.FindById<ControlNode>("updatingProgress");

            // The bar and the star text are searched inside _progressContainer, so that field must
            // be assigned first.
            _progressBar = _progressContainer.FindById<ProgressBarNode>("ProgressBar");
            _jpStarAmount = _progressContainer.FindById<BitmapTextNode>("jpStarAmount");

            // The three buttons are looked up inside _jackPotContainer, and the constructor relies
            // on all three being assigned here.
            _btnJackpot = _jackPotContainer.FindById<ButtonNode>("btnJackpot");
            _spinBtn = _jackPotContainer.FindById<ButtonNode>("spinBtn");
            _spinBtnBig = _jackPotContainer.FindById<ButtonNode>("spinBtnBig");
            // Each label is searched inside its own button, so both buttons must already be
            // resolved.
            _spinTxt = _spinBtn.FindById<BitmapTextNode>("spinTxt");
            _spinTxtBig = _spinBtnBig.FindById<BitmapTextNode>("spinTxtBig");

            // Base initialization runs only after every field here is assigned.
            base.InitializeComponents();
        }
    }
}
