/*
 * Presents the album menu: a gallery button opens a panel holding tutorial, rules, history and
 * archive buttons, a history count badge and a cover image loaded from a URL. InitializeComponents
 * looks up the scene nodes by id. The constructor body then wires the four panel buttons to public
 * events. OnInitialize and OnDeinitialize attach and detach the open and close handlers as a pair.
 * Callers set the look through the Set* and Node_Event methods, and each of these posts a named
 * event to a node's state machine. The view keeps no menu state of its own.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.Viper.Extensions;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    /// <summary>
    /// Ties the class to its scene asset, and the ids looked up in InitializeComponents name nodes
    /// inside this asset.
    /// </summary>
    [SceneResource("SlotoCardsVer2/AlbumMenu/sceneSCAlbumMenu@.object", ScreenConstructor.SceneScreenContext, SceneVersion.ShortAspectRatioMirrored)]
    public class AlbumMenuView : UIControlV3, IAlbumMenuView
    {
        /// <summary>
        /// This node is created in code and is not taken from the scene. SetCompletedItrationCover
        /// sets its Url.
        /// </summary>
        private readonly WebImageNode _coverImage;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event Action TutorialsClicked = () => { };
        public event Action RulesClicked = () => { };
        public event Action HistoryClicked = () => { };
        public event Action ArchiveClicked = () => { };
        public event Action ShowMenuClicked = () => { };
        public event Action HideMenuClicked = () => { };

        /// <summary>
        /// The body reads _albumTitlePage and the panel buttons, so those scene fields must already
        /// be filled when the base constructor returns. If they are null, AddChild and the += lines
        /// throw.
        /// </summary>
        public AlbumMenuView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _coverImage = new WebImageNode(Game, webImageLoader, true) {SuppressEarlyClean = true};
            _albumTitlePage.AddChild(_coverImage);

            // These four forwarders are attached once and never removed. Callers subscribe to the
            // view's events and never to the buttons themselves.
            _tutorialBtn.Clicked += () => TutorialsClicked();
            _rulesBtn.Clicked += () => RulesClicked();
            _historyBtn.Clicked += () => HistoryClicked();
            _archiveBtn.Clicked += () => ArchiveClicked();
        }

        /// <summary>
        /// When disposing, the view detaches itself from its parent node before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each handler is attached here and removed in OnDeinitialize, so repeated initialize
            // and deinitialize cycles leave one subscription per handler.
            _openBtn.Clicked += OnOpenButtonClicked;
            _closeBtn.Clicked += OnCloseButtonClicked;
            // The gallery close button and the panel close button both end in HideMenuClicked.
            _closeGallaryBtn.Clicked += OnCloseButtonClicked;
        }

        protected override void OnDeinitialize()
        {
            _openBtn.Clicked -= OnOpenButtonClicked;
            _closeBtn.Clicked -= OnCloseButtonClicked;
            _closeGallaryBtn.Clicked -= OnCloseButtonClicked;

            base.OnDeinitialize();
        }

        /// <summary>
        /// True posts "show" to the gallery button and false posts "hide". The view forwards the
        /// choice and does not remember it.
        /// </summary>
        public void SetActive(bool active)
        {
            if (active)
            {
                MenuGalleryBtn_Show();
            }
            else
            {
                MenuGalleryBtn_Hide();
            }
        }

        public void SetHistoryCount(string countStr)
        {
            _smallIndicationTxt.TextLineRenderer.Text = countStr;
        }

        /// <summary>
        /// The Hidden flag and the state-machine event are both set, so the badge's visibility and
        /// its animation state follow active together.
        /// </summary>
        public void SetHistoryCountActive(bool active)
        {
            _smallIndication.Hidden = !active;

            if (active)
            {
                SmallIndication_ShowIndication();
            }
            else
            {
                SmallIndication_HideIndication();
            }
        }

        /// <summary>
        /// The enabled flag and the visual state change together: true gives an enabled button in
        /// "up", false gives a disabled button in "dis".
        /// </summary>
        public void SetArchiveButtonActive(bool active)
        {
            _archiveBtn.Disabled = !active;

            if (active)
            {
                ArchiveBtn_Up();
            }
            else
            {
                ArchiveBtn_Dis();
            }
        }

        /// <summary>
        /// ShowMenu and HideMenu only change the panel's state. The button events only report
        /// clicks, so the owner decides when to call these.
        /// </summary>
        public void ShowMenu()
        {
            Panel_Open();
        }

        public void HideMenu()
        {
            Panel_Close();
        }

        private void OnOpenButtonClicked()
        {
            ShowMenuClicked();
        }

        private void OnCloseButtonClicked()
        {
            HideMenuClicked();
        }

        /// <summary>
        /// Only assigns the URL to the cover node that the constructor created.
        /// </summary>
        public void SetCompletedItrationCover(string coverUrl)
        {
            _coverImage.Url = coverUrl;
        }

        /// <summary>
        /// Posts "openArchiveChangeCoverAlbum" through Panel_OpenArchiveChangeCoverAlbum, then
        /// posts the same event with the async call and awaits it. Unit.Nothing becomes the
        /// Task&lt;Unit&gt; result once that await finishes.
        /// </summary>
        public async Task<Unit> PlayAlbumCompletionAnimation()
        {
            Panel_OpenArchiveChangeCoverAlbum();
            await _panel.PostStateMachineEventAsync("openArchiveChangeCoverAlbum");
            return Unit.Nothing;
        }

        /// <summary>
        /// Each method below maps to one state-machine event on one scene node. The event names are
        /// plain strings, and they must match the states defined in the scene asset.
        /// </summary>
        public void MenuGalleryBtn_Hide()
        {
            _menuGalleryBtn.PostStateMachineEvent("hide");
        }

        public void MenuGalleryBtn_Show()
        {
            _menuGalleryBtn.PostStateMachineEvent("show");
        }

        public void OpenBtn_NoSoundHover()
        {
            _openBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OpenBtn_YesSoundHover()
        {
            _openBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OpenBtn_Up()
        {
            _openBtn.PostStateMachineEvent("up");
        }

        public void Panel_Default()
        {
            _panel.PostStateMachineEvent("default");
        }

        public void Panel_Open()
        {
            _panel.PostStateMachineEvent("open");
        }

        public void Panel_Close()
        {
            _panel.PostStateMachineEvent("close");
        }

        public void Panel_OpenArchiveChangeCoverAlbum()
        {
            _panel.PostStateMachineEvent("openArchiveChangeCoverAlbum");
        }

        public void CloseGallaryBtn_Up()
        {
            _closeGallaryBtn.PostStateMachineEvent("up");
        }

        public void TutorialBtn_NoSoundHover()
        {
            _tutorialBtn.PostStateMachineEvent("noSoundHover");
        }

        public void TutorialBtn_YesSoundHover()
        {
            _tutorialBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void TutorialBtn_Up()
        {
            _tutorialBtn.PostStateMachineEvent("up");
        }

        public void TutorialBtn_Dis()
        {
            _tutorialBtn.PostStateMachineEvent("dis");
        }

        public void RulesBtn_NoSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RulesBtn_YesSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RulesBtn_Up()
        {
            _rulesBtn.PostStateMachineEvent("up");
        }

        public void RulesBtn_Dis()
        {
            _rulesBtn.PostStateMachineEvent("dis");
        }

        public void HistoryBtn_NoSoundHover()
        {
            _historyBtn.PostStateMachineEvent("noSoundHover");
        }

        public void HistoryBtn_YesSoundHover()
        {
            _historyBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void HistoryBtn_Up()
        {
            _historyBtn.PostStateMachineEvent("up");
        }

        public void HistoryBtn_Dis()
        {
            _historyBtn.PostStateMachineEvent("dis");
        }

        public void SmallIndication_HideIndication()
        {
            _smallIndication.PostStateMachineEvent("HideIndication");
        }

        public void SmallIndication_ShowIndication()
        {
            _smallIndication.PostStateMachineEvent("ShowIndication");
        }

        public void ArchiveBtn_NoSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ArchiveBtn_YesSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ArchiveBtn_Up()
        {
            _archiveBtn.PostStateMachineEvent("up");
        }

        public void ArchiveBtn_Dis()
        {
            _archiveBtn.PostStateMachineEvent("dis");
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
        /// Parents are found before their children: _menuGalleryBtn and _panel come from the scene
        /// root, the buttons are searched inside them, and the text nodes inside their buttons.
        /// Reordering these lines would search through fields that are still null.
        /// base.InitializeComponents runs last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _menuGalleryBtn = _sceneObject.FindById<ControlNode>("MenuGalleryBtn");
            _panel = _sceneObject.FindById<ControlNode>("Panel");
            _openBtn = _menuGalleryBtn.FindById<ButtonNode>("OpenBtn");
            _closeGallaryBtn = _panel.FindById<ButtonNode>("CloseGallaryBtn");
            _tutorialBtn = _panel.FindById<ButtonNode>("TutorialBtn");
            _rulesBtn = _panel.FindById<ButtonNode>("RulesBtn");
            _historyBtn = _panel.FindById<ButtonNode>("HistoryBtn");
            _smallIndication = _panel.FindById<ControlNode>("SmallIndication");
            _albumTitlePage = _panel.FindById<ContainerNode>("albumTitlePage");
            _archiveBtn = _panel.FindById<ButtonNode>("ArchiveBtn");
            _closeBtn = _panel.FindById<ButtonNode>("CloseBtn");
            _tutorialTxt = _tutorialBtn.FindById<BitmapTextNode>("tutorialTxt");
            _rulesTxt = _rulesBtn.FindById<BitmapTextNode>("rulesTxt");
            _historyTxt = _historyBtn.FindById<BitmapTextNode>("historyTxt");
            _smallIndicationTxt = _smallIndication.FindById<BitmapTextNode>("SmallIndicationTxt");
            _albumsTxt = _archiveBtn.FindById<BitmapTextNode>("albumsTxt");
            base.InitializeComponents();
        }

        #region SceneReferences

        /// <summary>
        /// Public scene references, filled only by InitializeComponents.
        /// </summary>
        public ControlNode _menuGalleryBtn;
        public ControlNode _panel;
        public ButtonNode _openBtn;
        public ButtonNode _closeGallaryBtn;
        public ButtonNode _tutorialBtn;
        public ButtonNode _rulesBtn;
        public ButtonNode _historyBtn;
        public ControlNode _smallIndication;
        public ContainerNode _albumTitlePage;
        public ButtonNode _archiveBtn;
        public ButtonNode _closeBtn;
        public BitmapTextNode _tutorialTxt;
        public BitmapTextNode _rulesTxt;
        public BitmapTextNode _historyTxt;
        public BitmapTextNode _smallIndicationTxt;
        public BitmapTextNode _albumsTxt;

        #endregion
    }
}
