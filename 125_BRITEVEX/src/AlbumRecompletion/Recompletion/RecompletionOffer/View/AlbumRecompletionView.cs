/*
 * Popup for an album-recompletion offer. It raises RecompleteClicked, LaterClicked and InfoClicked
 * when the convert, later and info buttons are clicked. InitializeComponents resolves scene nodes
 * into the public fields. The constructor then wires the button handlers and places one
 * WebImageNode under each of four dynamic placeholders, and Dispose unwires the handlers. Each of
 * the four slots is switched by posting "default" or "dynamic" to its control node's state
 * machine, while the URL setters also assign the matching WebImageNode's Url.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.View
{
    using System;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.Viper.Extensions;

    /// <summary>
    /// Binds this popup class to the scene resource given here. The ids looked up in
    /// InitializeComponents are expected to exist in that scene.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/Recompletion/sceneReCompletionHavePopup@.object")]
    public class AlbumRecompletionView : PopupV3<Monosyne.Unit>, IAlbumRecompletionView
    {
        /// <summary>
        /// Each event starts with an empty delegate, so the click handlers below can invoke it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action RecompleteClicked = () => { };
        public event Action LaterClicked = () => { };
        public event Action InfoClicked = () => { };

        /// <summary>
        /// Web image nodes created in the constructor and parented under the four dynamic
        /// placeholders. The Set...Url methods write their Url.
        /// </summary>
        private readonly WebImageNode _introContentNode;
        private readonly WebImageNode _introTitleNode;
        private readonly WebImageNode _contentNode;
        private readonly WebImageNode _titleNode;

        /// <summary>
        /// Public node references assigned by id in InitializeComponents.
        /// </summary>
        public ButtonNode _laterBtn;
        public BitmapTextNode _recompletionLine1Txt;
        public ButtonNode _infoBtn;
        public ControlNode _image_PopupStart;
        public ControlNode _title_PopupStart;
        public ButtonNode _tellMeMoreBtn;
        public ButtonNode _convertNowBtn;
        public ControlNode _title_PopupHave;
        public ControlNode _image_PopupHaveWin;
        public BitmapTextNode _cardPriceTxt;
        public ContainerNode _infoHolder;
        public ContainerNode _dynamic_imageStartPlaceholder;
        public ContainerNode _dynamic_titleStartPlaceholder;
        public BitmapTextNode _recompletionLine2Txt;
        public BitmapTextNode _recompletionLine3Txt;
        public ContainerNode _dynamic_titleHavePlaceholder;
        public ContainerNode _dynamic_imageHaveWinPlaceholder;

        /// <summary>
        /// The body dereferences the three clickable buttons and the four placeholders, so
        /// InitializeComponents must already have filled them. The base constructor runs before
        /// this body.
        /// </summary>
        public AlbumRecompletionView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader loader) : base(node, contentManager)
        {
            // Dispose removes the same three handlers that are added here.
            Subscribe();

            _introContentNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_imageStartPlaceholder.AddChild(_introContentNode);

            _introTitleNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_titleStartPlaceholder.AddChild(_introTitleNode);

            _contentNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_imageHaveWinPlaceholder.AddChild(_contentNode);

            _titleNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_titleHavePlaceholder.AddChild(_titleNode);

            // All four slots start in the "dynamic" state. Callers switch a slot to "default" with
            // the matching SetDefault... method.
            Image_PopupStart_Dynamic();
            Title_PopupStart_Dynamic();

            Image_PopupHaveWin_Dynamic();
            Title_PopupHave_Dynamic();
        }

        /// <summary>
        /// Writes the prize string unchanged into the card price text, so any formatting is the
        /// caller's job.
        /// </summary>
        public void SetTotalPrizeTxt(string prize)
        {
            _cardPriceTxt.TextLineRenderer.Text = prize;
        }

        /// <summary>
        /// Only posts "default" to the intro image control. The previous Url stays on
        /// _introContentNode.
        /// </summary>
        public void SetDefaultIntroContent()
        {
            Image_PopupStart_Default();
        }

        /// <summary>
        /// Switches the slot to dynamic before assigning the URL. The other three Url setters use
        /// the same order.
        /// </summary>
        public void SetIntroContentUrl(string contentUrl)
        {
            Image_PopupStart_Dynamic();
            _introContentNode.Url = contentUrl;
        }

        public void SetIntroTitleUrl(string titleUrl)
        {
            Title_PopupStart_Dynamic();
            _introTitleNode.Url = titleUrl;
        }

        public void SetDefaultIntroTitle()
        {
            Title_PopupStart_Default();
        }

        public void SetContentUrl(string contentUrl)
        {
            Image_PopupHaveWin_Dynamic();
            _contentNode.Url = contentUrl;
        }

        public void SetDefaultContent()
        {
            Image_PopupHaveWin_Default();
        }

        public void SetTitleUrl(string titleUrl)
        {
            Title_PopupHave_Dynamic();
            _titleNode.Url = titleUrl;
        }

        public void SetDefaultTitle()
        {
            Title_PopupHave_Default();
        }

        /// <summary>
        /// Detaching from the parent happens only when disposing is true. The button handlers are
        /// removed in both cases, before the base class disposes.
        /// </summary>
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
            _convertNowBtn.Clicked += OnConvertClicked;
            _laterBtn.Clicked += OnLaterClicked;
            _infoBtn.Clicked += OnInfoButtonClicked;
        }

        private void Unsubscribe()
        {
            _convertNowBtn.Clicked -= OnConvertClicked;
            _laterBtn.Clicked -= OnLaterClicked;
            _infoBtn.Clicked -= OnInfoButtonClicked;
        }

        private void OnConvertClicked()
        {
            RecompleteClicked();
        }

        private void OnLaterClicked()
        {
            LaterClicked();
        }

        private void OnInfoButtonClicked()
        {
            InfoClicked();
        }

        /// <summary>
        /// Overridden without calling the base, so the base back-button handling does not run for
        /// this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }
        #region LaterBtn

        /// <summary>
        /// Each region's methods post fixed event names to one node's state machine. The strings
        /// are passed unchanged, so renaming one changes which event the node receives.
        /// </summary>
        public void LaterBtn_Up()
        {
            _laterBtn.PostStateMachineEvent("up");
        }
        #endregion LaterBtn

        #region InfoBtn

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
        #endregion InfoBtn

        #region image_PopupStart

        /// <summary>
        /// Called with "default" by SetDefaultIntroContent, and with "dynamic" by the constructor
        /// and SetIntroContentUrl.
        /// </summary>
        public void Image_PopupStart_Default()
        {
            _image_PopupStart.PostStateMachineEvent("default");
        }

        public void Image_PopupStart_Dynamic()
        {
            _image_PopupStart.PostStateMachineEvent("dynamic");
        }
        #endregion image_PopupStart

        #region title_PopupStart

        /// <summary>
        /// Same default/dynamic pair for the intro title slot, driven by SetDefaultIntroTitle and
        /// SetIntroTitleUrl.
        /// </summary>
        public void Title_PopupStart_Default()
        {
            _title_PopupStart.PostStateMachineEvent("default");
        }

        public void Title_PopupStart_Dynamic()
        {
            _title_PopupStart.PostStateMachineEvent("dynamic");
        }
        #endregion title_PopupStart

        #region TellMeMoreBtn

        /// <summary>
        /// Same three-event set as the info and convert buttons: two hover variants and "up".
        /// </summary>
        public void TellMeMoreBtn_NoSoundHover()
        {
            _tellMeMoreBtn.PostStateMachineEvent("noSoundHover");
        }

        public void TellMeMoreBtn_YesSoundHover()
        {
            _tellMeMoreBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void TellMeMoreBtn_Up()
        {
            _tellMeMoreBtn.PostStateMachineEvent("up");
        }
        #endregion TellMeMoreBtn

        #region ConvertNowBtn

        /// <summary>
        /// Posting events here only changes the button's state machine. Clicks on this button reach
        /// callers through OnConvertClicked and RecompleteClicked.
        /// </summary>
        public void ConvertNowBtn_NoSoundHover()
        {
            _convertNowBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ConvertNowBtn_YesSoundHover()
        {
            _convertNowBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ConvertNowBtn_Up()
        {
            _convertNowBtn.PostStateMachineEvent("up");
        }
        #endregion ConvertNowBtn

        #region title_PopupHave

        /// <summary>
        /// Default/dynamic pair for the title slot, driven by SetDefaultTitle and SetTitleUrl.
        /// </summary>
        public void Title_PopupHave_Default()
        {
            _title_PopupHave.PostStateMachineEvent("default");
        }

        public void Title_PopupHave_Dynamic()
        {
            _title_PopupHave.PostStateMachineEvent("dynamic");
        }
        #endregion title_PopupHave

        #region image_PopupHaveWin

        /// <summary>
        /// Default/dynamic pair for the image slot, driven by SetDefaultContent and SetContentUrl.
        /// </summary>
        public void Image_PopupHaveWin_Default()
        {
            _image_PopupHaveWin.PostStateMachineEvent("default");
        }

        public void Image_PopupHaveWin_Dynamic()
        {
            _image_PopupHaveWin.PostStateMachineEvent("dynamic");
        }
        #endregion image_PopupHaveWin

        /// <summary>
        /// Top-level nodes are found on the scene object first. The six lookups that follow search
        /// inside _image_PopupStart, _title_PopupStart, _tellMeMoreBtn, _convertNowBtn,
        /// _title_PopupHave and _image_PopupHaveWin, so those fields must be assigned earlier in
        /// this method.
        /// </summary>
        protected override void InitializeComponents()
        {
            _laterBtn = _sceneObject.FindById<ButtonNode>("LaterBtn");
            _recompletionLine1Txt = _sceneObject.FindById<BitmapTextNode>("recompletionLine1Txt");
            _infoBtn = _sceneObject.FindById<ButtonNode>("InfoBtn");
            _image_PopupStart = _sceneObject.FindById<ControlNode>("image_PopupStart");
            _title_PopupStart = _sceneObject.FindById<ControlNode>("title_PopupStart");
            _tellMeMoreBtn = _sceneObject.FindById<ButtonNode>("TellMeMoreBtn");
            _convertNowBtn = _sceneObject.FindById<ButtonNode>("ConvertNowBtn");
            _title_PopupHave = _sceneObject.FindById<ControlNode>("title_PopupHave");
            _image_PopupHaveWin = _sceneObject.FindById<ControlNode>("image_PopupHaveWin");
            _cardPriceTxt = _sceneObject.FindById<BitmapTextNode>("cardPriceTxt");
            _infoHolder = _sceneObject.FindById<ContainerNode>("infoHolder");
            _dynamic_imageStartPlaceholder = _image_PopupStart.FindById<ContainerNode>("dynamic_imageStartPlaceholder");
            _dynamic_titleStartPlaceholder = _title_PopupStart.FindById<ContainerNode>("dynamic_titleStartPlaceholder");
            _recompletionLine2Txt = _tellMeMoreBtn.FindById<BitmapTextNode>("recompletionLine2Txt");
            _recompletionLine3Txt = _convertNowBtn.FindById<BitmapTextNode>("recompletionLine3Txt");
            _dynamic_titleHavePlaceholder = _title_PopupHave.FindById<ContainerNode>("dynamic_titleHavePlaceholder");
            _dynamic_imageHaveWinPlaceholder = _image_PopupHaveWin.FindById<ContainerNode>("dynamic_imageHaveWinPlaceholder");
            // Called only after every field is assigned, so base initialization runs with all
            // nodes in place.
            base.InitializeComponents();
        }

    }
}
