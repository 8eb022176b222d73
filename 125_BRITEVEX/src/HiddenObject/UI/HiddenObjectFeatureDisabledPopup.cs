/*
 * A popup whose only component is a close button, found by id. Its methods post hover and release
 * events to that button's state machine, and the back button has no effect.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/NotAvailable/scenePopupNotAvailable.object", ScreenConstructor.NONE, SceneVersion.Version3)]
    public class HiddenObjectFeatureDisabledPopup : PopupV3<Unit>
    {
        #region Components

        public ButtonNode _closeBtn;

        #endregion

        public HiddenObjectFeatureDisabledPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {

        }

        /// <summary>
        /// Empty override, so the back button leaves the popup open.
        /// </summary>
        protected override void OnBackButton()
        {
        }


        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }


        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }


        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The button is found before the base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
