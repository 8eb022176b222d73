/*
 * Scene-backed info popup that shows a how-to image loaded from a URL. The constructor hooks the
 * close and back buttons and adds a WebImageNode into the dynamic placeholder. SetScreenUrl then
 * switches the image area to its dynamic state and points that node at the URL. On opening, the
 * view posts "appear" to the popup's state machine, and either button waits for the "disappear"
 * transition before closing with Unit.Nothing. The other public methods post named state machine
 * events to the popup, the image area and the buttons.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;
using System;
using Linq.Extras;
using Monosyne.Ext;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.View
{
    [SceneResource("SlotoCardsVer2/Popups/Recompletion/sceneReCompletionPageInfo@.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class ConversionInfoView : PopupV3<Monosyne.Unit>, IConversionInfoView
    {
        /// <summary>
        /// Created once per view and kept; each SetScreenUrl call only changes its Url.
        /// </summary>
        private readonly WebImageNode _contentNode;

        public ControlNode _infoPopup;
        public ControlNode _image_PopupInfo;
        public ButtonNode _backBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _dynamic_InfoPlaceholder;
        public BitmapTextNode _recompletionLine4Txt;

        public ConversionInfoView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            WebImageLoader loader)
            : base(node, contentManager)
        {
            // Subscribe and the placeholder access both read fields set by InitializeComponents,
            // so those fields must be set before this constructor body runs.
            Subscribe();
            _contentNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamic_InfoPlaceholder.AddChild(_contentNode);
        }

        public void SetScreenUrl(string screenUrl)
        {
            // A null or empty URL leaves both the image state and the web image node unchanged, so
            // whatever the image area showed before keeps showing.
            if (!screenUrl.IsNullOrEmpty())
            {
                // The image area is switched to "dynamic" before the URL is assigned, so the web
                // image is shown in the dynamic layout.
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
            Unsubscribe();
            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            _closeBtn.Clicked += OnCloseClicked;
            // Back and close share one handler, so both buttons play the disappear transition and
            // close the popup the same way.
            _backBtn.Clicked += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _closeBtn.Clicked -= OnCloseClicked;
            _backBtn.Clicked -= OnCloseClicked;
        }

        /// <summary>
        /// Being async void lets this Clicked handler await the transition. DoClose runs only after
        /// the "disappear" event's task completes.
        /// </summary>
        private async void OnCloseClicked()
        {
            await _infoPopup.PostStateMachineEventAsync("disappear");
            DoClose(Monosyne.Unit.Nothing);
        }

        /// <summary>
        /// This override is empty and does not call the base method, so a back press routed here
        /// does nothing. Only the two buttons close the popup.
        /// </summary>
        protected override void OnBackButton() { }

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

        protected override void InitializeComponents()
        {
            _infoPopup = _sceneObject.FindById<ControlNode>("infoPopup");
            // Lookups run from the outside in: the image area and both buttons are searched inside
            // infoPopup, the placeholder inside the image area, and the text node inside the back
            // button.
            _image_PopupInfo = _infoPopup.FindById<ControlNode>("image_PopupInfo");
            _backBtn = _infoPopup.FindById<ButtonNode>("BackBtn");
            _closeBtn = _infoPopup.FindById<ButtonNode>("CloseBtn");
            _dynamic_InfoPlaceholder = _image_PopupInfo.FindById<ContainerNode>("dynamic_InfoPlaceholder");
            _recompletionLine4Txt = _backBtn.FindById<BitmapTextNode>("recompletionLine4Txt");
            base.InitializeComponents();
        }
    }
}
