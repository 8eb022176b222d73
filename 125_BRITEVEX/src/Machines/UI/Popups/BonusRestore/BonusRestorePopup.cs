/*
 * Two popups shown when an interrupted bonus can be resumed. BonusRestorePopup binds its scene
 * nodes in InitializeComponents, then its constructor fills the texts from AppResources and wires
 * the buttons. Play and close both return StartBonus, and only the device back button returns
 * IgnoreBonus. GenericBonusRestorePopup reuses the generic popup scene, and its close button and
 * back button both return Close.
 */
using ContentSystem.Components;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using System.Diagnostics.CodeAnalysis;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Popups.BonusRestore
{
    [SceneResource("Popups/SlotPopups/sceneBonusSaved@.object")]
    public class BonusRestorePopup : PopupV3<BonusRestorePopupResult>
    {
#pragma warning disable 0649
        /// <summary>
        /// These fields are assigned only in InitializeComponents, and the constructor body
        /// dereferences them, so that lookup has to have run before the constructor body.
        /// </summary>
        public ButtonNode _closeBtn;
        public BitmapTextNode _titleTxt;
        public BitmapTextNode _line1Txt;
        public BitmapTextNode _line2Txt;
        public ButtonNode _playBtn;
        public BitmapTextNode _btnName;
#pragma warning restore 0649
        public BonusRestorePopup(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The close button also resumes the bonus, so it gives the same result as the play
            // button rather than dismissing it.
            HandleCloseButton(_closeBtn, BonusRestorePopupResult.StartBonus);

            _btnName.TextLineRenderer.Text = AppResources.CapitalPlay;
            _playBtn.Clicked += () => DoClose(BonusRestorePopupResult.StartBonus);

            _titleTxt.TextLineRenderer.Text = AppResources.BonusSaved;
            _line1Txt.TextLineRenderer.Text = AppResources.BonusUnexpectedly;
            _line2Txt.TextLineRenderer.Text = AppResources.HitPlayBonus;
        }

        protected override void OnBackButton()
        {
            // This is the only path that returns IgnoreBonus.
            DoClose(BonusRestorePopupResult.IgnoreBonus);
        }

        /// <summary>
        /// These forward hover and release states to each button's scene state machine by event
        /// name.
        /// </summary>
        public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");
        public void PlayBtn_NoSoundHover() => _playBtn.PostStateMachineEvent("noSoundHover");
        public void PlayBtn_YesSoundHover() => _playBtn.PostStateMachineEvent("yesSoundHover");
        public void PlayBtn_Up() => _playBtn.PostStateMachineEvent("up");
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto generated")]
        [SuppressMessage("ReSharper", "SuggestUseVarKeywordEvident", Justification = "Auto generated")]
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _titleTxt = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
            _line1Txt = _sceneObject.FindById<BitmapTextNode>("Line1Txt");
            _line2Txt = _sceneObject.FindById<BitmapTextNode>("Line2Txt");
            _playBtn = _sceneObject.FindById<ButtonNode>("PlayBtn");
            // BtnName is searched under the play button, so _playBtn must be found first.
            _btnName = _playBtn.FindById<BitmapTextNode>("BtnName");
            // The base call comes after the lookups, so the fields are already set when base
            // initialization runs.
            base.InitializeComponents();
        }
    }

    [SceneResource("Popups/sceneGenericPopup@.object")]
    public class GenericBonusRestorePopup : GenericPopup
    {
        public GenericBonusRestorePopup(
            ContainerNode node,
            IHierarchicContentManager contentManager) : base(node, contentManager) { }

        /// <summary>
        /// Wires the close button to the Close result where the base subscribes to the back button.
        /// </summary>
        protected override void SubscribeToBackButton()
        {
            HandleCloseButton(_closeBtn, GenericPopupResult.Close);
        }

        protected override void OnBackButton()
        {
            DoClose(GenericPopupResult.Close);
        }
    }
}
