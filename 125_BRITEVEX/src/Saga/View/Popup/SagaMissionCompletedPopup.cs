/*
 * Shows a mission-completed popup built from a scene resource. InitializeComponents finds the
 * named nodes in the scene tree. SetMissionView copies text from template text nodes into the
 * visible up, down or middle slots and the back-button label. The back button, the keep button and
 * the back key all close through DoClose, which plays the popup's "hide" transition before the
 * base close runs. The many small public methods each post one named event to the state machine of
 * the popup, confetti, sound or button node.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup
{
    [SceneResource("Saga/MissionCompletedPopup/scenePopupMissionComplete.object")]
    public class SagaMissionCompletedPopup : SagaPopupBase, ISagaMissionCompletedView
    {
        public ControlNode _popup;
        public ControlNode _startSound;
        public ControlNode _confetySound;
        public RenderTargetNode _confetyRT;
        public ButtonNode _keepBtn;
        public ButtonNode _backBtn;
        public ContainerNode _allTxtPopupDown;
        public ContainerNode _allTxtPopupUp;
        public ContainerNode _allTxtPopupMiddle;
        public RenderTargetNode _rtNode;
        public ControlNode _confetyAnim;
        public BitmapTextNode _keepSpinigTxt;
        public BitmapTextNode _backToIslandTxt;
        public MultilineBitmapTextNode _popupTxtDown;
        public BitmapTextNode _popupTxtUp;
        public MultilineBitmapTextNode _popupTxtMiddle;
        public BitmapTextNode _completedTxt;
        public ContainerNode _backBtntexts;
        public ContainerNode _allTxtPopupDowntexts;
        public ContainerNode _allTxtPopupUptexts;
        public ContainerNode _allTxtPopupMiddletexts;
        public BitmapTextNode _goExploreTxt;
        public BitmapTextNode _checkItOutTxt;
        public MultilineBitmapTextNode _allmissionCompleted;
        public MultilineBitmapTextNode _exploreNewParts;
        public BitmapTextNode _youLegendTxt;
        public BitmapTextNode _theMistIsGoneTxt;
        public MultilineBitmapTextNode _youCanNowPlay;
        private bool _isClosing;

        public SagaMissionCompletedPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // This body needs _backBtn and _keepBtn to be set already, and InitializeComponents is
            // the only code here that assigns them. The back button closes with Success, while the
            // keep button closes with Nothing, the same result as the back key in OnBackButton.
            _backBtn.Clicked += () => DoClose(SagaPopupResult.Success);
            _keepBtn.Clicked += () => DoClose(SagaPopupResult.Nothing);
        }

        public void SetMissionView(bool isCompletedAllMissions, bool isSingleMiddleText)
        {
            // When all missions are complete, isSingleMiddleText is ignored and the early return
            // keeps the other branches from overwriting the up and down slots. For example, (true,
            // true) gives the YouLegend/AllmissionCompleted/GoExplore texts, not the middle text.
            if (isCompletedAllMissions)
            {
                _popupTxtUp.TextRenderer.Text = YouLegendTxtText;
                _popupTxtDown.TextRenderer.Text = AllmissionCompletedText;
                _backToIslandTxt.TextRenderer.Text = GoExploreTxtText;
                return;
            }

            // Each branch writes only its own slots and leaves the others unchanged. (false, true)
            // sets only the middle text and a CheckItOut label, and (false, false) sets the up and
            // down texts with a GoExplore label.
            if (isSingleMiddleText)
            {
                _popupTxtMiddle.TextRenderer.Text = YouCanNowPlayText;
                _backToIslandTxt.TextRenderer.Text = CheckItOutTxtText;
            }
            else
            {
                _popupTxtUp.TextRenderer.Text = TheMistIsGoneTxtText;
                _popupTxtDown.TextRenderer.Text = ExploreNewPartsText;
                _backToIslandTxt.TextRenderer.Text = GoExploreTxtText;
            }
        }

        protected override void OnBackButton()
        {
            DoClose(SagaPopupResult.Nothing);
        }

        /// <summary>
        /// async void: the close waits for the "hide" state-machine transition to finish, then the
        /// base close runs. Exceptions cannot be awaited by callers, and further close requests
        /// during the hide are ignored.
        /// </summary>
        public override async void DoClose(SagaPopupResult result)
        {
            // A second click or back-key press while the hide is still awaiting returns here, so
            // base.DoClose runs at most once per hide.
            if (_isClosing)
                return;
            _isClosing = true;
            try
            {
                // The base close runs only after the awaited hide transition completes. If the
                // hide throws, base.DoClose is skipped and the exception escapes the async void
                // method.
                await _popup.PostStateMachineEventAsync("hide");
                base.DoClose(result);
            }
            finally
            {
                // Resetting in finally lets a later DoClose start a new hide even when this one
                // failed.
                _isClosing = false;
            }
        }

        /// <summary>
        /// These helpers post their events without waiting, unlike DoClose, which awaits the async
        /// variant before closing.
        /// </summary>
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Idle()
        {
            _popup.PostStateMachineEvent("idle");
        }

        /// <summary>
        /// This only plays the hide state. It neither sets _isClosing nor calls the base close, so
        /// the popup stays open as far as DoClose is concerned.
        /// </summary>
        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// These confetti events go to _confetyAnim, which is found inside the _confetyRT render
        /// target and not on the popup directly.
        /// </summary>
        public void ConfetyAnim_HideConfety()
        {
            _confetyAnim.PostStateMachineEvent("hideConfety");
        }

        public void ConfetyAnim_ShowConfety()
        {
            _confetyAnim.PostStateMachineEvent("showConfety");
        }

        public void KeepBtn_NoSoundHover()
        {
            _keepBtn.PostStateMachineEvent("noSoundHover");
        }

        public void KeepBtn_YesSoundHover()
        {
            _keepBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void KeepBtn_Up()
        {
            _keepBtn.PostStateMachineEvent("up");
        }

        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The sound nodes are looked up at the scene root, next to _popup rather than inside it.
        /// </summary>
        public void StartSound_Off()
        {
            _startSound.PostStateMachineEvent("off");
        }

        public void StartSound_Play()
        {
            _startSound.PostStateMachineEvent("play");
        }

        public void ConfetySound_Off()
        {
            _confetySound.PostStateMachineEvent("off");
        }

        public void ConfetySound_Play()
        {
            _confetySound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The order of lookups matters: each search runs inside a node assigned a few lines
        /// earlier, such as _confetyAnim under _confetyRT and _goExploreTxt under _backBtntexts.
        /// Moving a line above its parent's lookup would search a null node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _startSound = _sceneObject.FindById<ControlNode>("startSound");
            _confetySound = _sceneObject.FindById<ControlNode>("confetySound");
            _confetyRT = _popup.FindById<RenderTargetNode>("confetyRT");
            _keepBtn = _popup.FindById<ButtonNode>("KeepBtn");
            _backBtn = _popup.FindById<ButtonNode>("backBtn");
            _allTxtPopupDown = _popup.FindById<ContainerNode>("allTxtPopupDown");
            _allTxtPopupUp = _popup.FindById<ContainerNode>("allTxtPopupUp");
            _allTxtPopupMiddle = _popup.FindById<ContainerNode>("allTxtPopupMiddle");
            _rtNode = _popup.FindById<RenderTargetNode>("rtNode");
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            _keepSpinigTxt = _keepBtn.FindById<BitmapTextNode>("keepSpinigTxt");
            _backToIslandTxt = _backBtn.FindById<BitmapTextNode>("backToIslandTxt");
            _popupTxtDown = _allTxtPopupDown.FindById<MultilineBitmapTextNode>("PopupTxtDown");
            _popupTxtUp = _allTxtPopupUp.FindById<BitmapTextNode>("PopupTxtUp");
            _popupTxtMiddle = _allTxtPopupMiddle.FindById<MultilineBitmapTextNode>("PopupTxtMiddle");
            _completedTxt = _rtNode.FindById<BitmapTextNode>("completedTxt");
            // Four containers share the id "texts", so each one is looked up inside its own parent
            // to get the right instance.
            _backBtntexts = _backBtn.FindById<ContainerNode>("texts");
            _allTxtPopupDowntexts = _allTxtPopupDown.FindById<ContainerNode>("texts");
            _allTxtPopupUptexts = _allTxtPopupUp.FindById<ContainerNode>("texts");
            _allTxtPopupMiddletexts = _allTxtPopupMiddle.FindById<ContainerNode>("texts");
            _goExploreTxt = _backBtntexts.FindById<BitmapTextNode>("goExploreTxt");
            _checkItOutTxt = _backBtntexts.FindById<BitmapTextNode>("checkItOutTxt");
            _allmissionCompleted = _allTxtPopupDowntexts.FindById<MultilineBitmapTextNode>("allmissionCompleted");
            _exploreNewParts = _allTxtPopupDowntexts.FindById<MultilineBitmapTextNode>("exploreNewParts");
            _youLegendTxt = _allTxtPopupUptexts.FindById<BitmapTextNode>("youLegendTxt");
            _theMistIsGoneTxt = _allTxtPopupUptexts.FindById<BitmapTextNode>("theMistIsGoneTxt");
            _youCanNowPlay = _allTxtPopupMiddletexts.FindById<MultilineBitmapTextNode>("youCanNowPlay");

            // The base initialization runs only after every field here has been assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// These read what the template nodes currently display. SetMissionView copies those
        /// strings into the visible slots, so changing a template node's text changes the popup
        /// message.
        /// </summary>
        public string GoExploreTxtText => _goExploreTxt.GetVisualText();

        public string CheckItOutTxtText => _checkItOutTxt.GetVisualText();

        public string AllmissionCompletedText => _allmissionCompleted.GetVisualText();

        public string ExploreNewPartsText => _exploreNewParts.GetVisualText();

        public string YouLegendTxtText => _youLegendTxt.GetVisualText();

        public string TheMistIsGoneTxtText => _theMistIsGoneTxt.GetVisualText();

        public string YouCanNowPlayText => _youCanNowPlay.GetVisualText();
    }
}
