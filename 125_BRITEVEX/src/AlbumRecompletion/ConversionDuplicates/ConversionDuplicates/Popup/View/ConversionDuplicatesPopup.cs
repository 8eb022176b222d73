/*
 * Drives the conversion-duplicates popup scene and exposes its buttons as plain C# events. The
 * constructor subscribes to the button clicks, places a web image node inside the image
 * placeholder and puts the image control into its "default" state. A presenter can then set the
 * prize text, turn the claim button on or off, or load a picture. Loading a picture through
 * SetContentUrl switches the image control to its "dynamic" state, and SetDefaultContent switches
 * it back. Dispose removes the click handlers, and when called with disposing true it also
 * detaches the popup from its parent.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View
{
    [SceneResource(
        "SlotoCardsVer2/Popups/RecompletionDuplicates/sceneReCompletionDuplicatesPopup@.object",
        ScreenConstructor.Builder,
        SceneVersion.Version1)]
    public class ConversionDuplicatesPopup : PopupV3<Monosyne.Unit>, IConversionDuplicatesPopup
    {
        /// <summary>
        /// Each event starts with an empty delegate, so the click handlers can invoke it without a
        /// null check even when nobody has subscribed.
        /// </summary>
        public event Action ConvertClicked = delegate { };
        public event Action LaterClicked = delegate { };
        public event Action InfoClicked = delegate { };

        /// <summary>
        /// Created once in the constructor and added under _dynamic_imagePlaceholder; SetContentUrl
        /// only changes its Url, so the same node is reused for every picture.
        /// </summary>
        private readonly WebImageNode _contentNode;

        // !Generated code! The code between START and END is automatically generated. Do not change any code between START and END!
        // START DESIGNER SECTION
        public ControlNode _image_Popup;
        public BitmapTextNode _coinPrizeTxt;
        public ButtonNode _laterBtn;
        public ButtonNode _claimBundleBtn;
        public BitmapTextNode _recompletionLine1Txt;
        public ButtonNode _infoBtn;
        public ContainerNode _infoHolder;
        public ContainerNode _dynamic_imagePlaceholder;
        public BitmapTextNode _recompletionLine2Txt;
        // END DESIGNER SECTION

        public ConversionDuplicatesPopup(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader loader)
            : base(node, contentManager)
        {
            // The constructor body reads _claimBundleBtn, _laterBtn, _infoBtn,
            // _dynamic_imagePlaceholder and _image_Popup, so InitializeComponents must already
            // have assigned them before this line runs.
            Subscribe();
            _contentNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamic_imagePlaceholder.AddChild(_contentNode);
            // The popup opens showing the default image until a caller supplies a URL through
            // SetContentUrl.
            Image_Popup_Default();
        }

        /// <summary>
        /// Uses the parent of the prize text, cast with "as", so the result is null if that parent
        /// is not a ContainerNode.
        /// </summary>
        public ContainerNode RewardStartNode => _coinPrizeTxt.Parent as ContainerNode;

        public void SetTotalPrizeTxt(string prize)
        {
            _coinPrizeTxt.TextLineRenderer.Text = prize;
        }

        public void SetContentUrl(string contentUrl)
        {
            // The image control is switched to "dynamic" before the URL is assigned, so the
            // downloaded picture appears in the dynamic layout rather than the default one.
            Image_Popup_Dynamic();
            _contentNode.Url = contentUrl;
        }

        public void SetDefaultContent()
        {
            Image_Popup_Default();
        }

        public void SetClaimEnabled(bool enabled)
        {
            // Sets the claim button's Active flag; the click subscription stays in place whichever
            // way it is set.
            _claimBundleBtn.Active = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching from the parent happens only on explicit disposal, while the click
                // handlers below are removed on both paths.
                this.DetachFromParent();
            }

            Unsubscribe();
            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            _claimBundleBtn.Clicked += OnConvertClicked;
            _laterBtn.Clicked += OnLaterClicked;
            _infoBtn.Clicked += OnInfoButtonClicked;
        }

        private void Unsubscribe()
        {
            _claimBundleBtn.Clicked -= OnConvertClicked;
            _laterBtn.Clicked -= OnLaterClicked;
            _infoBtn.Clicked -= OnInfoButtonClicked;
        }

        /// <summary>
        /// Re-raises the claim button click as ConvertClicked, so subscribers never touch the
        /// ButtonNode directly.
        /// </summary>
        private void OnConvertClicked()
        {
            ConvertClicked();
        }

        private void OnLaterClicked()
        {
            LaterClicked();
        }
        
        private void OnInfoButtonClicked()
        {
            InfoClicked();
        }

        // State Machine Functions for Image_Popup

        public void Image_Popup_Default()
        {
            _image_Popup.PostStateMachineEvent("default");
        }

        public void Image_Popup_Dynamic()
        {
            _image_Popup.PostStateMachineEvent("dynamic");
        }

        // State Machine Functions for LaterBtn

        public void LaterBtn_Up()
        {
            _laterBtn.PostStateMachineEvent("up");
        }

        // State Machine Functions for ClaimBundleBtn

        public void ClaimBundleBtn_NoSoundHover()
        {
            _claimBundleBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ClaimBundleBtn_YesSoundHover()
        {
            _claimBundleBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ClaimBundleBtn_Up()
        {
            _claimBundleBtn.PostStateMachineEvent("up");
        }

        // State Machine Functions for InfoBtn

        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // START ICOMPONENTS SECTION
            _image_Popup = _sceneObject.FindById<ControlNode>("image_Popup");
            // Most nodes are looked up by id on the whole scene object.
            _coinPrizeTxt = _sceneObject.FindById<BitmapTextNode>("CoinPrizeTxt");
            _laterBtn = _sceneObject.FindById<ButtonNode>("LaterBtn");
            _claimBundleBtn = _sceneObject.FindById<ButtonNode>("ClaimBundleBtn");
            _recompletionLine1Txt = _sceneObject.FindById<BitmapTextNode>("recompletionLine1Txt");
            _infoBtn = _sceneObject.FindById<ButtonNode>("InfoBtn");
            _infoHolder = _sceneObject.FindById<ContainerNode>("infoHolder");
            // This lookup and the next one search below _image_Popup and _claimBundleBtn, so those
            // two fields must be assigned earlier in this method.
            _dynamic_imagePlaceholder = _image_Popup.FindById<ContainerNode>("dynamic_imagePlaceholder");
            _recompletionLine2Txt = _claimBundleBtn.FindById<BitmapTextNode>("recompletionLine2Txt");


            // END ICOMPONENTS SECTION

            base.InitializeComponents();
        }
    }
}
