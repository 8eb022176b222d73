/*
 * Shows the hidden-object time-is-up popup. The scene attribute ties it to its scene file,
 * InitializeComponents finds the close button by id, and the constructor hands that button to
 * HandleCloseButton from the base popup.
 */
namespace BRITEVEX.HiddenObject.UI
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common;
    using SF.Common.UI;

    [SceneResource("HO/Popup/AdditionalPopups/scenePopupTimeIsUp.object", ScreenConstructor.FromClass, SceneVersion.VS3_0)]
    public class HiddenObjectTimeIsUpPopup : PopupV3<Unit>
    {
        public ButtonNode _closeBtn;

        public HiddenObjectTimeIsUpPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
             // _closeBtn must already be set by InitializeComponents, or a null button is passed
             // here.
             HandleCloseButton(_closeBtn);
        }

        /// <summary>
        /// Empty, so the back button leaves the popup open.
        /// </summary>
        protected override void OnBackButton()
        {
        }


        public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");


        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
