/*
 * Popup built from a scene resource. Node lookups by id fill the public fields, and then the close
 * and main buttons both get the same close handling. The remaining methods post named events to
 * the two buttons' state machines.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.UI;
using Monosyne;

namespace BRITEVEX.PlayerProfile.UiCommon.Views
{
    [SceneResource("PlayersProfile/Popup/sceneReOpenPopup@.object", ScreenConstructor.Full,SceneVersion.V1)]
    public class MissingAssetsPopup : PopupV3<Unit>
    {
        public ButtonNode _mainButton;
        public ButtonNode _closeBtn;
        public MultilineBitmapTextNode _lineTxt;
        public BitmapTextNode _btnName;

        public MissingAssetsPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // This body uses _closeBtn and _mainButton, which are assigned only in
            // InitializeComponents, so that lookup must already have run when this code executes.
            HandleCloseButton(_closeBtn);
            HandleCloseButton(_mainButton);
        }

        public void MainButton_NoSoundHover()
        {
            _mainButton.PostStateMachineEvent("noSoundHover");
        }

        public void MainButton_YesSoundHover()
        {
            _mainButton.PostStateMachineEvent("yesSoundHover");
        }

        public void MainButton_UpMachineDownloadError()
        {
            _mainButton.PostStateMachineEvent("upMachineDownloadError");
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
        
        protected override void InitializeComponents()
        {
            _mainButton = _sceneObject.FindById<ButtonNode>("MainButton");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _lineTxt = _sceneObject.FindById<MultilineBitmapTextNode>("LineTxt");
            // BtnName is searched inside MainButton rather than the whole scene, so _mainButton
            // must be found first.
            _btnName = _mainButton.FindById<BitmapTextNode>("BtnName");

            base.InitializeComponents();
        }
    }
}
