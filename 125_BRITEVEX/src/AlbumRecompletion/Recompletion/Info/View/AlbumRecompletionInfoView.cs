/*
 * Scene-backed popup that shows the recompletion how-to screen. InitializeComponents looks up the
 * scene nodes by id. The constructor then wires the back and close buttons and places a web image
 * node inside the dynamic placeholder. SetScreenUrl switches the image area to its dynamic state
 * and loads the URL into that node. Either button posts the disappear event before closing with
 * Unit.Nothing. The system back button is ignored, and the other public methods each post one
 * named state-machine event.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Info.View
{
    [SceneResource("SlotoCardsVer2/Popups/Recompletion/sceneReCompletionPageInfo@.object", ScreenConstructor.PlistBased, SceneVersion.Common)]
    public class AlbumRecompletionInfoView : PopupV3<Unit>, IAlbumRecompletionInfoView
    {
        /// <summary>
        /// Built in code rather than found in the scene; it receives the URL from SetScreenUrl.
        /// </summary>
        private readonly WebImageNode _contentNode;

        #region --- prefab ---
        public ControlNode _infoPopup;
        public ControlNode _image_PopupInfo;
        public ButtonNode _backBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _dynamic_InfoPlaceholder;
        public BitmapTextNode _recompletionLine4Txt;
        #endregion

        public AlbumRecompletionInfoView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader loader)
            : base(node, contentManager)
        {
            // Needs _closeBtn and _backBtn to be assigned already, which only InitializeComponents
            // does. Dispose removes both handlers through Unsubscribe.
            Subscribe();

            _contentNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamic_InfoPlaceholder.AddChild(_contentNode);
        }

        public void SetScreenUrl(string screenUrl)
        {
            // A null or empty URL leaves the image area in its current state and requests no
            // image.
            if (!string.IsNullOrEmpty(screenUrl))
            {
                Image_PopupInfo_Dynamic();
                _contentNode.Url = screenUrl;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            InfoPopup_Appear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            // Runs whether or not disposing is true, while detaching from the parent happens only
            // on an explicit Dispose.
            Unsubscribe();

            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            _closeBtn.Clicked += OnCloseClicked;
            _backBtn.Clicked += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _closeBtn.Clicked -= OnCloseClicked;
            _backBtn.Clicked -= OnCloseClicked;
        }

        private async void OnCloseClicked()
        {
            // The awaited event must finish before DoClose, so the popup plays its disappear state
            // before it closes.
            await _infoPopup.PostStateMachineEventAsync("disappear");
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Left empty so the device back button does not close the popup; only the two buttons do.
        /// </summary>
        protected override void OnBackButton()
        {
            //nothing to do here
        }

        public void InfoPopup_Hide()
        {
            _infoPopup.PostStateMachineEvent("hide");
        }

        public void InfoPopup_Appear()
        {
            _infoPopup.PostStateMachineEvent("appear");
        }

        public void InfoPopup_Disappear()
        {
            _infoPopup.PostStateMachineEvent("disappear");
        }

        public void Image_PopupInfo_Default()
        {
            _image_PopupInfo.PostStateMachineEvent("default");
        }

        public void Image_PopupInfo_Dynamic()
        {
            _image_PopupInfo.PostStateMachineEvent("dynamic");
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
        /// The lookups are chained: the image and buttons are found under _infoPopup, the
        /// placeholder under the image, and the text under the back button. Each parent must
        /// therefore be found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _infoPopup = _sceneObject.FindById<ControlNode>("infoPopup");
            _image_PopupInfo = _infoPopup.FindById<ControlNode>("image_PopupInfo");
            _backBtn = _infoPopup.FindById<ButtonNode>("BackBtn");
            _closeBtn = _infoPopup.FindById<ButtonNode>("CloseBtn");

            _dynamic_InfoPlaceholder = _image_PopupInfo.FindById<ContainerNode>("dynamic_InfoPlaceholder");
            _recompletionLine4Txt = _backBtn.FindById<BitmapTextNode>("recompletionLine4Txt");
            base.InitializeComponents();
        }
    }
}
